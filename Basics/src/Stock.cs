/*
 * Holds one instrument's bar history as parallel lists of open, high, low, close, volume and date
 * labels. The lists are filled from CSV or HTML files, from the KFileLoader and XdrFileLoader
 * types, or from in-memory series on a stock object, and each loader first clears state with
 * Initial and ends with CheckExpiry. Derived series, error detection, pattern recognition and
 * trade signals are computed from those lists on request. Simulate replays a signal list against
 * next-bar opens and returns trading statistics. DrawData paints the visible bars into a cached
 * bitmap and repaints only when view settings change; static fields hold display settings that
 * SavePara and ReadPara persist.
 */
using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Collections.Generic;
using System.Windows.Forms;


using System.Text;
using System.Runtime.CompilerServices;

namespace Basics
{
    /// <summary>
    /// Most code here assumes that index i of dataOpen, dataHigh, dataLow, dataClose, dataVolume
    /// and datalables refers to the same bar. AddOneDay, DelLastDay and Initial change all six
    /// together.
    /// </summary>
    public class Stock
    {
        public bool IsParaChanged = false;
        /// <summary>
        /// dataBp and dataPredict are not cleared by Initial, unlike the other series lists, so
        /// their contents survive a reload.
        /// </summary>
        public List<double> dataBp = new List<double>();
        public List<double> dataPredict = new List<double>();
        /// <summary>
        /// Cutoff that CheckExpiry compares with the day of the newest loaded bar.
        /// </summary>
        public DateTime expir = new DateTime(2011, 12, 31);
        /// <summary>
        /// Signal list of bar indexes. A positive entry k is a buy on bar k and a negative entry -k
        /// is a sell on bar k; an entry of 0 falls into the sell branch. Simulate fills signals at
        /// the open of bar k+1, and DrawData marks positive entries above the high and the others
        /// below the low.
        /// </summary>
        public List<int> dataPOI = new List<int>();
        public string ID = "";
        public string Name = "";
        public List<double> dataOpen = new List<double>();
        public List<double> dataHigh = new List<double>();
        public List<double> dataLow = new List<double>();
        public List<double> dataClose = new List<double>();
        public List<double> dataVolume = new List<double>();
        /// <summary>
        /// Read as yyyyMMdd text by CheckExpiry and DrawData, which take the year from characters
        /// 0-3, the month from 4-5 and the day from 6-7. The date-range Simulate parses each whole
        /// label as an integer.
        /// </summary>
        public List<string> datalables = new List<string>();
        public List<double> dataMedianPriceHL = new List<double>();
        public List<double> dataTypicalPriceHLC = new List<double>();
        public List<double> dataReturns = new List<double>();
        /// <summary>
        /// Replaced as a whole by the list each DetectError variant returns.
        /// </summary>
        public List<int> dataGrossError = new List<int>();
        public List<double> dataRiseDown = new List<double>();
        public List<double> dataPriceBrand = new List<double>();
        /// <summary>
        /// NormalizeFunc and DistanceFunc are handed unchanged to Recognizer.Recognize.
        /// </summary>
        public int NormalizeFunc = 1; public int DistanceFunc = 1; public int windowsize = 12;
        /// <summary>
        /// ErrorDetectwindowsize and LineNum feed DetectError; PatternRecognizewindowsize and
        /// RecognizeChecksize feed Recognize.
        /// </summary>
        public int ErrorDetectwindowsize = 10; public int PatternRecognizewindowsize = 10; public int RecognizeChecksize = 10; public int LineNum = 1;
        /// <summary>
        /// Stays -1 until Recognize runs on non-empty data; Initial resets it to -1.
        /// </summary>
        public int PatternIdx = -1;
        /// <summary>
        /// Copied from the recognizer by Recognize; Initial does not reset it.
        /// </summary>
        public double Simularity = -1;
        /// <summary>
        /// Off-screen buffer that DrawData paints into and then copies to the target Graphics. It
        /// must be assigned before DrawData is called, and drawing outside its bounds is clipped.
        /// </summary>
        public Bitmap bufferBmp0;
        public bool IsDrawData = true;
        public bool IsDrawMean = true;
        public bool IsDrawKPercent = true; public bool IsDrawMedian = true;
        public bool IsDrawBpData = true;
        public bool IsDrawRecognize = true;
        public bool IsDrawError = true; public bool IsDrawPriceBrand = true;
        /// <summary>
        /// Instance field, yet SavePara and ReadPara store it together with the static settings.
        /// </summary>
        public bool IsDrawMouseValue = false;

        /// <summary>
        /// Joins red, green and blue in that order with a separator literal between them. Alpha is
        /// dropped, so a color read back through String2Color is fully opaque.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Color2String(Color c)
        {
            return c.R.ToString() + @"卸余," + c.G.ToString() + @"卸余," + c.B.ToString();
        }

        /// <summary>
        /// Splits on commas and parses the first three parts as red, green and blue. Fewer than
        /// three parts throws IndexOutOfRangeException, and a non-integer part throws
        /// FormatException. A component outside 0-255 makes Color.FromArgb throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color String2Color(string s)
        {
            string[] values = s.Split(new char[] { ',' });

            Color converted = Color.FromArgb(int.Parse(values[0]), int.Parse(values[1]), int.Parse(values[2]));

            return converted;
        }

        /// <summary>
        /// Appends (high+low)/2 for each bar without clearing first, so a second call doubles the
        /// list until Initial clears it. The loop runs over dataClose.Count, so dataHigh and
        /// dataLow must be at least that long. Example: high 12 and low 10 give 11.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cal_MedianHL()
        {
            for (int i = 0; i < dataClose.Count; i++)
            {
                double val = (dataHigh[i] + dataLow[i]) / 2.0;
                dataMedianPriceHL.Add(val);
            }
        }

        /// <summary>
        /// Appends (high+low+close)/3 for each bar without clearing first. Example: high 12, low 9
        /// and close 12 give 11.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cal_TypicalHLC()
        {
            for (int i = 0; i < dataClose.Count; i++)
            {
                double val = (dataHigh[i] + dataLow[i] + dataClose[i]) / 3.0;
                dataTypicalPriceHLC.Add(val);
            }
        }

        /// <summary>
        /// Appends one log return per bar: 0 for the first bar, then ln(close[i]/close[i-1]).
        /// Closes 10 then 11 give 0 and about 0.0953. Like the other Cal_ methods it appends
        /// without clearing. A zero or negative close yields an infinite or NaN entry, because
        /// Math.Log does not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cal_Returns()
        {
            if (dataClose.Count == 0)
                return;

            // The leading 0 keeps dataReturns[i] aligned with dataClose[i] and datalables[i].
            // GetDataInCommon relies on that alignment when it pairs returns with labels.
            dataReturns.Add(0);
            for (int i = 1; i < dataClose.Count; i++)
            {
                double tt = Math.Log(dataClose[i] / dataClose[i - 1]);
                dataReturns.Add(tt);
            }
        }

        /// <summary>
        /// Static settings shared by every Stock instance and persisted by SavePara and ReadPara.
        /// The colors supply DrawData's pens and brushes: color1 background, color2 text, color3
        /// axes and grid, color4/color5 OHLC bars, color6/color7 candle fills, color8/color9 candle
        /// outlines, close line and date labels.
        /// </summary>
        public static bool IsAutoLine = false;
        public static bool IsAutoStartYJ = true;
        public static bool IsKeepUpdated = true; 
        public static double StatKpercent = 5; 
        /// <summary>
        /// ReadFile sets this to 2 after an HTML read and to 3 after a CSV read.
        /// </summary>
        public static int FileFilter = 1; 
        /// <summary>
        /// Folder of the last file ReadFile handled.
        /// </summary>
        public static string LastFilePath = ""; 
        public static Color color1 = Color.Black; public static Color color2 = Color.White;
        public static Color color3 = Color.LightSlateGray; public static Color color4 = Color.Lime;
        public static Color color5 = Color.Lime; 
        public static Color color6 = Color.Black; public static Color color7 = Color.White; 
        public static Color color8 = Color.Lime; 
        public static Color color9 = Color.Lime; 
        public static Color color10 = Color.FromArgb(192, 255, 255);
        public static double MapPanAcceleration = 3.0;
        public static bool IsDrawGrid = false; 
        /// <summary>
        /// DrawData draws OHLC bars for 2 and candlesticks for other nonzero values. It draws a
        /// close line for 0, or when bars are too narrow.
        /// </summary>
        public static int Kstyle = 1; 
        public static bool IsDrawPOI = true;
        /// <summary>
        /// DrawData only compares this with its snapshot to decide on a repaint.
        /// </summary>
        public static int Coordination = 0;

        /// <summary>
        /// Writes 22 lines, one value each, in a fixed order that ReadPara reads back line for
        /// line. Adding, removing or reordering a setting here must be mirrored there. Numbers and
        /// booleans go through ToString, so the file follows the current culture's number format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SavePara(StreamWriter fs)
        {
            fs.WriteLine(Color2String(color1));
            fs.WriteLine(Color2String(color2));
            fs.WriteLine(Color2String(color3));
            fs.WriteLine(Color2String(color4));
            fs.WriteLine(Color2String(color5));
            fs.WriteLine(Color2String(color6));
            fs.WriteLine(Color2String(color7));
            fs.WriteLine(Color2String(color8));
            fs.WriteLine(Color2String(color9));
            fs.WriteLine(Color2String(color10));
            fs.WriteLine(MapPanAcceleration.ToString());
            fs.WriteLine(Kstyle.ToString());
            fs.WriteLine(Coordination.ToString());
            fs.WriteLine(IsDrawMouseValue.ToString());
            fs.WriteLine(IsDrawGrid.ToString());
            fs.WriteLine(LastFilePath);
            fs.WriteLine(FileFilter.ToString());
            fs.WriteLine(StatKpercent.ToString());
            fs.WriteLine(IsKeepUpdated.ToString());
            fs.WriteLine(IsDrawPOI.ToString());
            fs.WriteLine(IsAutoStartYJ.ToString());
            fs.WriteLine(IsAutoLine.ToString());
        }

        /// <summary>
        /// Assigns each setting as soon as its line is parsed. A short or malformed file therefore
        /// throws part way through, leaving earlier settings updated and later ones unchanged.
        /// ReadLine returns null at end of stream, and the parse calls reject null with an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadPara(StreamReader fs)
        {
            color1 = String2Color(fs.ReadLine());
            color2 = String2Color(fs.ReadLine());
            color3 = String2Color(fs.ReadLine());
            color4 = String2Color(fs.ReadLine());
            color5 = String2Color(fs.ReadLine());
            color6 = String2Color(fs.ReadLine());
            color7 = String2Color(fs.ReadLine());
            color8 = String2Color(fs.ReadLine());
            color9 = String2Color(fs.ReadLine());
            color10 = String2Color(fs.ReadLine());
            MapPanAcceleration = double.Parse(fs.ReadLine());
            Kstyle = int.Parse(fs.ReadLine());
            Coordination = int.Parse(fs.ReadLine());
            IsDrawMouseValue = bool.Parse(fs.ReadLine());
            IsDrawGrid = bool.Parse(fs.ReadLine());
            LastFilePath = fs.ReadLine();
            FileFilter = int.Parse(fs.ReadLine());
            StatKpercent = double.Parse(fs.ReadLine());
            IsKeepUpdated = bool.Parse(fs.ReadLine());
            IsDrawPOI = bool.Parse(fs.ReadLine());
            IsAutoStartYJ = bool.Parse(fs.ReadLine());
            IsAutoLine = bool.Parse(fs.ReadLine());
        }

        /// <summary>
        /// Removes the newest bar from the six raw lists. Derived series, dataPOI and
        /// dataGrossError are left as they are, so they can end up one entry longer. On empty lists
        /// RemoveAt(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelLastDay()
        {
            dataOpen.RemoveAt(dataOpen.Count - 1);
            dataHigh.RemoveAt(dataHigh.Count - 1);
            dataLow.RemoveAt(dataLow.Count - 1);
            dataClose.RemoveAt(dataClose.Count - 1);
            datalables.RemoveAt(datalables.Count - 1);
            dataVolume.RemoveAt(dataVolume.Count - 1);
        }

        /// <summary>
        /// Parameters come in the order open, close, high, low, volume, date, while the values are
        /// stored in the open, high, low and close lists. Callers must pass close second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOneDay(double o, double c, double h, double l, double v, string date)
        {
            dataOpen.Add(o); dataHigh.Add(h); dataLow.Add(l); dataClose.Add(c); datalables.Add(date); dataVolume.Add(v);
        }

        /// <summary>
        /// Returns 1 when the price-brand series is enabled and non-empty, otherwise 0; no other
        /// series is counted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetIndexCount()
        {
            int indexAmount = 0;
            if (IsDrawPriceBrand && dataPriceBrand.Count > 0)
                indexAmount += 1;
            return indexAmount;
        }

        /// <summary>
        /// Resets the instance before each load by clearing ID, Name, PatternIdx and every bar and
        /// derived list. dataBp, dataPredict, Simularity, the drawing flags and DrawData's snapshot
        /// fields are left unchanged. After a reload with the same range and map size, DrawData
        /// therefore reuses the old bitmap unless ForceRedrawOnce is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initial()
        {
            PatternIdx = -1;
            ID = ""; Name = "";
            dataOpen.Clear();
            dataHigh.Clear();
            dataLow.Clear();
            dataClose.Clear();
            datalables.Clear();
            dataVolume.Clear();
            dataMedianPriceHL.Clear();
            dataTypicalPriceHLC.Clear();
            dataReturns.Clear();
            dataGrossError.Clear();
            dataRiseDown.Clear();
            dataPriceBrand.Clear();
            dataPOI.Clear();
        }


        /// <summary>
        /// Runs the indicator's own signal search, then points dataPOI at the indicator's list
        /// itself. Both objects then share one list, so changes made through either are visible to
        /// both, including removals by the date-range Simulate when it is given this list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FindPOI(IndicatorObject indicator)
        {
            indicator.FindPOI();
            dataPOI = indicator.dataPOI;
        }

        /// <summary>
        /// Starts with 300000 cash and replays the signals at the next bar's open, going all in on
        /// a buy and all out on a sell. A buy taken while currentMoney is 0 adds a fresh 300000 to
        /// both the capital total (lastMoney) and the share count; a buy after a sale reinvests the
        /// proceeds. Example: a buy filled at 10 gives 30000 shares, and a sell filled at 12 gives
        /// 360000, a round-trip result of 60000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StragetyPerformance Simulate(List<int> dataPOI)
        {
            double InitialCash = 300000;
            StragetyPerformance performance = new StragetyPerformance();

            List<double> MinusPercent = new List<double>();
            List<double> PnLPercent = new List<double>();

            // lastStockPrice holds the share count, and currentMoney is the cash after the last
            // sale (0 while invested). currentMaxValue is the position value at the last buy fill,
            // and lastPnL uses -999 to mean no sale has happened yet.
            int lastsignal = 0;
            double lastPnL = -999;
            double lastMoney = 0;
            double currentMoney = 0;
            double currentMaxValue = 0;
            double lastStockPrice = 0;
            performance.TradeTimes = 0;

            // With an empty signal list every statistic keeps its StragetyPerformance default,
            // TradeTimes stays 0 and TradeFreq becomes 1.
            if (dataPOI.Count > 0)
            {
                List<double> StockPrice = dataClose;
                for (int i = 0; i < dataPOI.Count; i++)
                {
                    // Positive entries are buys; zero and negative entries go to the sell branch.
                    if (dataPOI[i] > 0) 
                    {
                        if (currentMoney == 0)
                        {
                            lastMoney += InitialCash;
                            // Fills at the open of the bar after the signal. A signal on the last
                            // bar has no next bar, so no fill happens, but the signal is still
                            // counted below.
                            int bt = Math.Abs(dataPOI[i]) + 1;
                            if (bt < dataOpen.Count)
                            {
                                // Because of +=, a second buy while currentMoney is still 0 adds
                                // another 300000 worth of shares to those held. currentMaxValue is
                                // then the whole position valued at this open.
                                lastStockPrice += InitialCash / dataOpen[bt];
                                currentMaxValue = lastStockPrice * dataOpen[bt];
                            }
                        }
                        else
                        {
                            int bt = Math.Abs(dataPOI[i]) + 1;
                            if (bt < dataOpen.Count)
                            {
                                // Reinvests all sale proceeds. Setting currentMoney to 0 marks the
                                // cash as invested, so the end-of-run valuation uses the share
                                // count instead.
                                lastStockPrice = currentMoney / dataOpen[bt];
                                currentMoney = 0;
                                currentMaxValue = lastStockPrice * dataOpen[bt];
                            }
                        }
                        lastsignal = dataPOI[i];
                        performance.TradeTimes++;
                    }
                    else  
                    {
                        // A sell with no shares held is ignored and not counted.
                        if (lastStockPrice != 0)
                        {
                            int bt = Math.Abs(dataPOI[i]) + 1;
                            if (bt < dataOpen.Count)
                            {
                                // Sale proceeds at the next open. pnl is the money gained or lost
                                // against the value at the last buy fill, so MinusPercent holds
                                // amounts, not percentages. In the running example, 360000 -
                                // 300000 gives 60000.
                                currentMoney = lastStockPrice * dataOpen[bt];
                                double pnl = currentMoney - currentMaxValue;
                                MinusPercent.Add(pnl);

                                lastStockPrice = 0;
                                lastsignal = dataPOI[i];
                                performance.TradeTimes++;
                                // The first sale records currentMoney/lastMoney - 1; for example
                                // 360000/300000 - 1 gives 0.2, and lastPnL becomes 1.2. Each later
                                // sale records the relative change of that ratio: a later sale at
                                // 330000 gives (1.1 - 1.2)/1.2, about -0.0833.
                                if (lastPnL == -999)
                                {
                                    double daily_pnl = currentMoney / lastMoney - 1;
                                    PnLPercent.Add(daily_pnl);
                                    lastPnL = currentMoney / lastMoney;
                                }
                                else
                                {
                                    double daily_pnl = (currentMoney / lastMoney - lastPnL) / lastPnL;
                                    PnLPercent.Add(daily_pnl);
                                    lastPnL = currentMoney / lastMoney;
                                }
                            }
                        }
                    }
                }

                // Still invested at the end: the shares are valued at the last close. If nothing
                // was ever bought, this stays 0.
                if (currentMoney == 0)
                    currentMoney = lastStockPrice * StockPrice[StockPrice.Count - 1];
                double total = 0;
                double totalwin = 0;
                double tradeNum = 0;
                // Splits round trips into those with a positive result, counted in tradeNum and
                // summed in total, and the rest, whose absolute amounts sum into totalwin. A
                // result of exactly 0 lands on the losing side. Example results 60000, -30000 and
                // 0 give tradeNum 1, total 60000 and totalwin 30000.
                for (int i = 0; i < MinusPercent.Count; i++)
                {
                    if (MinusPercent[i] > 0)
                    {
                        tradeNum++;
                        total += MinusPercent[i];
                    }
                    else
                    {
                        totalwin += Math.Abs(MinusPercent[i]);
                    }
                }

                double largeLossTimes = MinusPercent.Count - tradeNum;

                // Gross gain divided by gross loss; it stays 0 when there are no losses. The
                // example gives 60000/30000 = 2.
                double PF = 0;
                if (totalwin != 0)
                    PF = total / totalwin;

                // Share of round trips with a positive result; the example gives 1/3.
                double WinRate = 0;
                if (MinusPercent.Count != 0)
                    WinRate = tradeNum / MinusPercent.Count;

                // Average gain per winning trade and average loss per non-winning trade. Their
                // ratio stays 0 if either side is empty. The example gives 60000/1 and 30000/2 =
                // 15000, a ratio of 4.
                double Ave_pf = 0;
                double Ave_lost = 0;
                if (tradeNum != 0)
                    Ave_pf = total / tradeNum;
                if (largeLossTimes != 0)
                    Ave_lost = totalwin / largeLossTimes;


                double AveWin2AveLoss = 0;
                if (Ave_lost != 0)
                    AveWin2AveLoss = Ave_pf / Ave_lost;


                double Ave = 0;
                if (MinusPercent.Count != 0)
                    Ave = (total - totalwin) / MinusPercent.Count;

                // Final value as a percentage of the capital put in, so 110 means ten percent
                // above it. Ending at 330000 on 300000 gives 110.
                double netPnL = currentMoney / lastMoney * 100;
                // Tool.CalE of the per-sale returns divided by the square root of Tool.CalD of
                // them, then clamped to the range -3 to 3.
                double Sharp = 0;
                if (PnLPercent.Count != 0)
                    Sharp = Tool.CalE(PnLPercent) / Math.Sqrt(Tool.CalD(PnLPercent));

                Sharp = Math.Min(3, Sharp);
                Sharp = Math.Max(-3, Sharp);

                performance.AveWin2AveLoss = AveWin2AveLoss;
                performance.PnL = netPnL;
                performance.PF = PF;
                performance.winrate = WinRate;
                performance.Sharp = Sharp;
                performance.lastsignal = lastsignal;
            }

            // Trades per bar over the whole series, counting buy signals and executed sells. With
            // no trades it is set to 1, not 0.
            if (performance.TradeTimes != 0)
                performance.TradeFreq = (double)performance.TradeTimes / (double)dataClose.Count;
            else
                performance.TradeFreq = 1;
            return performance;
        }


        /// <summary>
        /// Runs the same replay as the other overload, restricted to bars whose labels lie in
        /// BeginDate..EndDate compared as integers. An empty or non-overlapping range returns a
        /// default StragetyPerformance. Signals outside the bar window are removed from the
        /// caller's dataPOI list in place. This overload also reports buy-and-hold return and the
        /// longest run of non-positive trades.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StragetyPerformance Simulate(int BeginDate, int EndDate, List<int> dataPOI)
        {
            StragetyPerformance performance = new StragetyPerformance();

            // Labels must be all-digit strings, because any other label makes int.Parse throw here
            // or in the scans below.
            if (BeginDate >= EndDate || int.Parse(datalables[datalables.Count - 1]) <= BeginDate || int.Parse(datalables[0]) >= EndDate)
                return performance;

            // datebegin becomes the first bar whose label is at or after BeginDate, and dateend
            // the last bar at or before EndDate; labels are assumed ascending. Example: labels
            // 100, 200, 300, 400, 500 with BeginDate 150 and EndDate 420 give 1 and 3.
            int datebegin = 0;
            int dateend = dataClose.Count - 1;
            if (int.Parse(datalables[0]) >= BeginDate)
                datebegin = 0;
            else
            {
                for (int i = 0; i < datalables.Count; i++)
                {
                    if (int.Parse(datalables[i]) >= BeginDate)
                    {
                        datebegin = i;
                        break;
                    }
                }
            }

            if (int.Parse(datalables[datalables.Count - 1]) <= EndDate)
                dateend = datalables.Count - 1;
            else
            {
                for (int i = datalables.Count - 1; i >= 0; i--)
                {
                    if (int.Parse(datalables[i]) <= EndDate)
                    {
                        dateend = i;
                        break;
                    }
                }
            }


            // Walks backwards so that RemoveAt does not shift entries not yet checked. The list is
            // the caller's, so the caller loses these entries.
            for (int i = dataPOI.Count - 1; i >= 0; i--)
            {
                if (Math.Abs(dataPOI[i]) > dateend || Math.Abs(dataPOI[i]) < datebegin)
                    dataPOI.RemoveAt(i);
            }

            double InitialCash = 300000;

            List<double> MinusPercent = new List<double>();
            List<double> PnLPercent = new List<double>();

            int lastsignal = 0;
            double lastPnL = -999;
            double ttInitialCash = 0;
            double currentMoney = 0;
            double currentMaxValue = 0;
            double lastStockPrice = 0;
            performance.TradeTimes = 0;

            if (dataPOI.Count > 0)
            {
                List<double> StockPrice = dataClose;
                // Buy-and-hold percentage over the window: closes of 10 at datebegin and 12 at
                // dateend give 20.
                performance.BuyHoldPnL = StockPrice[dateend] / StockPrice[datebegin] * 100 - 100;

                for (int i = 0; i < dataPOI.Count; i++)
                {
                    if (dataPOI[i] > 0)
                    {
                        if (currentMoney == 0)
                        {
                            int bt = Math.Abs(dataPOI[i]) + 1;
                            if (bt < dataOpen.Count)
                            {
                                // Capital is added only inside the fill check here, so a buy whose
                                // next bar does not exist adds no capital.
                                ttInitialCash += InitialCash;
                                lastStockPrice += InitialCash / dataOpen[bt];
                                currentMaxValue = lastStockPrice * dataOpen[bt];
                            }
                        }
                        else
                        {
                            int bt = Math.Abs(dataPOI[i]) + 1;
                            if (bt < dataOpen.Count)
                            {
                                lastStockPrice = currentMoney / dataOpen[bt];
                                currentMoney = 0;
                                currentMaxValue = lastStockPrice * dataOpen[bt];
                            }
                        }
                        lastsignal = dataPOI[i];
                        performance.TradeTimes++;
                    }
                    else 
                    {
                        if (lastStockPrice != 0)
                        {
                            int bt = Math.Abs(dataPOI[i]) + 1;
                            if (bt < dataOpen.Count)
                            {
                                currentMoney = lastStockPrice * dataOpen[bt];
                                double pnl = currentMoney - currentMaxValue;
                                MinusPercent.Add(pnl);

                                lastStockPrice = 0;
                                lastsignal = dataPOI[i];
                                performance.TradeTimes++;
                                if (lastPnL == -999)
                                {
                                    double daily_pnl = currentMoney / ttInitialCash - 1;
                                    PnLPercent.Add(daily_pnl);
                                    lastPnL = currentMoney / ttInitialCash;
                                }
                                else
                                {
                                    double daily_pnl = (currentMoney / ttInitialCash - lastPnL) / lastPnL;
                                    PnLPercent.Add(daily_pnl);
                                    lastPnL = currentMoney / ttInitialCash;
                                }
                            }
                        }
                    }
                }

                // An open position is valued at the close of the window's last bar.
                if (currentMoney == 0)
                    currentMoney = lastStockPrice * StockPrice[dateend];
                double total = 0;
                double totalwin = 0;
                double tradeNum = 0;
                // Counts the current run of non-positive results, and Max_Consecutive keeps the
                // longest run. Results +, -, 0, -, + give 3.
                int consecutive = 0;
                for (int i = 0; i < MinusPercent.Count; i++)
                {
                    if (MinusPercent[i] > 0)
                    {
                        tradeNum++;
                        total += MinusPercent[i];
                        consecutive = 0;
                    }
                    else
                    {
                        totalwin += Math.Abs(MinusPercent[i]);
                        consecutive++;
                        performance.Max_Consecutive = Math.Max(consecutive, performance.Max_Consecutive);
                    }
                }

                double largeLossTimes = MinusPercent.Count - tradeNum; 

                double PF = 0; 
                if (totalwin != 0)
                    PF = total / totalwin;

                double WinRate = 0; 
                if (MinusPercent.Count != 0)
                    WinRate = tradeNum / MinusPercent.Count;

                double Ave_pf = 0;
                double Ave_lost = 0;
                if (tradeNum != 0)
                    Ave_pf = total / tradeNum;
                if (largeLossTimes != 0)
                    Ave_lost = totalwin / largeLossTimes;


                double AveWin2AveLoss = 0;
                if (Ave_lost != 0)
                    AveWin2AveLoss = Ave_pf / Ave_lost;


                double Ave = 0;
                if (MinusPercent.Count != 0)
                    Ave = (total - totalwin) / MinusPercent.Count;

                double netPnL = currentMoney / ttInitialCash * 100;
                double Sharp = 0;
                if (PnLPercent.Count != 0)
                    Sharp = Tool.CalE(PnLPercent) / Math.Sqrt(Tool.CalD(PnLPercent));

                Sharp = Math.Min(3, Sharp);
                Sharp = Math.Max(-3, Sharp);

                performance.AveWin2AveLoss = AveWin2AveLoss;
                performance.PnL = netPnL;
                performance.PF = PF;
                performance.winrate = WinRate;
                performance.Sharp = Sharp;
                performance.lastsignal = lastsignal;
            }

            // Trades per bar within the window of dateend - datebegin + 1 bars; 1 when no trade
            // happened.
            if (performance.TradeTimes != 0)
                performance.TradeFreq = (double)performance.TradeTimes / (dateend - datebegin + 1);
            else
                performance.TradeFreq = 1;
            return performance;
        }

        //algo1
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetectError()
        {
            // Builds a windowed detector from ErrorDetectwindowsize and passes it the closes and
            // LineNum. With no closes the previous result is kept.
            if (dataClose.Count != 0)
            {
                ErrorDetecter test = new ErrorDetecter(ErrorDetectwindowsize);
                // Clear empties the old list object before the field is pointed at the new one, so
                // any other holder of the old reference sees it emptied.
                dataGrossError.Clear();
                dataGrossError = test.Detect(dataClose, LineNum);
            }
        }

        //algo2
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetectError2()
        {
            // Same flow as DetectError, but with the detector's default constructor and its
            // single-argument Detect.
            if (dataClose.Count != 0)
            {
                ErrorDetecter test = new ErrorDetecter();
                dataGrossError.Clear();
                dataGrossError = test.Detect(dataClose);
            }
        }

        //algo3
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetectError3()
        {
            // Same flow, using Detect3 on the closes.
            if (dataClose.Count != 0)
            {
                ErrorDetecter test = new ErrorDetecter();
                dataGrossError.Clear();
                dataGrossError = test.Detect3(dataClose);
            }
        }

        //algo4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetectError4()
        {
            // Same flow, using Detect4 on the closes.
            if (dataClose.Count != 0)
            {
                ErrorDetecter test = new ErrorDetecter();
                dataGrossError.Clear();
                dataGrossError = test.Detect4(dataClose);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Recognize()
        {
            // Runs only on non-empty closes; otherwise PatternIdx and Simularity keep their
            // values. It passes the whole close series with NormalizeFunc, DistanceFunc and
            // RecognizeChecksize, then copies the recognizer's Simular.
            if (dataClose.Count != 0)
            {
                Recognizer rg = new Recognizer(PatternRecognizewindowsize);
                PatternIdx = rg.Recognize(dataClose, NormalizeFunc, DistanceFunc, RecognizeChecksize);
                Simularity = rg.Simular;
            }
        }

        /// <summary>
        /// Returns 0 for any text that double.Parse rejects, including null. A malformed HTML cell
        /// therefore becomes a 0 value instead of aborting the read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double SafeParseDouble(string a)
        {
            try { return double.Parse(a); } catch { return 0; }
        }

        /// <summary>
        /// Chooses a parser by the upper-cased extension. One literal leads to the HTML reader and
        /// FileFilter 2, the other to the CSV reader and FileFilter 3, and both record the folder
        /// in LastFilePath. Any other extension does nothing and leaves the current bars in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadFile(string fileName, string iD, string name)
        {
            string ext = Path.GetExtension(fileName);
            if (ext.ToUpper() == @"卸矜銚坵柭宖")
            {
                ReadHtmlFile(fileName);
                FileFilter = 2;
                LastFilePath = Path.GetDirectoryName(fileName);
            }
            else if (ext.ToUpper() == @"卸窦覛柭寲")
            {
                ReadCsvFile(fileName);
                FileFilter = 3;
                LastFilePath = Path.GetDirectoryName(fileName);
            }
        }

        /// <summary>
        /// Expects a header line, then comma-separated rows of date, open, high, low, close and
        /// volume, with the date split on '-' into year, month and day. Month and day are
        /// reformatted through numeric format literals and appended to the year to form the label.
        /// All lists are reversed after reading, so a file listed newest first ends up oldest
        /// first. Any parse or I/O error clears everything; a missing file leaves the lists empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReadCsvFile(string fileName)
        {
            Initial();
            try
            {
                if (File.Exists(fileName))
                {
                    StreamReader sr = new StreamReader(fileName, Encoding.Default);
                    String line = "";
                    // Discards the first line as a header.
                    line = sr.ReadLine();
                    
                    string[] varsplit = new string[0];
                    string[] datesplit = new string[0];

                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine();
                        varsplit = line.Split(new char[] { ',' });
                        datesplit = varsplit[0].Split(new char[] { '-' });
                        string curdate = datesplit[0]
                            + int.Parse(datesplit[1]).ToString(@"卸爚趩")
                            + int.Parse(datesplit[2]).ToString(@"卸拠勿");

                        datalables.Add(curdate);
                        dataOpen.Add(double.Parse(varsplit[1]));
                        dataHigh.Add(double.Parse(varsplit[2]));
                        dataLow.Add(double.Parse(varsplit[3]));
                        dataClose.Add(double.Parse(varsplit[4]));
                        dataVolume.Add(double.Parse(varsplit[5]));
                    }

                    sr.Close();

                    datalables.Reverse();
                    dataOpen.Reverse();
                    dataHigh.Reverse();
                    dataLow.Reverse();
                    dataClose.Reverse();
                    dataVolume.Reverse();
                }
            }
            catch (Exception)
            {
                Initial();
            }

            CheckExpiry();
        }

        /// <summary>
        /// Reads the whole file and slides over it one character at a time, testing the text at
        /// each position against six marker literals of 5 to 8 characters. On a match, it takes the
        /// text between the marker and the next closing literal after it, parses it and appends it
        /// to one of the six lists. Each list grows on its own, so lengths match only when the page
        /// has a complete set of markers per bar. Unparsable values become 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReadHtmlFile(string fileName)
        {
            Initial();
            try
            {
                if (File.Exists(fileName))
                {
                    StreamReader sr = new StreamReader(fileName, Encoding.Default);
                    String balabala = sr.ReadToEnd();

                    // Stopping 8 short of the end keeps Substring(i, 8), the longest test, inside
                    // the string. A marker in the final 8 characters is not seen.
                    for (int i = 0; i < balabala.Length - 8; i++)
                    {
                        if (balabala.Substring(i, 6) == @"卸怐儆巙ዥ帹")
                        {
                            // If the closing literal is absent, IndexOf returns -1 and the
                            // Substring length goes negative and throws. The catch below turns
                            // that into an empty result.
                            int dig = balabala.IndexOf(@"卸css=\ʀ (td width=", i);
                            string datetostore = balabala.Substring(i + 6, dig - i - 6);
                            datalables.Add(datetostore);
                        }
                        if (balabala.Substring(i, 6) == @"卸css=\ʀͲ红 width=")
                        {
                            int dig = balabala.IndexOf(@"卸重礇ʀ (td>", i);
                            string datetostore = balabala.Substring(i + 6, dig - i - 6);
                            dataOpen.Add(SafeParseDouble(datetostore));
                        }
                        if (balabala.Substring(i, 6) == @"卸css地讦")
                        {
                            int dig = balabala.IndexOf(@"卸重礇", i);
                            string datetostore = balabala.Substring(i + 6, dig - i - 6);
                            dataHigh.Add(SafeParseDouble(datetostore));
                        }
                        if (balabala.Substring(i, 5) == @"卸css=\Ͳ红 widt")
                        {
                            int dig = balabala.IndexOf(@"卸中礇ʀ (td w", i);
                            string datetostore = balabala.Substring(i + 5, dig - i - 5);
                            dataLow.Add(SafeParseDouble(datetostore));
                        }
                        if (balabala.Substring(i, 7) == @"卸css=\Ͳ红r wid")
                        {
                            int dig = balabala.IndexOf(@"卸是ʀ (tr>̬ (td=", i);
                            string datetostore = balabala.Substring(i + 7, dig - i - 7);
                            dataClose.Add(SafeParseDouble(datetostore));
                        }
                        if (balabala.Substring(i, 8) == @"卸css=\Ͳ红 bac")
                        {
                            int dig = balabala.IndexOf(@"卸礇ʀ (td>散彭 (d", i);
                            string datetostore = balabala.Substring(i + 8, dig - i - 8);
                            dataVolume.Add(SafeParseDouble(datetostore));
                        }
                    }

                    sr.Close();
                }
            }
            catch (Exception)
            {
                Initial();
            }

            CheckExpiry();
        }

        /// <summary>
        /// Reads year, month and day from the first eight characters of the newest label. If that
        /// day is later than expir, it shows a message box and calls Application.Exit. A short or
        /// invalid label throws from here, outside the loaders' try blocks, so the exception
        /// reaches the loader's caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckExpiry()
        {
            if (datalables.Count != 0)
            {
                int year = int.Parse(datalables[datalables.Count - 1].Substring(0, 4));
                int month = int.Parse(datalables[datalables.Count - 1].Substring(4, 2));
                int day = int.Parse(datalables[datalables.Count - 1].Substring(6, 2));
                DateTime thisDay = new DateTime(year, month, day);
                if (thisDay > expir)
                {
                    MessageBox.Show(@"卸寲渖搗搗絕渾寲乥049乨̨宲乬045嗰", @"卸寲錔闎讦");
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Delegates with a count of -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ReadDatFile(myStockLib.Stock stock, myStockLib.KType kType)
        {
            return ReadDatFile(stock, kType, -1);
        }

        /// <summary>
        /// Returns true after filling the lists. An empty load returns false with the lists already
        /// cleared, and any exception clears them and returns false; ID and Name are set only on
        /// success. Minute data is copied with volumes turned into per-bar differences. Other types
        /// load daily bars, may append a bar from the live quote, rescale earlier bars with the
        /// XdrData records, and are then converted to weekly or monthly bars when asked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ReadDatFile(myStockLib.Stock stock, myStockLib.KType kType, int count)
        {
            Initial();
            try
            {
                if (kType == myStockLib.KType.Min)
                {
                    myStockLib.Data.KFileLoader loader = new myStockLib.Data.KFileLoader();
                    List<myStockLib.KData> dataN = loader.Load(stock, kType, count);
                    if (dataN.Count == 0)
                        return false;

                    // The first bar keeps its volume as loaded, and each later bar stores the
                    // difference from the previous loaded volume, so 100, 250, 400 become 100,
                    // 150, 150.
                    dataOpen.Add(dataN[0].Open);
                    dataClose.Add(dataN[0].Close);
                    dataHigh.Add(dataN[0].High);
                    dataLow.Add(dataN[0].Low);
                    dataVolume.Add(dataN[0].Volume);

                    datalables.Add(dataN[0].GetDate());

                    for (int i = 1; i < dataN.Count; i++)
                    {
                        dataOpen.Add(dataN[i].Open);
                        dataClose.Add(dataN[i].Close);
                        dataHigh.Add(dataN[i].High);
                        dataLow.Add(dataN[i].Low);
                        dataVolume.Add(dataN[i].Volume - dataN[i - 1].Volume);

                        datalables.Add(dataN[i].GetDate());
                    }
                }
                else
                {
                    myStockLib.Data.KFileLoader loader = new myStockLib.Data.KFileLoader();
                    // Daily bars are loaded here even for week and month requests; conversion
                    // happens after the rescaling below.
                    List<myStockLib.KData> dataN = loader.Load(stock, myStockLib.KType.Day, count);
                    if (dataN.Count == 0)
                        return false;

                    // Appends a bar from the container's current quote when that quote has
                    // positive open, high and volume and its Time exceeds the last loaded bar's
                    // Time by more than 72000. The quote's New value becomes the close.
                    int index = myStockLib.StockContainer.Instance.IndexOfKey(stock.CodeKey);
                    if (index >= 0 && myStockLib.StockContainer.Instance.Values[index].Open > 0 && myStockLib.StockContainer.Instance.Values[index].High > 0 && myStockLib.StockContainer.Instance.Values[index].Volume > 0)
                    {

                        if (myStockLib.StockContainer.Instance.Values[index].Time - dataN[dataN.Count - 1].Time > 72000)
                        {
                            myStockLib.KData newdata = new myStockLib.KData();

                            newdata.Time = myStockLib.StockContainer.Instance.Values[index].Time;

                            newdata.Open = myStockLib.StockContainer.Instance.Values[index].Open;
                            newdata.Close = myStockLib.StockContainer.Instance.Values[index].New;
                            newdata.High = myStockLib.StockContainer.Instance.Values[index].High;
                            newdata.Low = myStockLib.StockContainer.Instance.Values[index].Low;
                            newdata.Volume = myStockLib.StockContainer.Instance.Values[index].Volume;
                            dataN.Add(newdata);
                        }
                    }

                    myStockLib.Data.XdrFileLoader xdrloader = new myStockLib.Data.XdrFileLoader();
                    List<myStockLib.XdrData> dataR = xdrloader.Load(stock);   
                    // Keeps only records later than the first loaded bar; walking backwards keeps
                    // RemoveAt from skipping entries.
                    for (int i = dataR.Count - 1; i >= 0; i--)
                    {
                        if (dataN[0].Time >= dataR[i].Time)
                            dataR.RemoveAt(i);
                    }

                    if (dataR.Count > 0)
                    {
                        // Stores, for each record, the index of the first bar at or after its
                        // time. If no bar qualifies, the entry stays 0.
                        int[] ttposArray = new int[dataR.Count];
                        for (int i = 0; i < dataR.Count; i++)
                        {
                            for (int j = 0; j < dataN.Count; j++)
                            {
                                if (dataN[j].Time >= dataR[i].Time)
                                {
                                    ttposArray[i] = j;
                                    break;
                                }
                            }
                        }

                        // Each record's factor comes from CalForwardK with that bar's open. The
                        // backward loop then makes each entry the product of its own factor and
                        // all later ones, so multArray[0] carries every record's effect.
                        float[] multArray = new float[dataR.Count];
                        for (int i = 0; i < dataR.Count; i++)
                        {
                            float mult = (float)myStockLib.XdrData.CalForwardK(dataR[i], dataN[ttposArray[i]].Open);
                            multArray[i] = mult;
                        }
                        for (int i = dataR.Count - 2; i >= 0; i--)
                        {
                            multArray[i] = multArray[i] * multArray[i + 1];
                        }

                        // Bars from ttposArray[i-1] to ttposArray[i]-1 are divided by
                        // multArray[i], bars before ttposArray[0] by multArray[0], and volumes are
                        // multiplied by the same factor; bars from the last record on keep their
                        // loaded values. Example: records at bars 10 and 20 with factors 2 and 1.5
                        // give multArray 3 and 1.5. Bars 0-9 are then divided by 3, bars 10-19 by
                        // 1.5, and bars from 20 on are unchanged. The slices assume records in
                        // ascending time.
                        for (int i = dataR.Count - 1; i > 0; i--)
                        {
                            int beginpos = ttposArray[i] - 1;
                            int endpos = ttposArray[i - 1];
                            for (int j = endpos; j <= beginpos; j++)
                            {
                                dataN[j].Open /= multArray[i];
                                dataN[j].Close /= multArray[i];
                                dataN[j].High /= multArray[i];
                                dataN[j].Low /= multArray[i];
                                dataN[j].Volume *= multArray[i];
                            }
                        }
                        for (int j = 0; j < ttposArray[0]; j++)
                        {
                            dataN[j].Open /= multArray[0];
                            dataN[j].Close /= multArray[0];
                            dataN[j].High /= multArray[0];
                            dataN[j].Low /= multArray[0];
                            dataN[j].Volume *= multArray[0];
                        }
                    }

                    // Weekly and monthly bars are built from the already rescaled daily bars.
                    if (kType == myStockLib.KType.Week)
                        dataN = myStockLib.Data.KFileSaver.Day2Week(dataN);
                    else if (kType == myStockLib.KType.Month)
                        dataN = myStockLib.Data.KFileSaver.Day2Month(dataN);

                    for (int i = 0; i < dataN.Count; i++)
                    {
                        datalables.Add(dataN[i].GetDate());
                        dataOpen.Add(dataN[i].Open);
                        dataClose.Add(dataN[i].Close);
                        dataHigh.Add(dataN[i].High);
                        dataLow.Add(dataN[i].Low);
                        dataVolume.Add(dataN[i].Volume);
                    }
                }

                ID = stock.Code;
                Name = stock.Name;
            }
            catch (Exception e)
            {
                Initial();
                return false;
            }
            CheckExpiry();
            return true;
        }

        /// <summary>
        /// Copies bars from the series the stock object already holds, with no rescaling and no
        /// live-quote bar. Minute bars get the same volume differencing as ReadDatFile and ignore
        /// count. Day, week and month copy the last count bars, so a count of 0 or less copies none
        /// and a count larger than the series copies all of it. Any other kType leaves the lists
        /// empty but still returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ReadDatMem(myStockLib.Stock stock, myStockLib.KType kType, int count)
        {
            Initial();
            try
            {
                if (kType == myStockLib.KType.Min)
                {
                    List<myStockLib.KData> dataN = stock.Minute;
                    if (dataN.Count == 0)
                        return false;

                    dataOpen.Add(dataN[0].Open);
                    dataClose.Add(dataN[0].Close);
                    dataHigh.Add(dataN[0].High);
                    dataLow.Add(dataN[0].Low);
                    dataVolume.Add(dataN[0].Volume);

                    datalables.Add(dataN[0].GetDate());

                    for (int i = 1; i < dataN.Count; i++)
                    {
                        dataOpen.Add(dataN[i].Open);
                        dataClose.Add(dataN[i].Close);
                        dataHigh.Add(dataN[i].High);
                        dataLow.Add(dataN[i].Low);
                        dataVolume.Add(dataN[i].Volume - dataN[i - 1].Volume);

                        datalables.Add(dataN[i].GetDate());
                    }
                }
                else if (kType == myStockLib.KType.Day)
                {
                    List<myStockLib.KData> dataN = stock.Daily;

                    // Example: 250 bars with count 100 start the copy at index 150.
                    int begin = Math.Max(0, dataN.Count - count);

                    for (int i = begin; i < dataN.Count; i++)
                    {
                        datalables.Add(dataN[i].GetDate());
                        dataOpen.Add(dataN[i].Open);
                        dataClose.Add(dataN[i].Close);
                        dataHigh.Add(dataN[i].High);
                        dataLow.Add(dataN[i].Low);
                        dataVolume.Add(dataN[i].Volume);
                    }
                }
                else if (kType == myStockLib.KType.Week)
                {
                    List<myStockLib.KData> dataN = stock.Weekly;
                    int begin = Math.Max(0, dataN.Count - count);

                    for (int i = begin; i < dataN.Count; i++)
                    {
                        datalables.Add(dataN[i].GetDate());
                        dataOpen.Add(dataN[i].Open);
                        dataClose.Add(dataN[i].Close);
                        dataHigh.Add(dataN[i].High);
                        dataLow.Add(dataN[i].Low);
                        dataVolume.Add(dataN[i].Volume);
                    }
                }
                else if (kType == myStockLib.KType.Month)
                {
                    List<myStockLib.KData> dataN = stock.Monthly;
                    int begin = Math.Max(0, dataN.Count - count);

                    for (int i = begin; i < dataN.Count; i++)
                    {
                        datalables.Add(dataN[i].GetDate());
                        dataOpen.Add(dataN[i].Open);
                        dataClose.Add(dataN[i].Close);
                        dataHigh.Add(dataN[i].High);
                        dataLow.Add(dataN[i].Low);
                        dataVolume.Add(dataN[i].Volume);
                    }
                }

                ID = stock.Code;
                Name = stock.Name;
            }
            catch (Exception e)
            {
                Initial();
                return false;
            }
            CheckExpiry();
            return true;
        }

        /// <summary>
        /// Settings used by the last full repaint. DrawData compares them with the current call to
        /// decide whether bufferBmp0 must be painted again.
        /// </summary>
        int lastStart = 0; int lastEnd = 0; int lastWidth = 0; int lastHeight = 0;
        int lastKstyle = 0, lastCoordination = 0;
        bool lastIsDrawPOI = false;

        /// <summary>
        /// Paints bars start..end into bufferBmp0, then copies the buffer to g at (0,0). It
        /// repaints only when POI display, Coordination, Kstyle, the bar range or the map size
        /// changed since the last repaint, or when ForceRedrawOnce is set; otherwise the stored
        /// image is shown again. Changes to colors, data or grid settings therefore appear only
        /// after a forced repaint. converter turns prices into pixel rows and supplies min, max and
        /// databand for the price axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawData(Convertor converter, Graphics g, int start, int end, Rectangle map, float nowx, bool ForceRedrawOnce, int xLabelHeight, int ylabelPixel, Font font, bool IsdrawReference, int ReferenceN, double ReferenceValue)
        {
            // start is raised to 0 and end lowered to the last bar. With no data, end becomes -1
            // and pullNum below is 0.
            start = Math.Max(start, 0);
            end = Math.Min(end, dataClose.Count - 1);

            if (end > dataClose.Count)
                return;

            bool NeedRedraw = false;
            if (lastIsDrawPOI != IsDrawPOI || lastCoordination != Coordination  || lastKstyle != Kstyle || start != lastStart || end != lastEnd || lastHeight != map.Height || lastWidth != map.Width)
            {
                NeedRedraw = true;
            }

            if (ForceRedrawOnce == true)
            {
                NeedRedraw = true;
            }

            if (NeedRedraw == true)
            {
                List<double> DataClose = new List<double>();
                List<double> DataOpen = new List<double>();
                List<double> DataHigh = new List<double>();
                List<double> DataLow = new List<double>();

                DataClose = dataClose;
                DataOpen = dataOpen;
                DataHigh = dataHigh;
                DataLow = dataLow;

                Graphics gg = Graphics.FromImage(bufferBmp0);
                gg.Clear(color1);

                int pullNum = end - start + 1;
                // With fewer than two bars, the method returns after clearing the buffer but
                // before showing it or updating the snapshot, so the next call repaints again.
                if (pullNum < 2)
                {
                    return;
                }

                int width = map.Width;
                int height = map.Height;

                Pen pen = new Pen(color3); pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                gg.DrawLine(pen, map.Left, map.Top, map.Left, map.Height);
                gg.DrawLine(pen, map.Left, map.Bottom - xLabelHeight, map.Left + map.Width, map.Bottom - xLabelHeight);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; 

                Brush brush = new System.Drawing.SolidBrush(color2);

                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Pen pen0 = new Pen(color4);
                Pen pen1 = new Pen(color5);
                Pen pen2 = new Pen(color8);
                Pen pen3 = new Pen(color9);

                Brush brush0 = new System.Drawing.SolidBrush(color6);
                Brush brush1 = new System.Drawing.SolidBrush(color7);
                Brush brush2 = new System.Drawing.SolidBrush(color8);
                Brush brush3 = new System.Drawing.SolidBrush(color9);

                // A zero data band draws a centered message, shows the buffer and returns without
                // updating the snapshot. Every later call then repaints until the band is nonzero.
                if (converter.databand == 0)
                {
                    font = new System.Drawing.Font(font.FontFamily, 20);

                    string text1 = @"卸程疢疣";
                    gg.DrawString(text1, font, brush, map.Left + map.Width / 2 - gg.MeasureString(text1, font).Width / 2, map.Top + map.Height / 2);

                    g.DrawImage(bufferBmp0, 0, 0);
                    return;
                }

                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                int preyear = 0;
                int predate = 0;
                int Top = map.Top;
                // Without the grid, vertical lines start 3 pixels above the date strip and appear
                // as short ticks.
                if (IsDrawGrid == false)
                    Top = map.Bottom - xLabelHeight - 3;

                if (datalables.Count != 0)
                { 
                    // Pixels per bar, computed with integer division, set label density. More than
                    // 15 draws a line and the day digits at every bar; more than 4 draws a line
                    // and the month number where the month changes. Example: 600 pixels over 60
                    // bars is 10 per bar, so only month changes are marked. Year changes are
                    // always marked, one label strip higher.
                    bool drawallday = false;
                    if (map.Width / (end - start) > 15)
                        drawallday = true;

                    bool drawpz = false;
                    if (map.Width / (end - start) > 4)
                        drawpz = true;

                    for (int i = 0; i < pullNum; i++)
                    {
                        // Year comes from characters 0-3 of the label and month from 4-5; a
                        // shorter label makes Substring throw.
                        string strdata = datalables[start + i];
                        int year = int.Parse(strdata.Substring(0, 4));
                        int date = int.Parse(strdata.Substring(4, 2));

                        if (drawallday)
                        {
                            float y01 = map.Bottom - xLabelHeight;
                            // The first bar sits at map.Left and the last at the right edge, with
                            // spacing width/(pullNum-1).
                            float x01 = map.Left + i * ((float)width / (float)(pullNum - 1));
                            gg.DrawLine(pen, x01, Top, x01, map.Bottom);
                            gg.DrawString(strdata.Substring(6, 2), font, brush, x01, y01 + 5);
                        }

                        // predate and preyear start at 0, so the first visible bar always gets a
                        // year mark, and a month mark when drawpz is set.
                        if (predate != date)
                        {
                            predate = date;
                            if (drawpz)
                            {
                                float y1 = map.Bottom - xLabelHeight;
                                float x1 = (float)(map.Left + i * ((float)width / (float)(pullNum - 1)));
                                gg.DrawLine(pen, x1, Top, x1, map.Bottom);
                                gg.DrawString(date.ToString().PadLeft(2), font, brush2, x1 - gg.MeasureString(@"卸溯疣", font).Width, y1 + 5);
                            }
                        }

                        if (preyear != year)
                        {
                            float y1 = map.Bottom - 2 * xLabelHeight;
                            float x1 = (float)(map.Left + i * ((float)width / (float)(pullNum - 1)));
                            gg.DrawLine(pen, x1, Top, x1, map.Bottom);
                            // The first year label is left-aligned at its line; later ones are
                            // centered on it using the width of a sample string.
                            if (preyear == 0)
                            {
                                gg.DrawString(year.ToString(), font, brush2, x1, y1 + 5);
                            }
                            else
                            {
                                gg.DrawString(year.ToString(), font, brush2, x1 - gg.MeasureString(@"卸溯疢溰", font).Width / 2, y1 + 5);
                            }
                            preyear = year;
                        }
                    }
                }
                else
                {
                    // Bar-number axis for series without labels, with interval width/30. The step
                    // is the first entry of the parsed step list for which pullNum/step falls
                    // below interval, otherwise 1000. A line with the 1-based bar number is drawn
                    // at every multiple of the step.
                    int interval = width / 30;
                    if (datalables.Count != 0)
                    {
                        interval = width / 50;
                    }

                    int precise = 1000;
                    string temp = @"卸疢疣,疣,疣,疣,疣,疣";
                    string[] ttd = temp.Split(new char[] { ',' });
                    int[] ttdnum = new int[ttd.Length];
                    for (int i = 0; i < ttdnum.Length; i++)
                        ttdnum[i]=int.Parse(ttd[i]);
                    for (int i = 0; i < ttdnum.Length; i++)
                        if (pullNum / ttdnum[i] < interval)
                        {
                            precise = ttdnum[i];
                            break;
                        }

                    for (int i = 0; i < pullNum; i++)
                    {
                        if ((i + start + 1) % precise == 0)
                        {
                            float y2 = map.Bottom - xLabelHeight;
                            float x2 = (float)(map.Left + i * ((float)width / (float)(pullNum - 1)));
                            gg.DrawLine(pen, x2, Top, x2, map.Bottom);
                            gg.DrawString((start + i + 1).ToString(), font, brush, x2 - gg.MeasureString((start + i).ToString(), font).Width / 2, y2 + 5);
                        }
                    }
                }

                // linenum is how many label rows of ylabelPixel fit above the date strip. The
                // price step is the first entry of the parsed step list whose number of steps
                // across databand is below linenum, otherwise 70000000.
                int linenum = (map.Height - xLabelHeight) / ylabelPixel;

                double thedeta4lable = converter.databand / (map.Height - xLabelHeight);

                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                float base4lable = 70000000;
                string temp2 = @"卸疢,疣,疣,疣,疣,疣,疣,疣";
                string[] ttd2 = temp2.Split(new char[] { ',' });
                float[] ttdnum2 = new float[ttd2.Length];
                for (int i = 0; i < ttdnum2.Length; i++)
                    ttdnum2[i] = float.Parse(ttd2[i]);
                for (int i = 0; i < ttdnum2.Length; i++)
                {
                    if (converter.databand / ttdnum2[i] < linenum)
                    {
                        base4lable = ttdnum2[i];
                        break;
                    }
                }

                // Without the grid, each price line shrinks to a 6-pixel tick to the right of the
                // plot.
                float xbegin = map.Left;
                float xend = map.Left + map.Width;
                if (IsDrawGrid == false)
                {
                    xbegin = xend + 6;
                }

                for (int j = 0; j < 1; j++)
                {
                    // Price lines start at min truncated to a whole number of steps and climb to
                    // max. A line whose pixel row lies below the bottom minus two label strips is
                    // skipped so it does not cover the date and year labels.
                    for (float i = (float)(((int)(converter.min / base4lable)) * base4lable); i <= converter.max; i += base4lable)
                    {
                        float value = converter.Value2Pix(i);

                        if (value > map.Bottom - 2 * xLabelHeight)
                            continue;

                        gg.DrawLine(pen, xbegin, value, xend, value);


                        string datelabel = "";
                        // One format literal is used for steps up to 0.07, another for steps up to
                        // 0.7, and a third for larger steps.
                        if (Math.Abs(base4lable) <= 0.07)
                        {
                            datelabel = i.ToString(@"卸拠勿悌兟彛");
                        }
                        else if (Math.Abs(base4lable) <= 0.7)
                        {
                            datelabel = i.ToString(@"卸拠勿悌兟彛Ơ.");
                        }
                        else
                        {
                            datelabel = i.ToString(@"卸拠勿悌兟彛Ơ.忱");
                        }
                        gg.DrawString(datelabel, font, brush, map.Right + 5, value - gg.MeasureString(@"卸拠勿悌兟彛礋眃嵀", font).Height / 2);
                    }
                }

                Rectangle fullrect = new Rectangle(map.X, map.Y, map.Width + 5, map.Height);
                gg.DrawRectangle(pen, fullrect);

                // Header row: name and ID at the top left, the number of bar gaps (end - start) in
                // the center, and the newest label with separators at the top right.
                string info = Name + @"卸歑ʊ傞" + ID;
                gg.DrawString(info, font, brush, map.Left, map.Top - gg.MeasureString(info, font).Height);

                string infoN = @"卸梅課ʊ傞" + (end - start).ToString();
                gg.DrawString(infoN, font, brush, map.Left + map.Width / 2 - gg.MeasureString(infoN, font).Width / 2, map.Top - 15);

                if (datalables.Count != 0)
                {
                    string infoT = datalables[datalables.Count - 1];
                    infoT = infoT.Substring(0, 4) + @"卸拠课" + infoT.Substring(4, 2) + @"卸拠勿" + infoT.Substring(6, 2);

                    gg.DrawString(infoT, font, brush, map.Right - gg.MeasureString(infoT, font).Width + 10, map.Top - gg.MeasureString(infoT, font).Height);
                }

                // recWidth is a third of the bar spacing, at least 1, and bodies and ticks extend
                // that far on each side of a bar's x; recHeight, twice recWidth, is the body
                // width. Example: 600 pixels and 61 bars give spacing 10, recWidth about 3.33 and
                // bodies about 6.67 wide. At recWidth 1 or below, or with Kstyle 0, only the close
                // line is drawn.
                float recWidth = (float)Math.Max(1, ((float)width / (float)(pullNum - 1)) / 3);
                float recHeight = recWidth * 2;
                if (dataHigh.Count != 0 && recWidth > 1 && Kstyle != 0)
                {
                    // OHLC bars draw a high-low line with the open tick on the left and the close
                    // tick on the right. Pixel rows grow downward, so valueopen (the close's row)
                    // above value00 (the open's row) means the close is higher; that case uses
                    // pen0, the rest pen1.
                    if (Kstyle == 2)//bar
                    {
                        for (int i = 0; i < pullNum; i++)
                        {
                            float x = map.Left + i * ((float)width / (float)(pullNum - 1));

                            float valueopen = converter.Value2Pix(DataClose[start + i]);
                            float value00 = converter.Value2Pix(DataOpen[start + i]);
                            float value1 = converter.Value2Pix(DataHigh[start + i]);
                            float value2 = converter.Value2Pix(DataLow[start + i]);

                            if (valueopen < value00)
                            {
                                gg.DrawLine(pen0, x, value1, x, value2);
                                gg.DrawLine(pen0, x - recWidth, value00, x, value00);
                                gg.DrawLine(pen0, x + recWidth, valueopen, x, valueopen);
                            }
                            else
                            {
                                gg.DrawLine(pen1, x, value1, x, value2);
                                gg.DrawLine(pen1, x - recWidth, value00, x, value00);
                                gg.DrawLine(pen1, x + recWidth, valueopen, x, valueopen);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < pullNum; i++)
                        {
                            float x = map.Left + i * ((float)width / (float)(pullNum - 1));

                            float valueopen = converter.Value2Pix(DataClose[start + i]);
                            float value00 = converter.Value2Pix(DataOpen[start + i]);

                            float value1 = converter.Value2Pix(DataHigh[start + i]);
                            float value2 = converter.Value2Pix(DataLow[start + i]);

                            // The candle body spans the close and open rows and is at least 1
                            // pixel high, so equal open and close stay visible. Rising bars use
                            // brush0 and pen2; the rest use brush1 and pen3.
                            if (valueopen < value00)
                            {
                                float barHeight = Math.Max(1, value00 - valueopen);
                                gg.DrawLine(pen2, x, value1, x, value2);
                                gg.FillRectangle(brush0, x - recWidth, valueopen, recHeight, barHeight);
                                gg.DrawRectangle(pen2, x - recWidth, valueopen, recHeight, barHeight);
                            }
                            else
                            {
                                float barHeight = Math.Max(1, valueopen - value00);
                                gg.DrawLine(pen3, x, value1, x, value2);
                                gg.FillRectangle(brush1, x - recWidth, value00, recHeight, barHeight);
                                gg.DrawRectangle(pen3, x - recWidth, value00, recHeight, barHeight);
                            }
                        }
                    }
                }
                else
                {
                    // Close-price polyline with one segment per pair of neighbouring bars.
                    float lastx = map.Left;
                    float lasty = converter.Value2Pix(DataClose[start]);
                    for (int i = 1; i < pullNum; i++)
                    {
                        float x1 = map.Left + i * ((float)width / (float)(pullNum - 1));
                        float value1 = converter.Value2Pix(DataClose[start + i]);
                        gg.DrawLine(pen2, lastx, lasty, x1, value1);
                        lastx = x1;
                        lasty = value1;
                    }
                }

                // Only signals inside start..end are drawn. Positive entries get Resources.b and a
                // text label above the high; the others get Resources.s and a text label below the
                // low.
                if (dataPOI.Count > 0 && IsDrawPOI == true)
                {
                    for (int i = 0; i < dataPOI.Count; i++)
                    {
                        int xl = Math.Abs(dataPOI[i]);
                        if (xl >= start && xl <= end)
                        {
                            float xpos = map.Left + (xl - start) * ((float)width / (float)(pullNum - 1));
                            if (dataPOI[i] > 0)
                            {
                                float yy = converter.Value2Pix(dataHigh[xl]);
                                gg.DrawImageUnscaled(Basics.Properties.Resources.b, (int)xpos - 5, (int)yy - 13);
                                gg.DrawString(@"卸杜", font, brush, (int)xpos - 10, (int)yy - 28);
                            }
                            else
                            {
                                float yy = converter.Value2Pix(dataLow[xl]);
                                gg.DrawImageUnscaled(Basics.Properties.Resources.s, (int)xpos - 5, (int)yy + 5);
                                gg.DrawString(@"卸妙", font, brush, (int)xpos - 10, (int)yy + 18);
                            }
                        }
                    }
                }

                // Draws a 6-pixel yellow square at (ReferenceN, ReferenceValue), dashed lines
                // through it across the map, and the value beside it. Nothing is drawn when
                // ReferenceN is outside the visible bars.
                if (IsdrawReference && ReferenceN >= start && ReferenceN <= end)
                {
                    float xpos = map.Left + (ReferenceN - start) * ((float)width / (float)(pullNum - 1));
                    float ypos = converter.Value2Pix(ReferenceValue);

                    gg.DrawRectangle(Pens.Yellow, xpos - 3, ypos - 3, 6, 6);

                    gg.DrawLine(pen, (float)map.Left, ypos, (float)map.Right, ypos);

                    gg.DrawLine(pen, xpos, (float)map.Top, xpos, (float)map.Bottom);

                    gg.DrawString(ReferenceValue.ToString(@"卸.忱ʯ"), font, brush, xpos + 2, ypos - 13);
                }

                // Upper and lower lines are searched over start..end-5, and the center fit uses at
                // most the last 101 visible bars.
                if (IsAutoLine)
                {
                    int leftmargin = 5;
                    if (dataHigh.Count > 0)
                    {
                        TrendLine topLine = findUPLine(start, end - leftmargin);
                        DrawTrendLine(gg, Pens.Yellow, topLine, converter, map, start, end);
                        TrendLine bottomLine = findDownLine(start, end - leftmargin);
                        DrawTrendLine(gg, Pens.Red, bottomLine, converter, map, start, end);
                        TrendLine centerLine = findCenterLine(Math.Max(start, end - 100), end);
                        DrawTrendLine(gg, Pens.White, centerLine, converter, map, start, end);
                    }
                }

                // Records what this repaint used, so the next call can skip repainting when
                // nothing changed.
                lastStart = start;
                lastEnd = end;
                lastHeight = map.Height;
                lastWidth = map.Width;
                lastKstyle = Kstyle;
                lastCoordination = Coordination;
                lastIsDrawPOI = IsDrawPOI;
            }

            // Reached by every call that does not return early above, whether or not the buffer
            // was repainted.
            g.DrawImage(bufferBmp0, 0, 0);
        }

        /// <summary>
        /// Skipped when either end value is 0. Otherwise it joins the first and last bars in
        /// start..end where the line's value is at least converter.min, using the same spacing as
        /// DrawData, map.Width/(end - start).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawTrendLine(Graphics g0, Pen pen, TrendLine line, Convertor converter, Rectangle map, int start, int end)
        {
            if (line.endvalue != 0 && line.startvalue != 0)
            {
                int ntest1 = FindFirstAbove(line, start, end, converter.min);
                int ntest2 = FindLastAbove(line, start, end, converter.min);

                if (ntest1 != -1 && ntest2 != -1)
                {
                    float x1 = map.Left + (ntest1 - start) * ((float)map.Width / (float)(end - start));
                    float y1 = converter.Value2Pix(LineValue(line, ntest1));
                    float x2 = map.Left + (ntest2 - start) * ((float)map.Width / (float)(end - start));
                    float y2 = converter.Value2Pix(LineValue(line, ntest2));
                    g0.DrawLine(pen, x1, y1, x2, y2);
                }
            }
        }

        /// <summary>
        /// First index in start..end-1 where the line's value is at least min, otherwise -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindFirstAbove(TrendLine a, int start, int end, double min)
        {
            for (int i = start; i < end; i++)
            {
                if (LineValue(a, i) >= min)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Searches from end down to start+1, so end is included but start is not; returns -1 when
        /// no index qualifies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindLastAbove(TrendLine a, int start, int end, double min)
        {
            for (int i = end; i > start; i--)
            {
                if (LineValue(a, i) >= min)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Builds two aligned lists for the labels both sources share. For each label of stock2, in
        /// stock2's order, a tree node found for that label adds its Value to d1 and stock2's
        /// return at the same index to d2; labels missing from the tree are skipped.
        /// stock2.dataReturns must be at least as long as its labels, so Cal_Returns must have run
        /// on stock2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataInCommon(ref BinaryTree<IndexData> tree, Stock stock2, ref List<double> d1, ref List<double> d2)
        {
            d1.Clear(); d2.Clear();
            for (int i = 0; i < stock2.datalables.Count; i++)
            {
                IndexData data = new IndexData();
                data.Key = stock2.datalables[i];

                BinaryTreeNode<IndexData> node = tree.Search(data);
                if (node != null)
                {
                    d1.Add(node.Data.Value);
                    d2.Add(stock2.dataReturns[i]);
                }
            }
        }

        /// <summary>
        /// Anchors the line at the index Tool.FindMaxPos returns for dataHigh over start..end,
        /// whose value comes back through startdate. It then keeps the high, at least 20 bars away
        /// on either side, with the smallest calK slope to the anchor. The result runs from the
        /// anchor to that bar. If the close series is shorter than end, a fresh TrendLine is
        /// returned unfilled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrendLine findUPLine(int start, int end)
        {
            TrendLine result=new TrendLine(); int maxpos = 0; int usepos = 0; double localk = double.MaxValue; double startdate = 0; double endate = 0; int WindowSize = 20;
            if (dataClose.Count < end)
                return result;

            maxpos = Tool.FindMaxPos(dataHigh, start, end, ref startdate);

            // Left side: start is the first candidate, then start+1 up to maxpos-20; a later bar
            // replaces the choice only with a strictly smaller slope.
            if (maxpos - start >= WindowSize)
            {
                usepos = start; localk = calK(maxpos, usepos, startdate, dataHigh[usepos]);
                for (int i = start + 1; i <= maxpos - WindowSize; i++)
                {
                    double value = calK(maxpos, i, startdate, dataHigh[i]);
                    if (value < localk)
                    {
                        localk = value; usepos = i; endate = dataHigh[i];
                    }
                }
            }

            // Right side: bars from maxpos+20 to end compete with the left side's choice. Example:
            // with an anchor of 100 at bar 50, a high of 90 at bar 10 has slope 0.25 and a high of
            // 97 at bar 80 has slope 0.1, so bar 80 wins.
            if (end - maxpos >= WindowSize)
            {
                for (int i = maxpos + WindowSize; i <= end; i++)
                {
                    double value = calK(maxpos, i, startdate, dataHigh[i]);
                    if (value < localk)
                    {
                        localk = value; usepos = i; endate = dataHigh[i];
                    }
                }
            }

            result.start = maxpos; result.end = usepos; result.startvalue = startdate; result.endvalue = endate;
            return result;
        }

        /// <summary>
        /// Mirrors findUPLine on dataLow, anchored at the index Tool.FindMinPos returns, with the
        /// same 20-bar gap and smallest-slope choice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrendLine findDownLine(int start, int end)
        {
            TrendLine result = new TrendLine(); int maxpos = 0; int usepos = 0; double localk = double.MaxValue; double startdate = 0; double endate = 0; int WindowSize = 20;
            if (dataClose.Count < end)
                return result;

            maxpos = Tool.FindMinPos(dataLow, start, end, ref startdate);
            if (maxpos - start >= WindowSize)
            {

                usepos = start; localk = calK(maxpos, usepos, startdate, dataLow[usepos]);
                for (int i = start + 1; i <= maxpos - WindowSize; i++)
                {
                    double value = calK(maxpos, i, startdate, dataLow[i]);
                    if (value < localk)
                    {
                        localk = value; usepos = i; endate = dataLow[i];
                    }
                }
            }

            if (end - maxpos >= WindowSize)
            {

                for (int i = maxpos + WindowSize; i <= end; i++)
                {
                    double value = calK(maxpos, i, startdate, dataLow[i]);
                    if (value < localk)
                    {
                        localk = value; usepos = i; endate = dataLow[i];
                    }
                }
            }

            result.start = maxpos; result.end = usepos; result.startvalue = startdate; result.endvalue = endate;
            return result;
        }

        /// <summary>
        /// Fits the closes of start..end against their bar indexes with LineFit.Fit1 and keeps the
        /// fitted values at both ends. LineValue and DrawTrendLine can then extend the result. end
        /// must be a valid close index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrendLine findCenterLine(int start, int end)
        {

            TrendLine tline = new TrendLine();

            int count = end - start + 1;
            double[] xs = new double[count];
            double[] ys = new double[count];
            for (int i = 0; i < count; i++)
            {
                xs[i] = start + i;
                ys[i] = this.dataClose[start + i];
            }

            LineFit lfot = new LineFit();
            lfot.Fit1(xs, ys, 1, 0);

            tline.start = start;
            tline.end = end;
            tline.startvalue = lfot.GetY(start);
            tline.endvalue = lfot.GetY(end);
            return tline;
        }

        /// <summary>
        /// Value of the straight line through (start, startvalue) and (end, endvalue), also outside
        /// that span. Example: 100 at bar 10 and 80 at bar 30 give 70 at bar 40. start and end must
        /// differ, or the division yields infinity or NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double LineValue(TrendLine line, int pos)
        {
            double value = line.startvalue + (pos - line.start) * (line.endvalue - line.startvalue) / (line.end - line.start);
            return value;
        }

        /// <summary>
        /// Absolute slope |Δvalue|/|Δindex|, so (10, 100) and (30, 80) give 1.0. Direction is lost,
        /// so rising and falling lines of equal steepness compare equal; equal indexes give
        /// infinity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double calK(int start, int end, double startvale, double endvalue)
        {
            double si = Math.Abs(startvale - endvalue);
            double s = si / Math.Abs(start - end);
            return s;
        }

        /// <summary>
        /// Exact string match searched from the newest bar backward, so the last matching index is
        /// returned; -1 when the label is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int FindIndexByDate(string date)
        {
            for (int i = datalables.Count - 1; i >= 0; i--)
            {
                if (datalables[i] == date)
                    return i;
            }
            return -1;
        }
    }

}
