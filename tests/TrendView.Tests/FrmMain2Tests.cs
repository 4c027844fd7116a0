using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using myStockLib;
using Xunit;

namespace TrendView.Tests
{
    /// <summary>
    /// frmMain2's jobs, driven through its own controls; message boxes are closed as a user would.
    /// Closing the window ends the process (SaveSettings calls Environment.Exit), so the windows
    /// here are disposed, not closed.
    /// </summary>
    public class FrmMain2Tests : FormTests
    {
        /// <summary>
        /// Opens frmMain2 in a fresh folder (stock.txt and OnlineData are looked for in the current
        /// folder on Linux).
        /// </summary>
        sealed class Window : IDisposable
        {
            public readonly frmMain2 Form;
            public readonly string Dir;
            readonly string oldDir = Environment.CurrentDirectory;

            public Window(Action<string> prepare = null)
            {
                Dir = Path.Combine(Path.GetTempPath(), "tvf2" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Dir);
                Environment.CurrentDirectory = Dir;
                if (prepare != null) prepare(Dir);
                Form = new frmMain2();
                Form.Show();
                TestData.Pump(300);
            }

            /// <summary>
            /// Bars into Document.stock, then ReadData binds the charts to it as after a file load
            /// (the file itself reads nothing here: Stock.ReadFile knows no extension, see the report).
            /// </summary>
            public void Load(IList<double> closes)
            {
                LoadCloses(closes);
                Form.ReadData(Path.Combine(Dir, "quotes.txt"));
            }

            public T Get<T>(string name)
            {
                return (T)typeof(frmMain2).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
            }

            /// <summary>
            /// Brings the button's tab to the front first, as a user must (a hidden button does not click).
            /// </summary>
            public void Click(string button)
            {
                Button b = Get<Button>(button);
                for (Control c = b.Parent; c != null; c = c.Parent)
                    if (c is TabPage) Get<TabControl>("mainTabs").SelectedTab = (TabPage)c;
                TestData.Pump(100);
                b.PerformClick();
                TestData.Pump(100);
            }

            public void Dispose()
            {
                // Disposing raises no FormClosing, so SaveSettings (and its Environment.Exit) does not run.
                Form.Dispose();
                Environment.CurrentDirectory = oldDir;
            }
        }


        /// <summary>
        /// Puts bars into the shared Document.stock, as a loaded file would (dates before 2012).
        /// </summary>
        static void LoadCloses(IList<double> closes)
        {
            Basics.Stock s = Document.stock;
            s.Initial();
            List<KData> bars = TestData.Bars(new DateTime(2010, 1, 4), closes.Count);
            for (int i = 0; i < closes.Count; i++)
            {
                s.datalables.Add(bars[i].GetDate());
                s.dataOpen.Add(closes[i]);
                s.dataHigh.Add(closes[i] + 0.2);
                s.dataLow.Add(closes[i] - 0.2);
                s.dataClose.Add(closes[i]);
                s.dataVolume.Add(1000);
            }
        }

        static List<double> Wave(int n)
        {
            return Enumerable.Range(0, n).Select(i => 10 + 2 * Math.Sin(i / 5.0) + i * 0.01).ToList();
        }

        [Fact]
        public void SettingsAreReadFromStockTxt()
        {
            List<string> lines = new List<string> { "version=1.01.03", "location=40", "location=30", "size=900", "size=600",
                "12,1", "20", "500", "15", "0.2", "0.1" };
            lines.AddRange(Enumerable.Repeat("False", 11));
            lines.AddRange(new[] { "L", "2", "D", "True", "250", "False", "True", "False", "True", "False", "False", "100", "60",
                "True", "False", "True", "False", "False", "True", "True", "20", "3", "False", "True", "True", "False", "False" });
            using (Window w = new Window(dir => File.WriteAllLines(Path.Combine(dir, "stock.txt"), lines, Encoding.Default)))
            {
                // Only the trial notice shows; a failed read would show its message too.
                Assert.Single(Notices);
                Assert.Equal("12,1", w.Get<ComboBox>("comboSymbol").Text);
                Assert.Equal("0.1", w.Get<ComboBox>("comboTrendSource").Text);
                Assert.Equal(2, w.Get<ComboBox>("comboBorderCount").SelectedIndex);
                Assert.Equal("250", w.Get<ComboBox>("comboRange").Text);
                Assert.Equal("20", w.Get<ComboBox>("checkSizeComboBox").Text);
                Assert.Equal(3, w.Get<TabControl>("mainTabs").SelectedIndex);
                Assert.True(w.Get<CheckBox>("checkOpaque").Checked);
                Assert.False(w.Get<CheckBox>("checkRememberMe").Checked);
            }
        }

        [Fact]
        public void EveryDroppedFileIsRead()
        {
            using (Window w = new Window())
            {
                LoadCloses(Wave(120));
                string file = Path.Combine(w.Dir, "a.txt");
                File.WriteAllText(file, "");
                Button refresh = w.Get<Button>("buttonRefresh");
                MethodInfo onDragDrop = typeof(Form).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic);
                for (int drop = 0; drop < 2; drop++)
                {
                    refresh.Text = "-";
                    DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
                    onDragDrop.Invoke(w.Form, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link) });
                    // ReadData rebinds the chart (the default range "全部" included) after each drop.
                    Assert.Equal("重新识别", refresh.Text);
                    Assert.Equal(119, w.Get<Basics.ctlChart>("chartMain").End);
                }
            }
        }

        [Fact]
        public void NetworkFitsAndPredicts()
        {
            using (Window w = new Window())
            {
                w.Load(Wave(150));
                w.Get<ComboBox>("comboChartType").Text = "60";
                w.Click("buttonApply");
                Stopwatch sw = Stopwatch.StartNew();
                while (w.Get<Button>("buttonApply").Text != "重新识别" && sw.Elapsed.TotalSeconds < 60)
                    TestData.Pump(50);

                Assert.Equal("重新识别", w.Get<Button>("buttonApply").Text);
                Basics.Stock fnd = w.Get<Basics.ctlChart>("chartMain").fnd;
                Assert.Equal(30, fnd.dataPredict.Count);
                Assert.Equal(150, fnd.dataBp.Count);

                w.Click("buttonRefresh");
                Assert.False(w.Get<Basics.ctlChart>("chartMain").IsPridictView);
                Assert.Equal("切换到神经网络拟合序列", w.Get<Button>("buttonRefresh").Text);
            }
        }

        [Fact]
        public void ErrorDetectionMarksTheSpike()
        {
            using (Window w = new Window())
            {
                List<double> closes = Wave(100);
                closes[60] += 8;
                w.Load(closes);
                w.Click("buttonAcknowledge");
                Assert.True(w.Get<CheckBox>("checkPulseEnabled").Checked);
                Assert.Contains(60, Document.stock.dataGrossError);
            }
        }

        [Fact]
        public void RecognitionShowsTheLatestAndTheMatchedStretch()
        {
            using (Window w = new Window())
            {
                List<double> closes = Wave(200);
                w.Load(closes);
                // A size that is not a number gets a notice; the next run still goes ahead.
                int notices = Notices.Count;
                w.Get<ComboBox>("comboLogLevel").Text = "2o";
                w.Click("buttonClearLog");
                Assert.Equal(notices + 1, Notices.Count);
                w.Get<ComboBox>("comboLogLevel").Text = "20";
                w.Get<ComboBox>("checkSizeComboBox").Text = "10";
                w.Click("buttonClearLog");

                int idx = Document.stock.PatternIdx;
                Assert.InRange(idx, 0, 200 - 30);
                Assert.Equal(closes.Skip(170), w.Get<Basics.ctlChart>("chartTertiary").fnd.dataClose);
                Assert.Equal(closes.Skip(idx).Take(30), w.Get<Basics.ctlChart>("chartSecondary").fnd.dataClose);
                Assert.False(w.Form.IsRecognizing);

                // With two spikes, the default (Euclidean) picks the window that Pearson picks.
                closes = Wave(300);
                closes[120] += 6;
                closes[250] -= 6;
                w.Load(closes);
                w.Click("buttonClearLog");
                idx = Document.stock.PatternIdx;
                w.Get<RadioButton>("distanceMode3Radio").Checked = true;
                w.Click("buttonClearLog");
                Assert.Equal(Document.stock.PatternIdx, idx);
            }
        }

        [Fact]
        public void FrequencyFilterKeepsTheSlowWave()
        {
            using (Window w = new Window())
            {
                // Moving the band sliders before any spectrum exists does nothing.
                w.Get<TrackBar>("lowFrequencyTrackBar").Value = 1;
                w.Get<TrackBar>("highFrequencyTrackBar").Value = 9;

                // A slow and a fast wave, plus a little unevenness so that no bin of the spectrum is zero.
                List<double> slow = Enumerable.Range(0, 128).Select(i => Math.Sin(2 * Math.PI * 3 * i / 128)).ToList();
                w.Load(slow.Select((v, i) => 10 + v + Math.Sin(2 * Math.PI * 40 * i / 128) + 0.001 * (i * 7919 % 13)).ToList());
                w.Click("buttonAlarmClose");
                Assert.Equal(128, w.Get<Basics.ctlChart>("chartPreview").fnd.dataClose.Count);
                Assert.Equal("128", w.Get<TextBox>("highFrequencyTextBox").Text);

                // Band or magnitude text that is not a number gets a notice, and nothing is filtered.
                int notices = Notices.Count;
                w.Get<TextBox>("lowFrequencyTextBox").Text = "l";
                w.Click("buttonAlarmReset");
                w.Get<TextBox>("magMinTextBox").Text = "";
                w.Click("buttonAlarmTest");
                Assert.Equal(notices + 2, Notices.Count);
                Assert.Equal(128, Document.stock.dataClose.Count);

                w.Get<TextBox>("lowFrequencyTextBox").Text = "1";
                w.Get<TextBox>("highFrequencyTextBox").Text = "10";
                w.Click("buttonAlarmReset");
                List<double> filtered = Document.stock.dataClose;
                Assert.Equal(128, filtered.Count);
                // What is left is the slow wave (scaled), without the fast one.
                double scale = filtered.Zip(slow, (f, s) => f * s).Sum() / slow.Sum(s => s * s);
                Assert.True(scale > 0.1);
                Assert.True(filtered.Zip(slow, (f, s) => Math.Abs(f - scale * s)).Max() < 0.01);
            }
        }

        [Fact]
        public void RiseFallStatisticsCountEveryRun()
        {
            using (Window w = new Window())
            {
                w.Load(new List<double> { 10, 11, 12, 11, 10, 11 });
                w.Click("buttonBrowseFile");
                string[] report = w.Get<TextBox>("OverviewTextBox").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                Assert.Equal("總數: 6", report[0]);
                Assert.StartsWith("連漲數(上昇率): 3  50%", report[1]);
                // Rise runs 2 and 1 (the last one ends the series), fall run 2.
                Assert.Equal("1".PadRight(10) + "1 (50%)".PadRight(20) + "0 (0%)".PadRight(20), report[4]);
                Assert.Equal("2".PadRight(10) + "1 (50%)".PadRight(20) + "1 (100%)".PadRight(20), report[5]);
            }
        }

        [Fact]
        public void RiseFallStatisticsTakeARunOfTwentyFive()
        {
            using (Window w = new Window())
            {
                w.Load(Enumerable.Range(0, 30).Select(i => 10.0 + (i < 26 ? i : 50 - i)).ToList());
                w.Click("buttonBrowseFile");
                string[] report = w.Get<TextBox>("OverviewTextBox").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                // The rise of 25 is past the table (lengths 1 to 19); only the fall of 4 is listed.
                Assert.Equal(new[] { " ", "4".PadRight(10) + "0 (0%)".PadRight(20) + "1 (100%)".PadRight(20), "" }, report.Skip(3));
            }
        }

        [Fact]
        public void TradeReportReplaysBuyAndSell()
        {
            using (Window w = new Window())
            {
                w.Load(new List<double> { 8, 10, 20, 25 });
                Document.stock.dataPOI.AddRange(new[] { 1, -2 });
                w.Click("buttonSaveSettings");
                string[] report = w.Get<TextBox>("outputTextBox").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(3, report.Length);
                Assert.Contains("매수", report[1]);
                Assert.Contains(Document.stock.datalables[1], report[1]);
                Assert.Contains("매도", report[2]);
                Assert.EndsWith("200.00%", report[2].TrimEnd());
            }
        }

        [Fact]
        public void DownloadSavesTheQuotePage()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            List<string> requests = new List<string>();
            Thread serve = new Thread(() =>
            {
                for (int n = 0; n < 3; n++)
                    using (TcpClient c = server.AcceptTcpClient())
                    {
                        NetworkStream ns = c.GetStream();
                        StreamReader r = new StreamReader(ns);
                        requests.Add(r.ReadLine());
                        while (!string.IsNullOrEmpty(r.ReadLine())) { }
                        byte[] body = Encoding.ASCII.GetBytes("<table>quotes " + n + "</table>");
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                        ns.Write(head, 0, head.Length);
                        ns.Write(body, 0, body.Length);
                    }
            });
            serve.Start();
            IWebProxy oldProxy = WebRequest.DefaultWebProxy;
            // The program keeps its host name; the request reaches this machine through a proxy.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OnlineData");
            try
            {
                // Run from the program's folder, where the build ships OnlineData.
                using (Window w = new Window(dir => Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory))
                {
                    // Three in a row: each response is closed, so the connection limit never blocks.
                    string[] saved = new string[3];
                    for (int n = 0; n < 3; n++)
                    {
                        w.Get<TextBox>("stockCodeTextBox").Text = "233" + n;
                        w.Click(n == 2 ? "buttonAddRecipient" : "buttonBrowse");
                        saved[n] = Path.Combine(shipped, "233" + n + (n == 2 ? ".rose" : ".txt"));
                        Assert.Equal("<table>quotes " + n + "</table>", File.ReadAllText(saved[n]));
                    }
                    serve.Join(5000);
                    Assert.Equal("GET http://stock.wearn.com/asp/CBkxCvS.asp?stock=2330&from=current&type=D&range=1D HTTP/1.1", requests[0]);
                    Assert.StartsWith("GET http://stock.wearn.com/asp/CBkxCvS.asp?stock=2332&from=current&type=R&range=1Y ", requests[2]);
                    foreach (string f in saved) File.Delete(f);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = oldProxy;
                server.Stop();
            }
        }

    }
}
