using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using myStockLib;
using Xunit;

namespace TrendView.Tests
{
    /// <summary>
    /// The scanner, market history and pair statistics windows, driven through their own controls
    /// on stored day bars. Message boxes are closed as a user would and their titles kept in
    /// Notices.
    /// </summary>
    public class ScannerTests : FormTests
    {
        public ScannerTests()
        {
            TestData.UseNewRoot();
        }


        static void WaitFor(Button button, string idle)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do
                Pump(50);
            while (button.Text != idle && sw.ElapsedMilliseconds < 30000);
            Assert.Equal(idle, button.Text);
        }

        /// <summary>
        /// A stock in the container (live price 10, opened at 8) with the given stored day bars.
        /// </summary>
        static Stock Store(StockMarket market, string code, List<KData> bars)
        {
            SortedList<string, ReportData> batch = new SortedList<string, ReportData>();
            ReportData r = TestData.Report(market, code, "S" + code, 10f);
            r.Open = 8f;
            batch.Add(r.CodeKey, r);
            StockContainer.Instance.UpdateByReportData(batch);
            StockData.Instance.SaveKData(StockContainer.Instance[r.CodeKey], KType.Day, bars);
            return StockContainer.Instance[r.CodeKey];
        }

        /// <summary>
        /// count weekday bars ending 2011-12-30, each close step (e.g. 0.05 = +5%) above the one
        /// before, volume 1000.
        /// </summary>
        static List<KData> Trend(float step, int count)
        {
            List<KData> bars = new List<KData>();
            for (DateTime d = new DateTime(2011, 12, 30); bars.Count < count; d = d.AddDays(-1))
            {
                if (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday)
                    continue;
                float c = 10f * (float)Math.Pow(1 + step, count - 1 - bars.Count);
                bars.Insert(0, TestData.Bar(d, c, c, c, c, 1000));
            }
            return bars;
        }

        static void ContentClick(DataGridView grid, int column, int row)
        {
            MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic);
            click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        /// <summary>
        /// Opens a scanner with only the boxes named checked and stored bars from 2011-06-01 on.
        /// </summary>
        frmScanner Scanner(params string[] boxes)
        {
            frmScanner form = Open(new frmScanner());
            Find<CheckBox>(form, "checkBoxAll").Checked = true;
            Find<CheckBox>(form, "checkBoxAll").Checked = false;
            foreach (string box in boxes)
                Find<CheckBox>(form, box).Checked = true;
            Find<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2011, 6, 1);
            return form;
        }

        static DataGridView Scan(frmScanner form)
        {
            Button scan = Find<Button>(form, "btnScan");
            scan.PerformClick();
            WaitFor(scan, "选股(&S)");
            return Find<DataGridView>(form, "dataGridView1");
        }

        static object Cell(DataGridView grid, int row, string header)
        {
            return grid.Rows[row].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == header).Index].Value;
        }

        [Fact]
        public void ScanScoresStoredSharesOnly()
        {
            List<KData> bars = TestData.Bars(new DateTime(2010, 1, 4), 400);
            Store(StockMarket.SH, "600000", bars);
            Store(StockMarket.SZ, "000002", bars);
            Store(StockMarket.SH, "000001", bars);
            Store(StockMarket.SZ, "300001", bars);
            // checkBoxMA is indicator 1 (ADX), checkBoxKDJ indicator 4 (MACD).
            DataGridView grid = Scan(Scanner("checkBoxMA", "checkBoxKDJ"));

            Assert.Empty(Notices);
            Assert.Equal(new object[] { "600000", "000002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            // ADX's last signal a sell 6 bars ago (-1 point), MACD's 8 bars ago (no points).
            Assert.Equal(-6, grid.Rows[0].Cells[2].Value);
            Assert.Equal(-8, grid.Rows[0].Cells[3].Value);
            Assert.Equal(Document.ChartColor6, grid.Rows[0].Cells[2].Style.BackColor);
            Assert.Equal(-1, Cell(grid, 0, "Score"));
            // Last volume 1000 against 1040 for the five before; closes 13 bars apart; live 10
            // against the open 8.
            Assert.Equal(-3.85, Cell(grid, 0, "vRepo"));
            double tenRepo = Math.Round((bars[399].Close - bars[386].Close) / (double)bars[386].Close * 100, 2);
            Assert.Equal(tenRepo, (double)Cell(grid, 0, "tenRepo"), 6);
            Assert.Equal(25.0, Cell(grid, 0, "dayRepo"));
            Assert.Equal(10.0, Cell(grid, 0, "New"));
        }

        [Fact]
        public void GridFindsAStockAndAddsItToTheWatchList()
        {
            List<KData> bars = TestData.Bars(new DateTime(2010, 1, 4), 400);
            Store(StockMarket.SH, "600000", bars);
            Stock wanted = Store(StockMarket.SZ, "000002", bars);
            frmScanner form = Scanner("checkBoxMA");
            DataGridView grid = Scan(form);

            // Typing finds the second row by its code. The scan left the current cell on that
            // row: moving to another row opens the stock in the main window, whose drawing
            // stops at a hidden string (Basics Stock.DrawData).
            Find<TextBox>(form, "tbFindString").Text = "0002";
            Assert.Equal(1, form.SetGetRow);
            Assert.True(grid.Rows[1].Selected);

            // A click on the header of the code column opens nothing. (Windows raises the click
            // for header text; Mono does not, so the handler is called directly.)
            typeof(frmScanner).GetMethod("dataGridView1_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(0, -1) });
            ContentClick(grid, grid.Columns.Count - 1, 1);
            DataGridView list = Find<DataGridView>(frmManager.Instance, "gridStocks");
            Assert.Same(wanted, list.Rows[list.Rows.Count - 1].Tag);
        }

        [Fact]
        public void ShortWeeklyHistoryDoesNotEndTheScan()
        {
            Store(StockMarket.SH, "600000", TestData.Bars(new DateTime(2011, 6, 17), 20));
            Store(StockMarket.SH, "600036", TestData.Bars(new DateTime(2010, 1, 4), 400));
            Basics.IndicatorObject macd = Document.indicators[4];
            macd.ktype = KType.Week;
            try
            {
                DataGridView grid = Scan(Scanner("checkBoxKDJ"));

                Assert.Empty(Notices);
                Assert.Equal(2, grid.Rows.Count);
                Assert.Null(Cell(grid, 0, "vRepo"));
                Assert.NotNull(Cell(grid, 1, "vRepo"));
            }
            finally
            {
                macd.ktype = KType.Day;
            }
        }

        [Fact]
        public void FiguresWithoutMatchingIndicatorAreTheStocksOwn()
        {
            // Market history leaves the index in the shared buffer.
            Stock index = Store(StockMarket.SH, "000001", Trend(0f, 30));
            Document.tempStock = new Basics.Stock();
            Document.tempStock.ReadDatFile(index, KType.Day);
            Store(StockMarket.SH, "600000", TestData.Bars(new DateTime(2010, 1, 4), 400));

            DataGridView grid = Scan(Scanner());

            Assert.Equal(-3.85, Cell(grid, 0, "vRepo"));
        }

        frmMarketHist MarketHistory(DateTime begin, DateTime end)
        {
            Store(StockMarket.SH, "000001", Trend(0f, 30));
            Store(StockMarket.SH, "600000", Trend(0.05f, 30));
            Store(StockMarket.SH, "600036", Trend(0f, 30));
            Store(StockMarket.SZ, "000002", Trend(-0.05f, 30));
            Store(StockMarket.SZ, "300001", Trend(0.05f, 30));
            frmMarketHist form = Open(new frmMarketHist());
            Find<DateTimePicker>(form, "dateTimePickerBeginDate").Value = begin;
            Find<DateTimePicker>(form, "dateTimePickerEndDate").Value = end;
            // The ranges' default texts are hidden strings (empty), so they are typed in.
            Find<ComboBox>(form, "comboBoxChartRangeStart").Text = "-150";
            Find<ComboBox>(form, "comboBoxChartRangeEnd").Text = "150";
            Find<ComboBox>(form, "comboBoxChartIntervalStart").Text = "-10";
            Find<ComboBox>(form, "comboBoxInterval").Text = "10";
            return form;
        }

        [Fact]
        public void MarketHistoryChartsEachDayAndRedrawsForANewRange()
        {
            frmMarketHist form = MarketHistory(new DateTime(2011, 12, 12), new DateTime(2011, 12, 23));
            Button calc = Find<Button>(form, "buttonCalculate");
            calc.PerformClick();
            WaitFor(calc, "开始计算");

            // Ten trading days, newest first; the three A shares moved +5%, 0 and -5% each day.
            Assert.Empty(Notices);
            Assert.Equal(10, form.listchart.Count);
            Assert.Equal("第1天收盘20111223 涨跌幅%", form.listchart[0].title);
            Assert.Equal("第10天收盘20111212 涨跌幅%", form.listchart[9].title);
            Assert.Equal(new[] { 33.3, 33.3, 33.3 }, form.listchart[4].hist.Select(h => Math.Round(h, 1)));

            Find<ComboBox>(form, "comboBoxChartIntervalStart").Text = "0";
            Find<Button>(form, "buttonRefreshActno").PerformClick();
            Assert.Equal(new[] { 66.7, 33.3, 0 }, form.listchart[4].hist.Select(h => Math.Round(h, 1)));

            // Volumes did not change: all in the middle of -150..150.
            Find<Button>(form, "buttonRefreshHist").PerformClick();
            Assert.Equal("第1天收盘20111223 成交量增加", form.listchart[0].title);
            Assert.Equal(new[] { 0, 100.0, 0 }, form.listchart[0].hist);
        }

        [Fact]
        public void MarketHistoryStopKeepsTheChartsOfTheRun()
        {
            frmMarketHist form = MarketHistory(new DateTime(2011, 12, 12), new DateTime(2011, 12, 23));
            Button calc = Find<Button>(form, "buttonCalculate");
            calc.PerformClick();
            Find<DateTimePicker>(form, "dateTimePickerBeginDate").Value = new DateTime(2011, 12, 22);
            calc.PerformClick();
            Pump(200);

            Assert.Equal("开始计算", calc.Text);
            Assert.Equal(10, Find<Control>(form, "panelMain").Controls.Count);
            Assert.Empty(Notices);
        }

        static frmPairStatistic PairStatistic(frmPairStatistic form, string reference, params string[] files)
        {
            Find<TextBox>(form, "tbPathXML3S").Text = reference;
            // What 选择文件 does once the dialog returns the files.
            form.listXML.AddRange(files);
            typeof(frmPairStatistic).GetMethod("setDataGirdView", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            typeof(frmPairStatistic).GetMethod("refrushDataGridView", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            return form;
        }

        [Fact]
        public void PairStatisticRunsAgainAfterAnInterrupt()
        {
            string root = StockData.Instance.RootPath;
            frmPairStatistic form = PairStatistic(Open(new frmPairStatistic()), root + "ref.txt", root + "600000PF.xml");
            Button exec = Find<Button>(form, "btExec");
            exec.PerformClick();
            exec.PerformClick();
            Pump(200);

            exec.PerformClick();
            Assert.Equal("中断执行", exec.Text);
            WaitFor(exec, "计算相关系数");
        }
    }
}
