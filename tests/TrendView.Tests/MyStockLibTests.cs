using System;
using System.Collections.Generic;
using myStockLib;
using myStockLib.Data;
using Xunit;

namespace TrendView.Tests
{
    /// <summary>
    /// Tests of myStockLib's container, code list and day files, with no window involved. Each test
    /// starts from a fresh data folder, puts stocks in through ReportData batches or
    /// TestData.Stock, saves them through StockData.Instance and reads them back with the loaders,
    /// or through the stock's Daily and Weekly properties, to check keys, types, merging, period
    /// grouping and ex-rights adjustment.
    /// </summary>
    public class MyStockLibTests
    {
        [Fact]
        public void UpdateByReportDataKeysByMarketAndCode()
        {
            // The container is cleared here, so Keys below holds only the two stocks added.
            TestData.UseNewRoot();
            SortedList<string, ReportData> batch = new SortedList<string, ReportData>();
            ReportData sh = TestData.Report(StockMarket.SH, "600000", "PF", 10f);
            ReportData sz = TestData.Report(StockMarket.SZ, "000001", "PA", 20f);
            batch.Add(sh.CodeKey, sh);
            batch.Add(sz.CodeKey, sz);
            StockContainer.Instance.UpdateByReportData(batch);

            // Keys are the upper-case market plus the code, in sorted order. The type follows from
            // market and code: SH 600000 is shA and SZ 000001 is szA.
            Assert.Equal(new[] { "SH600000", "SZ000001" }, StockContainer.Instance.Keys);
            Assert.Equal(StockType.shA, StockContainer.Instance["SH600000"].Type);
            Assert.Equal(StockType.szA, StockContainer.Instance["SZ000001"].Type);
            // GetNameById looks a stock up by its code alone, without the market.
            Assert.Equal("PF", StockContainer.Instance.GetNameById("600000"));

            // A second quote of a known stock updates it in place.
            batch.Clear();
            ReportData again = TestData.Report(StockMarket.SH, "600000", "PF2", 11f);
            batch.Add(again.CodeKey, again);
            StockContainer.Instance.UpdateByReportData(batch);
            // Still two entries: the known key is updated rather than added, and both price and
            // name are replaced.
            Assert.Equal(2, StockContainer.Instance.Count);
            Assert.Equal(11f, StockContainer.Instance["SH600000"].New);
            Assert.Equal("PF2", StockContainer.Instance["SH600000"].Name);
        }

        [Fact]
        public void CodeListSavedIsLoadedBack()
        {
            TestData.UseNewRoot();
            SortedList<string, ReportData> batch = new SortedList<string, ReportData>();
            // SH 000001 comes out as shIndex, while SZ 000001 in the previous test was szA, so the
            // market decides the type for the same code. SZ 300001 comes out as szGem.
            foreach (ReportData r in new[] { TestData.Report(StockMarket.SH, "000001", "Index", 3000f), TestData.Report(StockMarket.SZ, "300001", "Gem", 5f) })
                batch.Add(r.CodeKey, r);
            StockContainer.Instance.UpdateByReportData(batch);

            // The code list is written under the root, the container is emptied, and the loader
            // must rebuild keys, names and types from the file alone.
            StockData.Instance.SaveCodeData();
            StockContainer.Instance.Clear();
            new myStockLib.Data.YJ.CodeFileLoader().Load();

            Assert.Equal(new[] { "SH000001", "SZ300001" }, StockContainer.Instance.Keys);
            Assert.Equal("Gem", StockContainer.Instance["SZ300001"].Name);
            Assert.Equal(StockType.shIndex, StockContainer.Instance["SH000001"].Type);
            Assert.Equal(StockType.szGem, StockContainer.Instance["SZ300001"].Type);
        }

        [Fact]
        public void DayFileRoundTripAndPeriods()
        {
            TestData.UseNewRoot();
            Stock stock = TestData.Stock(StockMarket.SH, "600000", "PF");
            // 2010-01-25 is a Monday; 10 weekdays run to 2010-02-05.
            List<KData> bars = TestData.Bars(new DateTime(2010, 1, 25), 10);
            // Saved in two overlapping parts, with bar 5 in both and the later days written first.
            // Loading ten bars from 2010-01-25 shows the second save merged into the file in date
            // order without doubling bar 5.
            StockData.Instance.SaveKData(stock, KType.Day, bars.GetRange(5, 5));
            StockData.Instance.SaveKData(stock, KType.Day, bars.GetRange(0, 6));

            // A count of -1 loads every stored bar.
            List<KData> loaded = new KFileLoader().Load(stock, KType.Day, -1);
            Assert.Equal(10, loaded.Count);
            Assert.Equal("20100125", loaded[0].GetDate());
            Assert.Equal(bars[9].Close, loaded[9].Close);
            Assert.Equal(2, new KFileLoader().Load(stock, KType.Day, 1).Count);

            // Bars 0 to 4 (Mon 01-25 to Fri 01-29) form week one and bars 5 to 9 week two. A week
            // takes the first open, the last close, the highest high and the summed volume, and
            // carries its last day's date.
            List<KData> weeks = KFileSaver.Day2Week(loaded);
            Assert.Equal(2, weeks.Count);
            Assert.Equal(bars[0].Open, weeks[0].Open);
            Assert.Equal(bars[4].Close, weeks[0].Close);
            Assert.Equal("20100129", weeks[0].GetDate());
            float volume = 0, high = float.MinValue;
            for (int i = 0; i < 5; i++) { volume += bars[i].Volume; high = Math.Max(high, bars[i].High); }
            Assert.Equal(volume, weeks[0].Volume);
            Assert.Equal(high, weeks[0].High);

            // January holds bars 0 to 4 and February bars 5 to 9 (02-01 to 02-05), so the second
            // month opens at bar 5's open and is dated 20100205.
            List<KData> months = KFileSaver.Day2Month(loaded);
            Assert.Equal(2, months.Count);
            Assert.Equal("20100129", months[0].GetDate());
            Assert.Equal(bars[5].Open, months[1].Open);
            Assert.Equal("20100205", months[1].GetDate());
        }

        [Fact]
        public void ExRightsAdjustEarlierBarsForward()
        {
            TestData.UseNewRoot();
            Stock stock = TestData.Stock(StockMarket.SH, "600001", "X");
            List<KData> bars = new List<KData>();
            bars.Add(TestData.Bar(new DateTime(2010, 3, 1), 10, 11, 9, 10, 100));
            bars.Add(TestData.Bar(new DateTime(2010, 3, 2), 10, 11, 9, 10, 100));
            bars.Add(TestData.Bar(new DateTime(2010, 3, 3), 5, 6, 4, 5, 200));
            bars.Add(TestData.Bar(new DateTime(2010, 3, 4), 5, 6, 4, 5, 200));
            StockData.Instance.SaveKData(stock, KType.Day, bars);
            // One bonus share for each share held, and 1.0 cash per share, before the third day.
            XdrData xdr = new XdrData { Time = TestData.Time(2010, 3, 3) - 3600, Give = 1f, Profit = 1f };
            StockData.Instance.SaveXdrData(stock, new List<XdrData> { xdr });

            // Daily adjusts only the bars before the record: prices are divided by 2.2 (10 becomes
            // about 4.545, high 11 about 5.0) and volumes multiplied by it (100 becomes 220). Bars
            // from the third on stay as stored.
            List<KData> daily = stock.Daily;
            // (5 * 2 + 1) / 5 = 2.2
            Assert.Equal(10 / 2.2f, daily[0].Close, 3);
            Assert.Equal(11 / 2.2f, daily[1].High, 3);
            Assert.Equal(100 * 2.2f, daily[1].Volume, 2);
            Assert.Equal(5f, daily[2].Close);
            // 2010-03-01 is a Monday, so all four bars fall in one week.
            Assert.Single(stock.Weekly);
        }
    }
}
