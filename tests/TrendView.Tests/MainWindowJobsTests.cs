/*
 * Drives the main chart window through its own private handlers in a fresh data folder and checks
 * the chart state each handler leaves. The constructor copies the shipped UserDefine.ini into that
 * folder, makes it the current directory, saves 250 day bars for one stock, registers the stock
 * and shows the form; Dispose restores the directory. Call and Field reach private members by
 * reflection, and Call runs every handler inside Stops. Load opens the stock and then replays the
 * scroll-finished step, so that later tests start from a real view range. Dialogs opened by a
 * handler are answered through the OnModal hook of the base class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Basics;
using myStockLib;
using myStockLib.Data;
using Xunit;

namespace TrendView.Tests
{
    /// <summary>
    /// The main window's jobs through its own handlers and the real chart, started from the settings
    /// files it ships in a fresh folder, with 250 day bars of SH600000 on file. Drawing a chart with
    /// bars stops at the hidden price-step string in Basics Stock.DrawData (float/int.Parse throws);
    /// the handlers are followed up to that draw and what they set before it is checked. Dialogs are
    /// answered by a timer: OnModal when set, else closed.
    /// </summary>
    public class MainWindowJobsTests : FormTests
    {
        readonly string folder;
        /// <summary>
        /// Read during field initialisation, before the constructor changes the current directory,
        /// so Dispose can put the original directory back.
        /// </summary>
        readonly string startFolder = Environment.CurrentDirectory;
        readonly myStockLib.Stock stock = TestData.Stock(StockMarket.SH, "600000", "PF");
        frmMain form;

        public MainWindowJobsTests()
        {
            folder = TestData.UseNewRoot();
            // The settings file comes from the test's own output folder, next to the test
            // assembly.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserDefine.ini"), Path.Combine(folder, "UserDefine.ini"));
            // Set before frmMain is built, so any relative path the form opens resolves inside the
            // fresh folder.
            Environment.CurrentDirectory = folder;
            // The tests assert that these 250 daily bars regroup into 50 weeks and 12 months.
            new KFileSaver().Save(stock, KType.Day, TestData.Bars(new DateTime(2010, 1, 4), 250));
            // Registered under its CodeKey in the shared StockContainer, next to the day file
            // saved above.
            StockContainer.Instance.Add(stock.CodeKey, stock);
            form = new frmMain();
            form.Show();
            // Pumps messages for 200 ms so the form can finish showing before a test starts.
            TestData.Pump(200);
        }

        public override void Dispose()
        {
            // The order is base cleanup, then the form, and the directory is restored last.
            base.Dispose();
            form.Dispose();
            Environment.CurrentDirectory = startFolder;
        }

        void Call(string handler, params object[] args)
        {
            // The lookup is by name only, over public and non-public instance methods, so an
            // overloaded handler name would make GetMethod throw an ambiguity error.
            MethodInfo m = typeof(frmMain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // For example, Call("OnWeeklyClick") becomes (null, EventArgs.Empty). ProcessCmdKey
            // also takes two parameters, but it is always called with its own two arguments, so
            // the arguments are never replaced for it.
            if (args.Length == 0 && m.GetParameters().Length == 2)
                args = new object[] { null, EventArgs.Empty };
            Stops(() => m.Invoke(form, args));
        }

        T Field<T>(string name)
        {
            // Only non-public instance fields are searched, so a public field name yields null and
            // the call throws a NullReferenceException.
            return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        MasterChart Master { get { return Field<ChartContainer>("chartContainer").master; } }

        /// <summary>
        /// Loads the stock; the chart's scrollbar is then set up as OnReadDataFinished would have
        /// done after the draw that stopped.
        /// </summary>
        void Load()
        {
            Stops(() => form.LoadStock(stock));
            ChartContainer c = Field<ChartContainer>("chartContainer");
            // The container's current Start and End are passed back unchanged, with the final flag
            // set to true, so the view range stays as LoadStock left it.
            typeof(ChartContainer).GetMethod("OnScrollFinished", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { null, new MyScrollEventArgs(c.Start, c.End, true) });
        }

        [Fact]
        public void TypingACodePicksTheStockThroughTheKeyForm()
        {
            // Accepts the key form's current match by invoking its private OnPick handler, as if
            // the pick button had been clicked.
            OnModal = f => f.GetType().GetMethod("OnPick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
            // Typing '6' in the main window opens the key form, and the picked stock must arrive
            // with all 250 saved bars.
            Call("OnKeyPressSearch", form, new KeyPressEventArgs('6'));
            Assert.Equal("600000", Master.fnd.ID);
            Assert.Equal(250, Master.fnd.dataClose.Count);

            // Pinyin initials: 证 is area 54, position 4 (5404), so SZZS finds 上证指数.
            myStockLib.Stock index = TestData.Stock(StockMarket.SH, "000001", "上证指数");
            new KFileSaver().Save(index, KType.Day, TestData.Bars(new DateTime(2010, 1, 4), 120));
            StockContainer.Instance.Add(index.CodeKey, index);
            // The first handler is captured so the new one can set the typed initials, reuse the
            // same pick, and then close the form itself.
            Action<Form> pick = OnModal;
            OnModal = f => { ((frmKey)f).InitChars = "SZZS"; pick(f); f.Close(); };
            Call("OnKeyPressSearch", form, new KeyPressEventArgs('S'));
            Assert.Equal("000001", Master.fnd.ID);
        }

        [Fact]
        public void IndexLabelLoadsTheIndexOfItsTag()
        {
            myStockLib.Stock index = TestData.Stock(StockMarket.SH, "000001", "SZZS");
            new KFileSaver().Save(index, KType.Day, TestData.Bars(new DateTime(2010, 1, 4), 120));
            StockContainer.Instance.Add(index.CodeKey, index);
            // With no arguments, Call supplies (null, EventArgs.Empty), and the label handler
            // loads the index named by its tag.
            Call("OnFirstStockLabelClick");
            Assert.Equal("000001", Master.fnd.ID);
            Assert.Equal(120, Master.fnd.dataClose.Count);
        }

        [Fact]
        public void PeriodButtonsReadTheStockInTheirPeriod()
        {
            Load();
            Call("OnWeeklyClick");
            int weeks = Master.fnd.dataClose.Count;
            Call("OnMonthlyClick");
            int months = Master.fnd.dataClose.Count;
            Call("OnDailyClick");
            // The weekly and monthly counts come from regrouping the same 250 daily bars, and
            // switching back to daily must give all 250 again.
            Assert.Equal(new[] { 50, 12, 250 }, new[] { weeks, months, Master.fnd.dataClose.Count });
            Call("OnIntradayClick");
            // No tick file was saved, so the intraday period reads no bars.
            Assert.Empty(Master.fnd.dataClose);
        }

        [Fact]
        public void ZoomPanAndKeysMoveTheView()
        {
            Load();
            ChartContainer c = Field<ChartContainer>("chartContainer");
            int start = c.Start;
            Call("OnZoomOutClick");
            // Zooming out widens the view towards earlier bars, and zooming in again must return
            // to the same start.
            Assert.True(c.Start < start);
            Call("OnZoomInClick");
            Assert.Equal(start, c.Start);
            Message msg = new Message();
            // The key reaches ProcessCmdKey with an empty Message, and Left pans the view back
            // from the saved start.
            Call("ProcessCmdKey", msg, Keys.Left);
            Assert.True(c.Start < start);
            Call("OnMainKeyDown", form, new KeyEventArgs(Keys.Up));
            // Up is checked only to leave a span shorter than 250 - start.
            Assert.True(c.End - c.Start < 250 - start);
        }

        [Fact]
        public void PlayPansTheViewOnItsTimer()
        {
            Load();
            ChartContainer c = Field<ChartContainer>("chartContainer");
            Message msg = new Message();
            // Panning left first leaves room for the end of the view to move forward while play
            // runs.
            Call("ProcessCmdKey", msg, Keys.Left);
            int end = c.End;
            Call("OnPlayBackClick");
            // Pumping for 500 ms lets the play timer fire on the UI thread.
            TestData.Pump(500);
            Assert.True(c.End > end);
        }

        [Fact]
        public void MouseValueButtonShowsTheDetailsWindow()
        {
            Load();
            Call("OnMouseValueToggleClick");
            Assert.True(Master.frmDetail.Visible);
            Assert.True(Master.fnd.IsDrawMouseValue);
            // The details window is hidden again after the check.
            Master.frmDetail.Visible = false;
        }

        [Fact]
        public void F10ShowsTheBaseInformation()
        {
            Load();
            string file = StockData.Instance.GetFileName(stock, DataType.PowerStock);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // A one-character file is enough to put a file where StockData expects PowerStock data
            // for this stock, so F10 finds something to show.
            File.WriteAllText(file, "x");
            string shown = null;
            OnModal = f => { shown = f.Text; f.Close(); };
            Call("OnMainKeyDown", form, new KeyEventArgs(Keys.F10));
            // The dialog's title is expected to be the code and the name, separated by a space.
            Assert.Equal("600000 PF", shown);
        }

        [Fact]
        public void IndicatorMenuAddsASubChartAndTheRecentList()
        {
            Load();
            // The dialog is not closed explicitly, because setting DialogResult on a modal
            // WinForms form ends its modal loop.
            OnModal = f => { f.DialogResult = DialogResult.OK; };
            // The menu Tags are hidden strings (""), so the item names an indicator it doesn't mean.
            Stops(() => Field<ToolStripMenuItem>("group2Item1").PerformClick());
            ChartContainer c = Field<ChartContainer>("chartContainer");
            Assert.Single(c.slaves);
            ToolStripItem recent = Field<ToolStripDropDownButton>("indicatorDropDownButton").DropDownItems[0];
            // The first entry of the recent list carries, as its Tag, the type name of the
            // indicator that was just added.
            Assert.Equal(c.slaves[0].Indicatorobject.GetTypeName(), recent.Tag);
            Stops(() => Field<ToolStripMenuItem>("group1Item2").PerformClick());
            // This second menu item adds its indicator to the master chart's list instead of
            // creating a sub chart.
            Assert.Single(Master.listIndicatorobject);
        }

        [Fact]
        public void RecentIndicatorIsAddedAgainFromTheList()
        {
            Load();
            OnModal = f => { f.DialogResult = DialogResult.OK; };
            Document.KeepLastIndicators("LineBreakOut");
            // The recent indicators menu is rebuilt from the stored name, so item 0 stands for
            // LineBreakOut.
            Call("RefreshRecentIndicatorsMenu");
            Stops(() => Field<ToolStripDropDownButton>("indicatorDropDownButton").DropDownItems[0].PerformClick());
            Assert.IsType<LineBreakOut>(Master.listIndicatorobject.Single());
        }

        [Fact]
        public void SubChartSendsItsSignalsAndIsDeleted()
        {
            Load();
            ChartContainer c = Field<ChartContainer>("chartContainer");
            SlaveChart sc = new SlaveChart(c, Master.fnd);
            sc.mapcontainer = c;
            IndicatorObject kdj = new KDJ();
            kdj.stock = Master.fnd;
            // The sub chart is built by hand around a KDJ indicator computed over the master's
            // data before the chart is added.
            kdj.CalculateALL();
            sc.Indicatorobject = kdj;
            Stops(() => c.AddSlave(sc));
            Stops(() => typeof(SlaveChart).GetMethod("SendOscillatorProcess", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sc, new object[] { null, EventArgs.Empty }));
            // After the send step, the master holds the very same list object as the KDJ signals,
            // not a copy.
            Assert.Same(kdj.dataPOI, Master.fnd.dataPOI);
            string shown = null;
            OnModal = f => { shown = f.GetType().Name; f.Close(); };
            Stops(() => typeof(SlaveChart).GetMethod("MyParaSetting", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sc, new object[] { null, EventArgs.Empty }));
            Assert.Equal("frmKDJDialog", shown);
            Stops(() => typeof(SlaveChart).GetMethod("DeleteSlave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sc, new object[] { null, EventArgs.Empty }));
            Assert.DoesNotContain(sc, c.slaves);
        }

        [Fact]
        public void IndicatorGridFillsAndItsCellAddsTheGridIndicator()
        {
            Load();
            Call("RefreshIndicatorGrid", Field<RibbonStyle.RibbonMenuButton>("indicatorGroupButton1"), EventArgs.Empty);
            DataGridView grid = Field<DataGridView>("indicatorGrid");
            Assert.Equal(Document.indicators.Count, grid.Rows.Count);
            int row = Document.indicators.FindIndex(i => i is BigRiseorDrop);
            // The cell in the last column of the BigRiseorDrop row is clicked, and that indicator
            // is appended to the master's list.
            Call("OnIndicatorCellClick", grid, new DataGridViewCellEventArgs(grid.Columns.Count - 1, row));
            Assert.IsType<BigRiseorDrop>(Master.listIndicatorobject.Last());
            Call("ClearAllIndicators");
            Assert.Empty(Master.listIndicatorobject);
        }

        [Fact]
        public void StatisticsBacktestsTheChartSignals()
        {
            Load();
            // Four signals form two opening and closing pairs, so the statistics show two trades
            // and two P&L entries.
            Master.fnd.dataPOI = new System.Collections.Generic.List<int> { 10, -20, 30, -40 };
            Call("CalculateTradeStatistics");
            DataGridView trades = Field<DataGridView>("tradeGrid");
            Assert.Equal("卖出--平", trades.Rows[3].Cells[2].Value);
            // Under the caption 交易次数: the two closed trades.
            Assert.Equal("2", trades.Rows[6].Cells[1].Value);
            Assert.Equal(2, Field<PLChart>("profitChart").listPnL.Count);
        }

        [Fact]
        public void ChartSettingsDialogOpensFromTheMenu()
        {
            Load();
            string shown = null;
            OnModal = f => { shown = f.GetType().Name; f.Close(); };
            Call("OnParameterClick");
            Assert.Equal("frmStockDialog", shown);
        }

        [Fact]
        public void RegisteredHotkeysReachOnHotkey()
        {
            // Keys pressed on the display: F4 shows and hides the scanner, Ctrl+F1 hides the main
            // window and shows it again.
            Func<string, Func<bool>, bool> press = (key, done) =>
            {
                // xdotool sends real key events to the display, so the check only passes if the
                // hotkeys are registered with the system.
                Process.Start("xdotool", "key " + key).WaitForExit();
                Stopwatch wait = Stopwatch.StartNew();
                // Polls every 20 ms while pumping messages, and gives up after 5 s; the final
                // check is the result.
                while (!done() && wait.ElapsedMilliseconds < 5000)
                    TestData.Pump(20);
                return done();
            };
            // The key presses come in pairs, so each one must undo the previous one: F4 shows and
            // then hides the scanner, and Ctrl+F1 hides and then shows the form.
            Assert.True(press("F4", () => frmScanner.Instance.Visible));
            Assert.True(press("F4", () => !frmScanner.Instance.Visible));
            Assert.True(press("ctrl+F1", () => !form.Visible));
            Assert.True(press("ctrl+F1", () => form.Visible));
        }

        [Fact]
        public void MalformedUpdateReplyLeavesTheProgramRunning()
        {
            // The reply comes from a file on this machine; the program keeps its address.
            string reply = Path.Combine(folder, "update.php");
            // A body that is not in the expected reply format.
            File.WriteAllText(reply, "abc");
            WebQuery query = Field<WebQuery>("webQuery");
            // A file URI, so the query reads the local file written above.
            query.url = new Uri(reply).AbsoluteUri;
            List<string> seen = new List<string>();
            query.OnFinished += delegate { seen.Add(query.data); };
            // The form's private handler is bound by name to the form instance and runs after the
            // recording handler.
            query.OnFinished += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "OnUpdateDownloaded");
            query.Start(null);
            // OnFinished ran twice: once with the file's text, and a second time with empty data;
            // the process is still running at the end.
            Assert.Equal(new[] { "abc", "" }, seen);
        }

        [Fact]
        public void UpdateReplyNewerThanTheVersionIsShown()
        {
            string shown = null;
            OnModal = f => { shown = f.Text; f.Close(); };
            WebQuery query = Field<WebQuery>("webQuery");
            // The reply is placed in data directly, without a download, and the handler is then
            // called as if the query had just finished.
            query.data = "1\n20120101\nnew";
            Call("OnUpdateDownloaded", query, EventArgs.Empty);
            Assert.Equal("系统升级提示", shown);
        }
    }
}
