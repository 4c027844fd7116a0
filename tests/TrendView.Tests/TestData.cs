/*
 * Shared helpers for the tests. TestData points the library at a fresh temp data folder and builds
 * quotes, stocks and weekday bars with fixed time stamps; Pump and Find let tests run the message
 * loop and reach controls by name. FormTests is the base for window tests: it records the forms a
 * test opens, and a 50 ms timer closes, or passes to OnModal, any other modal form, keeping its
 * caption in Notices. Stops lets a FormatException from Stock.DrawData end a job quietly. Parallel
 * runs are disabled, since tests share StockData.Instance, StockContainer.Instance and the current
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using myStockLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrendView.Tests
{
    /// <summary>
    /// Bars and stocks for the tests; the data folder is a fresh one under the temp folder.
    /// </summary>
    public static class TestData
    {
        public static string UseNewRoot()
        {
            // The GUID in "N" form (32 hex digits) gives each call its own folder. The trailing
            // separator lets callers append file names directly, as in root + "ref.txt".
            string root = Path.Combine(Path.GetTempPath(), "tvtest" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            StockData.Instance.RootPath = root;
            // Clearing keeps stocks from an earlier test out of the container.
            StockContainer.Instance.Clear();
            return root;
        }

        public static int Time(int year, int month, int day)
        {
            // The local time of the Unix epoch, so each stamp below is the Unix time of 15:00
            // local on the given day; subtracting 3600 gives 14:00 the same day.
            DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return (int)(new DateTime(year, month, day, 15, 0, 0) - epoch).TotalSeconds;
        }

        public static KData Bar(DateTime day, float open, float high, float low, float close, float volume)
        {
            // Amount is volume times close.
            return new KData { Time = Time(day.Year, day.Month, day.Day), Open = open, High = high, Low = low, Close = close, Volume = volume, Amount = volume * close };
        }

        /// <summary>
        /// Weekday bars from start on, a gentle wave around 10.
        /// </summary>
        public static List<KData> Bars(DateTime start, int count)
        {
            List<KData> bars = new List<KData>();
            for (DateTime d = start; bars.Count < count; d = d.AddDays(1))
            {
                // Weekends are skipped, so a start on a Saturday gives a first bar on the next
                // Monday.
                if (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday)
                    continue;
                int i = bars.Count;
                // A sine of period about 31 bars and amplitude 2 around 10, rising 0.01 a bar. For
                // i = 0: close 10, open 9.9, high 10.3, low 9.7, volume 1000; volume cycles 1000
                // to 1060 every 7 bars.
                float c = 10f + (float)Math.Sin(i / 5.0) * 2f + i * 0.01f;
                bars.Add(Bar(d, c - 0.1f, c + 0.3f, c - 0.3f, c, 1000 + 10 * (i % 7)));
            }
            return bars;
        }

        public static Stock Stock(StockMarket market, string code, string name)
        {
            Stock stock = new Stock();
            stock.Market = market;
            stock.Code = code;
            stock.Name = name;
            return stock;
        }

        /// <summary>
        /// Runs the message loop for ms milliseconds.
        /// </summary>
        public static void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                // DoEvents runs pending messages and Windows Forms timer ticks on this thread; the
                // sleep keeps the loop from spinning. With ms of 0 or less nothing runs.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers all descendants and takes the first match; it throws if no control
            // has the name, or if the match is not of type T.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static ReportData Report(StockMarket market, string code, string name, float price)
        {
            ReportData r = new ReportData();
            r.Market = market;
            r.Code = code;
            r.Name = name;
            // Only market, code, name and latest price are set; everything else keeps its default.
            r.New = price;
            return r;
        }
    }

    /// <summary>
    /// Windows opened by a test; every other modal form (a notice) is answered by OnModal when
    /// set, else closed as a user would, its caption noted.
    /// </summary>
    public abstract class FormTests : IDisposable
    {
        protected readonly List<string> Notices = new List<string>();
        protected Action<Form> OnModal;
        readonly List<Form> opened = new List<Form>();
        /// <summary>
        /// A Windows Forms timer ticks only while messages are being processed, that is, during
        /// Pump or a modal dialog's own loop.
        /// </summary>
        readonly System.Windows.Forms.Timer dismiss = new System.Windows.Forms.Timer();

        protected FormTests()
        {
            dismiss.Interval = 50;
            dismiss.Tick += delegate
            {
                // OpenForms is copied first, because closing a form changes it during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && !opened.Contains(f))
                    {
                        Notices.Add(f.Text);
                        // The close goes through Stops, so a DrawData stop raised while a notice
                        // is closing ends quietly.
                        Stops(() => { if (OnModal != null) OnModal(f); else f.Close(); });
                    }
            };
            dismiss.Start();
        }

        /// <summary>
        /// Runs a job; a stop at the hidden string in Stock.DrawData ends it, any other fault fails.
        /// </summary>
        protected static void Stops(Action job)
        {
            try { job(); }
            catch (Exception ex)
            {
                // Handlers called through reflection wrap their exception in
                // TargetInvocationException, so the inner one is checked.
                Exception e = ex is System.Reflection.TargetInvocationException ? ex.InnerException : ex;
                // Only a FormatException whose stack passes through DrawData is ignored; anything
                // else is rethrown.
                if (!(e is FormatException && e.StackTrace.Contains("DrawData")))
                    throw;
            }
        }

        public virtual void Dispose()
        {
            // The timer is stopped first, so nothing more is closed after the test ends.
            dismiss.Stop();
            foreach (Form f in opened)
                f.Hide();
        }

        protected T Open<T>(T form) where T : Form
        {
            // Registered before Show, so the timer never treats this form as a notice.
            opened.Add(form);
            form.Show();
            // The pump lets the form's Load and any notices it raises run before the test goes on.
            TestData.Pump(100);
            return form;
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return TestData.Find<T>(parent, name);
        }

        protected static void Pump(int ms)
        {
            TestData.Pump(ms);
        }
    }
}
