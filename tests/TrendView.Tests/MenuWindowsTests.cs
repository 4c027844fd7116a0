/*
 * Tests that drive the windows opened from the main menu: the stock manager, the add-one-bar
 * dialog, the trader testers, and the FFT, wavelet, HHT and backprop views. Each test first stores
 * stocks with StoreStocks, which also resets the data folder and the container. It then either
 * reads one stock's day bars into a Basics.Stock with Loaded and hands it to the form (through fnd
 * or Document.stock), or lets the form find the stock in the container itself. Forms go through
 * FormTests.Open, so the dismiss timer leaves them open and only closes other modal boxes. Results
 * are checked against values recomputed from the same bars.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using myStockLib;
using Xunit;

namespace TrendView.Tests
{
    /// <summary>
    /// The windows the main menu opens, each driven through its own controls on stored day bars.
    /// Message boxes are closed as a user would and their texts kept in Notices.
    /// </summary>
    public class MenuWindowsTests : FormTests
    {

        /// <summary>
        /// Stocks in the container, each with 400 stored day bars from 2010-01-04 (to mid 2011).
        /// </summary>
        static List<Stock> StoreStocks(params string[] codes)
        {
            // Fresh root and empty container, so the returned list holds only the codes asked for.
            TestData.UseNewRoot();
            SortedList<string, ReportData> batch = new SortedList<string, ReportData>();
            foreach (string code in codes)
            {
                ReportData r = TestData.Report(StockMarket.SH, code, "S" + code, 10f);
                // Keyed by CodeKey, so a code given twice throws from SortedList.Add.
                batch.Add(r.CodeKey, r);
            }
            // The container is filled before the save loop, because that loop walks the
            // container's values rather than the codes.
            StockContainer.Instance.UpdateByReportData(batch);
            foreach (Stock s in StockContainer.Instance.Values)
                StockData.Instance.SaveKData(s, KType.Day, TestData.Bars(new DateTime(2010, 1, 4), 400));
            return new List<Stock>(StockContainer.Instance.Values);
        }

        /// <summary>
        /// The assertion stops the test at once if ReadDatFile reports failure, for example when no
        /// day file was saved for the stock.
        /// </summary>
        static Basics.Stock Loaded(Stock stock)
        {
            Basics.Stock fnd = new Basics.Stock();
            Assert.True(fnd.ReadDatFile(stock, KType.Day));
            return fnd;
        }

        [Fact]
        public void ManagerListsAddedStockOnce()
        {
            Stock stock = StoreStocks("600000")[0];
            // The second Add of the same stock must not add a second row tagged with it.
            frmManager.Instance.Add(stock);
            frmManager.Instance.Add(stock);

            DataGridView grid = Find<DataGridView>(frmManager.Instance, "gridStocks");
            Assert.Equal(1, grid.Rows.Cast<DataGridViewRow>().Count(r => r.Tag == stock));
            Assert.Equal("600000", grid.Rows[grid.Rows.Count - 1].Cells[0].Value);
        }

        [Fact]
        public void AddOneAppendsBarAfterLast()
        {
            Basics.Stock fnd = Loaded(StoreStocks("600000")[0]);
            int count = fnd.dataClose.Count;
            frmAddOne form = new frmAddOne();
            form.fnd = fnd;
            Open(form);
            // These go into textBox1 to textBox5 in the order open, high, low, close, volume, the
            // same order as the final assertion.
            string[] values = { "10", "11.5", "9.5", "11", "2000" };
            for (int i = 0; i < 5; i++)
                Find<TextBox>(form, "textBox" + (i + 1)).Text = values[i];
            Find<Button>(form, "btnOK").PerformClick();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(count + 1, fnd.dataClose.Count);
            // The date defaults to the day after the last bar (2011-07-15, a Friday).
            Assert.Equal("20110716", fnd.datalables[count]);
            // 20110716 is the calendar day after the last bar, a Saturday, not the next weekday.
            Assert.Equal(new double[] { 10, 11.5, 9.5, 11, 2000 },
                new[] { fnd.dataOpen[count], fnd.dataHigh[count], fnd.dataLow[count], fnd.dataClose[count], fnd.dataVolume[count] });
        }

        [Fact]
        public void AddOneRefusesDateNotAfterLast()
        {
            Basics.Stock fnd = Loaded(StoreStocks("600000")[0]);
            int count = fnd.dataClose.Count;
            frmAddOne form = new frmAddOne();
            form.fnd = fnd;
            Open(form);
            // The last stored bar's own date is not after it, so the bar must be refused and the
            // count left unchanged.
            Find<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2011, 7, 15);
            Find<Button>(form, "btnOK").PerformClick();
            // Pumping gives the dismiss timer time to close the error box and record its text in
            // Notices.
            Pump(200);

            Assert.Equal(count, fnd.dataClose.Count);
            Assert.Contains("出错", Notices);
        }

        [Fact]
        public void TesterSimulatesChosenTraderOverEveryStock()
        {
            List<Stock> stocks = StoreStocks("600000", "600036");
            frmTester form = Open(frmTester.Instance);
            // radioButton5 is Document.traders[4], MACD.
            Find<RadioButton>(form, "radioButton5").Checked = true;
            Find<Button>(form, "btnTest").PerformClick();

            Basics.TraderObject trader = Document.traders[4];
            Assert.True(Document.frmTester_radioButton5);
            // The begin date is earlier than the first stored bar (2010-01-04), so the run covers
            // every bar.
            Assert.Equal(20050104, trader.begindate);
            // Both stocks hold the same bars, so each run gives the same result.
            Assert.Equal(2, trader.listPnl.Count);
            // Recomputes the first stock's result by hand: the trader's signals (dataPOI) on
            // freshly loaded bars, simulated over the same date range.
            Basics.Stock day = Loaded(stocks[0]);
            trader.stock = day;
            trader.CalculateALL();
            Basics.StragetyPerformance p = day.Simulate(20050104, 20111230, new List<int>(trader.dataPOI));
            Assert.Equal(p.PnL, trader.listPnl[0], 9);
            // Index 1 is the second stock; it can be compared with the first stock's run only
            // because both hold identical bars.
            Assert.Equal(p.TradeTimes, trader.listtradetimes[1]);
            Assert.StartsWith("2  Trades between 20050104 - 20111230", Find<TextBox>(form, "tbReport").Text);
        }

        [Fact]
        public void OneTesterListsEveryTrader()
        {
            StoreStocks("600000");
            frmOneTester form = Open(new frmOneTester());
            // The code is typed with a lower-case market prefix, while container keys look like
            // SH600000.
            Find<TextBox>(form, "tbCode").Text = "sh600000";
            Find<Button>(form, "btnTest").PerformClick();

            DataGridView grid = Find<DataGridView>(form, "gridResult");
            // One row for each trader, in the order of Document.traders.
            Assert.Equal(Document.traders.Select(t => t.GetName()), grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        }

        [Fact]
        public void FftShowKeepsOnlyTheChosenBins()
        {
            Document.stock = Loaded(StoreStocks("600000")[0]);
            // A copy is taken so the last assertion can show the filter wrote only to the chart,
            // not to Document.stock.
            List<double> closes = new List<double>(Document.stock.dataClose);
            frmFFTShow form = Open(new frmFFTShow());
            Find<Button>(form, "btnSpectrum").PerformClick();
            // Bin 0 alone: the mean over the padded length (400 closes in 512 slots). The stock
            // itself is left as it was.
            Find<TextBox>(form, "tbHigh").Text = "0";
            Find<Button>(form, "btnFilter").PerformClick();
            Basics.ctlChart chart = Find<Basics.ctlChart>(form, "chartFiltered");
            Assert.Equal(closes.Count, chart.fnd.dataClose.Count);
            // All other bins are zeroed, so every filtered value is the same; index 123 is just
            // one sample. The sum is divided by 512, not 400, because the 112 padding slots add
            // nothing.
            Assert.Equal(closes.Sum() / 512, chart.fnd.dataClose[123], 6);
            Assert.Equal(closes, Document.stock.dataClose);
        }

        [Fact]
        public void WaveletViewSplitsClosesIntoBands()
        {
            Document.stock = Loaded(StoreStocks("600000")[0]);
            frmWvltShow form = Open(new frmWvltShow());
            WaveletView view = Find<WaveletView>(form, "waveletView1");
            Find<Button>(view, "button1").PerformClick();

            // Four layers: the approximation and four detail bands. The Haar approximation of the
            // first 16 closes is their sum / 4.
            Assert.Equal(5, view.listCharts.Count);
            // Each of the four Haar levels sums pairs and divides by √2, so one approximation
            // value covers 2^4 = 16 closes scaled by (√2)^4 = 4.
            Assert.Equal(Document.stock.dataClose.Take(16).Sum() / 4, view.listCharts[0].master.fnd.dataClose[0], 9);
        }

        [Fact]
        public void HhtViewSplitsClosesIntoModesAndResidue()
        {
            Document.stock = Loaded(StoreStocks("600000")[0]);
            frmHHTShow form = Open(new frmHHTShow());
            ctlHHTView view = Find<ctlHHTView>(form, "hhtView1");
            Button create = Find<Button>(view, "btnCreate");
            // The button's text is set to 2 before the click, and the test then expects two modes.
            create.Text = "2";
            create.PerformClick();

            // Two modes plus the residue add back up to the first 300 closes.
            Assert.Equal(3, view.listCharts.Count);
            for (int i = 0; i < 300; i++)
                Assert.Equal(Document.stock.dataClose[i], view.listCharts.Sum(c => c.master.fnd.dataClose[i]), 6);

            // The second button sifts the first 200 closes through Basics.EMD's spline.
            Find<Button>(view, "button1").PerformClick();
        }

        [Fact]
        public void BackpropFormTrainsOnTheCloses()
        {
            Document.stock = Loaded(StoreStocks("600000")[0]);
            BackpropForm form = Open(new BackpropForm());
            // A small iteration count keeps the background training short.
            Find<TextBox>(form, "tbIterations").Text = "40";
            Button train = Find<Button>(form, "btnTrain");
            train.PerformClick();
            Stopwatch sw = Stopwatch.StartNew();
            // Training runs after the click returns. The button's text changes while it runs and
            // goes back to its idle text when it ends, so the loop pumps every 50 ms for up to 60
            // s until that happens.
            while (train.Text != "训练" && sw.ElapsedMilliseconds < 60000)
                Pump(50);

            Assert.Equal("训练", train.Text);
            Assert.Empty(Notices);
            // The chart holds one backprop value for each close.
            Assert.Equal(Document.stock.dataClose.Count, form.Controls.OfType<Basics.BPChart>().Single().dataBp.Count);
        }

    }
}
