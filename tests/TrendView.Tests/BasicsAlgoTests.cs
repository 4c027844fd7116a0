/*
 * Unit tests for the Basics indicators and chart series. Most tests build a synthetic daily series
 * with Chart, run an indicator's CalculateALL, and then check its output lists and its dataPOI
 * marks. As the cross test's expected list of 30 and -40 shows, a rising cross is stored as its
 * bar index and a falling one as the negated index. Other tests round-trip an indicator's
 * parameters through a stream, pair two series' returns by date through a balanced tree, and read
 * bars saved through StockData back with ReadDatFile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Basics;
using myStockLib;
using Xunit;

namespace TrendView.Tests
{
    public class BasicsAlgoTests
    {
        /// <summary>
        /// A chart series of the given closes; open is the previous close, high/low 0.1 around the
        /// body, weekdays from 2010-01-04 on.
        /// </summary>
        static Basics.Stock Chart(IList<double> closes)
        {
            Basics.Stock s = new Basics.Stock();
            DateTime d = new DateTime(2010, 1, 4);
            for (int i = 0; i < closes.Count; i++)
            {
                // The first bar has no previous close, so its open is its own close and its body
                // is empty.
                double open = i == 0 ? closes[0] : closes[i - 1];
                s.dataOpen.Add(open);
                s.dataClose.Add(closes[i]);
                // With the 0.1 margin, a flat stretch at 10 has highs of 10.1 and lows of 9.9,
                // which are the channel values the Donchian test expects.
                s.dataHigh.Add(Math.Max(open, closes[i]) + 0.1);
                s.dataLow.Add(Math.Min(open, closes[i]) - 0.1);
                s.dataVolume.Add(1000);
                s.datalables.Add(d.ToString("yyyyMMdd"));
                // A Friday steps three days to Monday, so the labels skip weekends.
                d = d.AddDays(d.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
            }
            return s;
        }

        static List<double> Flat(int n, double v)
        {
            List<double> l = new List<double>();
            for (int i = 0; i < n; i++) l.Add(v);
            return l;
        }

        [Fact]
        public void MovingAverageFollowsPriceAndMarksCrosses()
        {
            // Bars 0 to 29 close at 10, bars 30 to 39 at 12, and bars 40 to 49 at 9.
            List<double> closes = Flat(30, 10);
            closes.AddRange(Flat(10, 12));
            closes.AddRange(Flat(10, 9));
            MovingAverage ma = new MovingAverage { nDays = 5, stock = Chart(closes) };
            ma.CalculateALL();

            Assert.Equal(closes.Count, ma.listData.Count);
            // The five-day window at bar 30 covers bars 26 to 30: four tens and one 12, giving 52
            // / 5 = 10.4.
            Assert.Equal((10 * 4 + 12) / 5.0, ma.listData[30], 9);
            // The close jumps above the average at bar 30 and drops below it at bar 40; the fall
            // is stored negated.
            Assert.Equal(new List<int> { 30, -40 }, ma.dataPOI);
        }

        [Fact]
        public void HeikenAshiOpensAtThePreviousCandlesMidpoint()
        {
            // The opens come out as 10, 10 and 12 for the closes 10, 12 and 11.
            HeikenAshi ha = new HeikenAshi { stock = Chart(new List<double> { 10, 12, 11 }) };
            ha.CalculateALL();
            // The first bar seeds the series with its own open and close, 10 and 10.
            Assert.Equal(10, ha.haOpen[1], 9);
            Assert.Equal((ha.haOpen[1] + ha.haClose[1]) / 2, ha.haOpen[2], 9);
        }

        [Fact]
        public void KdjCarriesOnAfterAHalt()
        {
            // Thirty bars at one price, high and low included, then a rise.
            List<double> closes = Flat(30, 10);
            // Bars 30 to 49 rise by 0.2 each, from 10.2 to 14.0.
            for (int i = 1; i <= 20; i++) closes.Add(10 + i * 0.2);
            Basics.Stock s = Chart(closes);
            // The high-low range of the first thirty bars is zero, so any ratio over that range is
            // 0/0 there; the NaN check below covers it.
            for (int i = 0; i < 30; i++) s.dataHigh[i] = s.dataLow[i] = 10;
            KDJ kdj = new KDJ { nDays = 9, stock = s };
            kdj.CalculateALL();
            Assert.DoesNotContain(kdj.listK, double.IsNaN);
            Assert.Single(kdj.dataPOI);
            // The single mark falls in the rise, not in the flat stretch.
            Assert.True(kdj.dataPOI[0] > 30);
        }

        [Fact]
        public void ColourSavedByAnIndicatorIsReadBack()
        {
            MovingAverage ma = new MovingAverage { nDays = 13 };
            ma.pen1.Color = Color.FromArgb(12, 34, 56);
            MemoryStream ms = new MemoryStream();
            StreamWriter w = new StreamWriter(ms);
            ma.SavePara(w);
            // StreamWriter buffers, so it must be flushed before the stream is rewound for
            // reading.
            w.Flush();
            ms.Position = 0;

            MovingAverage back = new MovingAverage();
            back.ReadPara(new StreamReader(ms));
            Assert.Equal(13, back.nDays);
            // The colours are compared by ARGB value because Color equality also compares the name
            // and known-colour state.
            Assert.Equal(Color.FromArgb(12, 34, 56).ToArgb(), back.pen1.Color.ToArgb());
        }

        [Fact]
        public void DonchianChannelMarksBreakouts()
        {
            List<double> closes = Flat(30, 10);
            // Bar 30 opens at 10 and closes at 11, so its high is 11.1 and its low is 9.9.
            closes.Add(11);
            closes.AddRange(Flat(5, 11));
            Basics.Stock s = Chart(closes);
            DonchianChannel dc = new DonchianChannel { nDays = 20, stock = s };
            dc.CalculateALL();

            // Every high in the 20-bar window ending at bar 29 is 10.1.
            Assert.Equal(10.1, dc.listHigh[29], 9);
            // The window at bar 30 includes that bar's own high of 11.1 and its low of 9.9.
            Assert.Equal(11.1, dc.listHigh[30], 9);
            Assert.Equal(9.9, dc.listLow[30], 9);
            // Only the first bar above the old channel is marked; the later bars at 11 are not
            // marked again.
            Assert.Equal(new List<int> { 30 }, dc.dataPOI);
            // The indicator and the stock share one list object.
            Assert.Same(dc.dataPOI, s.dataPOI);
        }

        [Fact]
        public void CciMarksTurnsFromExtremes()
        {
            List<double> closes = new List<double>();
            // The closes alternate between 10 and 10.2 for thirty bars.
            for (int i = 0; i < 30; i++) closes.Add(10 + (i % 2) * 0.2);
            // Bars 30 to 34 fall from 9 to 7 in steps of 0.5.
            for (int i = 0; i < 5; i++) closes.Add(9 - i * 0.5);
            closes.AddRange(Flat(10, 7));
            CCI cci = new CCI { nDays = 10, stock = Chart(closes) };
            cci.CalculateALL();

            Assert.Equal(closes.Count, cci.listCCI.Count);
            Assert.True(cci.listCCI[34] < -100);
            Assert.Single(cci.dataPOI);
            int buy = cci.dataPOI[0];
            // The buy is the bar where CCI first climbs back above -100 from at or below it.
            Assert.True(buy > 34 && cci.listCCI[buy] > -100 && cci.listCCI[buy - 1] <= -100);
        }

        [Fact]
        public void SignalOnlyIndicatorsLookAtTheLastBar()
        {
            List<double> closes = Flat(60, 10);
            // Bars 60 to 69 ease from 10 down to 9.55.
            for (int i = 0; i < 10; i++) closes.Add(10 - i * 0.05);
            Basics.Stock s = Chart(closes);
            // A falling body, then a rising one that covers it.
            s.dataOpen[s.dataOpen.Count - 1] = closes[closes.Count - 2] - 0.1;
            s.dataClose[s.dataClose.Count - 1] = 10.0;
            s.dataHigh[s.dataHigh.Count - 1] = 10.1;
            KPatern k = new KPatern { stock = s };
            k.CalculateALL();
            Assert.Equal(new List<int> { closes.Count - 1 }, k.dataPOI);

            // The prices ease below a level high; a close well above the falling upper line breaks it.
            List<double> wave = new List<double>();
            // Seventy closes slope down 0.03 per bar, with a three-bar ripple of 0, 0.05 and 0.1
            // on top.
            for (int i = 0; i < 70; i++) wave.Add(12 - i * 0.03 + (i % 3) * 0.05);
            // The final close of 13 is above every earlier close.
            wave.Add(13);
            LineBreakOut lb = new LineBreakOut { stock = Chart(wave) };
            lb.CalculateALL();
            Assert.Equal(new List<int> { wave.Count - 1 }, lb.dataPOI);
        }

        [Fact]
        public void MovingAverageExpertsDoNotRepeatSignals()
        {
            List<double> closes = new List<double>();
            // A sine with a period of about 75 bars gives several moving-average crosses in 200
            // bars.
            for (int i = 0; i < 200; i++) closes.Add(10 + 2 * Math.Sin(i / 12.0));
            MA3 ma3 = new MA3 { stock = Chart(closes) };
            ma3.CalculateALL();
            int count = ma3.dataPOI.Count;
            Assert.True(count > 0);
            // A second run over the same data must not append the marks again.
            ma3.CalculateALL();
            Assert.Equal(count, ma3.dataPOI.Count);
        }

        [Fact]
        public void Zdzb2MarksEachBuyOnce()
        {
            // A falling wave whose swings widen, then narrow: the last oscillator trough rises
            // while the close keeps falling.
            List<double> closes = new List<double>();
            for (int i = 0; i < 300; i++)
                closes.Add(50 - 0.02 * i + 2 * Math.Sin(Math.PI * i / 300) * Math.Sin(2 * Math.PI * i / 40));
            ZDZB2 z = new ZDZB2 { stock = Chart(closes) };
            z.CalculateALL();
            Assert.Equal(new List<int> { 192 }, z.FindBuy());
            Assert.Equal(1, z.dataPOI.FindAll(p => p == 192).Count);
        }

        [Fact]
        public void PivotPointRecalculationKeepsTypicalPriceAligned()
        {
            List<double> closes = new List<double>();
            for (int i = 0; i < 40; i++) closes.Add(10 + Math.Sin(i / 3.0));
            Basics.Stock s = Chart(closes);
            PivotPoint pp = new PivotPoint { stock = s };
            pp.CalculateALL();
            // After a second run, the typical-price list must still hold one entry per bar.
            pp.CalculateALL();
            Assert.Equal(closes.Count, s.dataTypicalPriceHLC.Count);
            Assert.Equal(closes.Count, pp.listHigh.Count);
        }

        [Fact]
        public void DataInCommonPairsReturnsByDate()
        {
            Basics.Stock s1 = Chart(new double[] { 10, 11, 12, 13, 14, 15 });
            Basics.Stock s2 = Chart(new double[] { 20, 22, 20, 21 });
            // s2 starts two bars later than s1.
            s2.datalables.RemoveRange(0, 4);
            // s2's four bars now carry s1's labels 2 to 5, so s2 bar 0 shares its date with s1 bar
            // 2.
            s2.datalables.AddRange(s1.datalables.GetRange(2, 4));
            s1.Cal_Returns();
            s2.Cal_Returns();

            BinaryTree<IndexData> tree = new BinaryTree<IndexData>();
            for (int i = 0; i < s1.datalables.Count; i++)
                tree.Insert(new IndexData { Key = s1.datalables[i], Value = s1.dataReturns[i] });
            tree.BalanceTree();

            List<double> d1 = new List<double>(), d2 = new List<double>();
            Basics.Stock.GetDataInCommon(ref tree, s2, ref d1, ref d2);
            // All four of s2's dates are found in the tree, so four pairs come back.
            Assert.Equal(4, d1.Count);
            // Pair 1 is s2's second date, which is s1 bar 3: the log return of closes 13 over 12.
            Assert.Equal(Math.Log(13.0 / 12), d1[1], 9);
            // s2's own return at bar 1 is the log of 22 over 20.
            Assert.Equal(Math.Log(22.0 / 20), d2[1], 9);
        }

        [Fact]
        public void ReadDatFileLoadsSavedDays()
        {
            TestData.UseNewRoot();
            myStockLib.Stock stock = TestData.Stock(StockMarket.SH, "600000", "PF");
            // 2010-01-25 is a Monday; 10 weekdays run to 2010-02-05.
            List<KData> bars = TestData.Bars(new DateTime(2010, 1, 25), 10);
            StockData.Instance.SaveKData(stock, myStockLib.KType.Day, bars);

            Basics.Stock chart = new Basics.Stock();
            Assert.True(chart.ReadDatFile(stock, myStockLib.KType.Day));
            Assert.Equal(10, chart.dataClose.Count);
            Assert.Equal("20100125", chart.datalables[0]);
            // The close is compared to five decimal places.
            Assert.Equal(bars[9].Close, chart.dataClose[9], 5);
            Assert.Equal("600000", chart.ID);
        }
    }
}
