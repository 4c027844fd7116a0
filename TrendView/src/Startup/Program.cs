/*
 * Starts the application by registering two crash handlers, loading code data, creating the stock
 * receiver window and running one of two main forms. On the way out it saves code data, destroys
 * the receiver window and ends the process. Each crash handler appends a timestamped entry to
 * tr_error.txt beside the executable and then exits the process.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using myStockLib;
using myStockLib.Data;
using myStockLib.Data.YJ;
using TrendView;

namespace Startup
{
	internal static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// The handlers are hooked before any loading so that failures during startup are also
			// logged.
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
			Application.ThreadException += OnThreadException;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				myStockLib.Data.YJ.CodeFileLoader cfl = new myStockLib.Data.YJ.CodeFileLoader();
				cfl.Load();
				StockReceiver.Instance.CreateWindow();
				// frmMain2 runs only when the first argument is exactly "frmMain2"; otherwise the
				// shared frmMain instance runs.
				Application.Run(args.Length > 0 && args[0] == "frmMain2" ? (Form)new frmMain2() : frmMain.Instance);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());

			}
			finally
			{
				// This runs after the message loop returns and after a caught exception, so code
				// data is saved on both paths.
				StockData.Instance.SaveCodeData();
				StockReceiver.Instance.DestroyWindow();
				Environment.Exit(Environment.ExitCode);
				Application.Exit();
			}
		}

		
		static void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			//error
			string path = Application.ExecutablePath;
			// Keeps everything up to and including the last backslash, which is the executable's
			// folder.
			path = path.Substring(0, path.LastIndexOf(@"\") + 1);

			StreamWriter sw = new StreamWriter(path + "tr_error.txt", true);
			sw.WriteLine("■ " + DateTime.Now.ToString() + " ■ ");
			// Only the message is written here, while the unhandled-exception handler writes the
			// whole exception object.
			sw.Write(e.Exception.Message);
			sw.WriteLine(Environment.NewLine);
			sw.Close();

			Environment.Exit(Environment.ExitCode);
			Application.Exit();

		}

		static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// 여기서 unhandled Exception 처리.
			string path = Application.ExecutablePath;
			path = path.Substring(0, path.LastIndexOf(@"\") + 1);

			StreamWriter sw = new StreamWriter(path + "tr_error.txt", true);
			sw.WriteLine("■ " + DateTime.Now.ToString() + " ■ ");
			sw.Write(e.ExceptionObject);
			sw.WriteLine(Environment.NewLine);
			sw.Close();

			Environment.Exit(Environment.ExitCode);
			Application.Exit();
		}
	}
}
