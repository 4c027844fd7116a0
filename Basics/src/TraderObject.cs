/*
 * Serves as a base for trading strategies that mark entries and exits on a stock's bar series and
 * collect per-run performance statistics. Subclasses override the virtual hooks to supply a name,
 * a parameter dialog and the logic that fills dataPOI. The indicator builders and the apply...Exit
 * rules are public helpers for that logic. dataPOI is the shared state: a positive value is an
 * entry bar and a negative value marks an exit at its absolute bar, and both the exit rules and
 * GetIndicate read it from the end. The statistic lists are parallel. DelGross trims outlier runs
 * from all of them before GetReport sums up each list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using myStockLib;
using System.Windows.Forms;

namespace Basics
{
    public class TraderObject
    {
        public double StopLoss = 0;
        /// <summary>
        /// Parallel per-run statistic lists: index k of each list belongs to the same run, which
        /// DelGross relies on when it removes one index from all nine.
        /// </summary>
        public List<double> listPnl = new List<double>();
        public List<double> listtradetimes = new List<double>();
        public List<double> listtradeinterval = new List<double>();
        public List<double> listsharpr = new List<double>();
        public List<double> listwinr = new List<double>();
        public List<double> listBuyHoldPnl = new List<double>();
        public List<double> listPF = new List<double>();
        public List<double> listwin2loss = new List<double>();
        public List<double> listMaxConsecutive = new List<double>();
        /// <summary>
        /// Signals by bar index: a positive value records an entry at that bar, a negative value an
        /// exit at its absolute bar; the exit rules append here and GetIndicate scans from the end.
        /// </summary>
        public List<int> dataPOI = new List<int>();
        /// <summary>
        /// Bar data source; GetATR, GetIndicate, the bar accessors and the exit rules read its
        /// dataClose, dataHigh, dataLow and dataOpen lists.
        /// </summary>
        public Stock stock;
        /// <summary>
        /// Nothing in this class uses begindate or enddate beyond printing them in the report
        /// header.
        /// </summary>
        public int begindate;
        public int enddate;
        /// <summary>
        /// Builds a fixed-width text table: a header with the run count (taken from
        /// listtradetimes), the date range and GetName(), then for each statistic list a title line
        /// and one row of mean, standard deviation, min and max, each right-aligned in 12
        /// characters. Interval and trade-time rows are rounded to whole numbers; most others show
        /// two decimals.
        /// </summary>
        public string GetReport()
        {
            string buildupsummary_results = "";
            buildupsummary_results = (listtradetimes.Count)  + "  Trades between " + begindate +" - " + enddate + " for " + GetName() + Environment.NewLine;
            buildupsummary_results += "   mean     stdev     min      max" + Environment.NewLine;
            buildupsummary_results += "Trade Interval" + Environment.NewLine;
            string tmpstr = buildupsummary_results;
            // '###0' rounds to an integer, so a mean interval of 12.6 prints as 13, padded on the
            // left to 12 characters.
            tmpstr += "E " + Tool.CalE(listtradeinterval).ToString("###0").PadLeft(12);
            tmpstr += Tool.CalStd(listtradeinterval).ToString("###0").PadLeft(12);
            tmpstr += Tool.FindMin(listtradeinterval).ToString("###0").PadLeft(12);
            tmpstr += Tool.FindMax(listtradeinterval).ToString("###0").PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;
            tmpstr = buildupsummary_results + "Trade Times" + Environment.NewLine;
            tmpstr += "E " + Tool.CalE(listtradetimes).ToString("###0").PadLeft(12);
            tmpstr += Tool.CalStd(listtradetimes).ToString("###0").PadLeft(12);
            tmpstr += Tool.FindMin(listtradetimes).ToString("###0").PadLeft(12);
            tmpstr += Tool.FindMax(listtradetimes).ToString("###0").PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;
            tmpstr = buildupsummary_results + "Ret vs Stdev (Raw pnl)" + Environment.NewLine;
            tmpstr += "E " + Tool.CalE(listPnl).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.CalStd(listPnl).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMin(listPnl).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMax(listPnl).ToString("##0.00").PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;
            tmpstr = buildupsummary_results + "Buy Hold Pnl(total_profit/((enddate-stard)/365))" + Environment.NewLine;
            tmpstr += "E " + Tool.CalE(listBuyHoldPnl).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.CalStd(listBuyHoldPnl).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMin(listBuyHoldPnl).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMax(listBuyHoldPnl).ToString("##0.00").PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;                        
            tmpstr = buildupsummary_results + "Sharp Ratio(average_pnl/std_pnl*sqrt(250/trades_per_year))" + Environment.NewLine;
            tmpstr += "E " + Tool.CalE(listsharpr).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.CalStd(listsharpr).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMin(listsharpr).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMax(listsharpr).ToString("##0.00").PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;
            tmpstr = buildupsummary_results + "Maximum Consecutive number of losing trades" + Environment.NewLine;
            tmpstr += "E " + Tool.CalE(listMaxConsecutive).ToString("##0").PadLeft(12);
            tmpstr += Tool.CalStd(listMaxConsecutive).ToString("##0").PadLeft(12);
            // Min and max use the default ToString, so they keep any decimals, unlike the rounded
            // mean and stdev on this row.
            tmpstr += Tool.FindMin(listMaxConsecutive).ToString().PadLeft(12);
            tmpstr += Tool.FindMax(listMaxConsecutive).ToString().PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;
            tmpstr = buildupsummary_results + "Winning Ratio" + Environment.NewLine;
            tmpstr += "E " + Tool.CalE(listwinr).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.CalStd(listwinr).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMin(listwinr).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMax(listwinr).ToString("##0.00").PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;
            tmpstr = buildupsummary_results + "Profit Factor" + Environment.NewLine;
            tmpstr += "E " + Tool.CalE(listPF).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.CalStd(listPF).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMin(listPF).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMax(listPF).ToString("##0.00").PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;
            tmpstr = buildupsummary_results + "Ratio of Wins:Losses" + Environment.NewLine;
            tmpstr += "E " + Tool.CalE(listwin2loss).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.CalStd(listwin2loss).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMin(listwin2loss).ToString("##0.00").PadLeft(12);
            tmpstr += Tool.FindMax(listwin2loss).ToString("##0.00").PadLeft(12);
            tmpstr += Environment.NewLine;
            buildupsummary_results = tmpstr;
            buildupsummary_results += Environment.NewLine;
            return buildupsummary_results;
        }

        /// <summary>
        /// Drops outlier runs in two passes: first those Tool.DetectGross flags in listPnl, then
        /// those it flags in listBuyHoldPnl. Each flagged index is removed from all nine statistic
        /// lists so they stay aligned. dataPOI is left untouched.
        /// </summary>
        public void DelGross()
        {
            List<int> badtrades;
            badtrades = Tool.DetectGross(listPnl);
            // Walking the index list from its end removes higher positions first, so, provided the
            // returned indexes ascend, a removal never shifts an index still waiting to be
            // removed.
            for (int i = badtrades.Count - 1; i >= 0; i--)
            {
                listtradeinterval.RemoveAt(badtrades[i]);
                listtradetimes.RemoveAt(badtrades[i]);
                listPnl.RemoveAt(badtrades[i]);
                listBuyHoldPnl.RemoveAt(badtrades[i]);
                listsharpr.RemoveAt(badtrades[i]);
                listwinr.RemoveAt(badtrades[i]);
                listPF.RemoveAt(badtrades[i]);
                listwin2loss.RemoveAt(badtrades[i]);
                listMaxConsecutive.RemoveAt(badtrades[i]);
            }
            // Detection runs on the list as trimmed by the first pass, so these indexes refer to
            // the shortened lists.
            badtrades = Tool.DetectGross(listBuyHoldPnl);
            for (int i = badtrades.Count - 1; i >= 0; i--)
            {
                listtradeinterval.RemoveAt(badtrades[i]);
                listtradetimes.RemoveAt(badtrades[i]);
                listPnl.RemoveAt(badtrades[i]);
                listBuyHoldPnl.RemoveAt(badtrades[i]);                
                listsharpr.RemoveAt(badtrades[i]);
                listwinr.RemoveAt(badtrades[i]);
                listPF.RemoveAt(badtrades[i]);
                listwin2loss.RemoveAt(badtrades[i]);
                listMaxConsecutive.RemoveAt(badtrades[i]);
            }
        }

        /// <summary>
        /// Hook for subclasses; the base version does nothing.
        /// </summary>
        public virtual void CalculateALL()
        {

        }

        /// <summary>
        /// The default returns Cancel, so a strategy without its own dialog reports that no
        /// parameters were accepted.
        /// </summary>
        public virtual DialogResult ShowParaMeterDialog()
        {
            return DialogResult.Cancel;
        }

        public virtual void FindPOI()
        {
        }

        /// <summary>
        /// GetName feeds the report header; the base returns an empty string.
        /// </summary>
        public virtual string GetName()
        {
            return "";
        }
        public virtual string GetTypeName()
        {
            return "";
        }

        /// <summary>
        /// Reports the latest signal at or before the bar ndaysbefore bars back from the last
        /// close. It returns 1 for an entry or -1 for an exit, setting ndayago to the bars elapsed
        /// since that signal. It returns 0 and leaves ndayago unchanged when no signal is that
        /// early. Example: 100 closes and ndaysbefore 0 give datapoint 99; with dataPOI [10, -20,
        /// 95] the scan stops at 95, returns 1 and sets ndayago to 4.
        /// </summary>
        public int GetIndicate(int ndaysbefore,ref int ndayago)
        {
            int datapoint = stock.dataClose.Count - 1 - ndaysbefore;
            int dataagopoint = -1;
            int poiback;
            // Scans backwards and compares absolute values because exits are stored negated; the
            // first match is the latest signal only if dataPOI is in bar order.
            for (poiback = dataPOI.Count - 1; poiback >= 0; poiback--)
            {
                if (Math.Abs(dataPOI[poiback])<=datapoint)
                {
                    dataagopoint = poiback;
                    break;
                }
            }
            if (dataagopoint == -1) return 0;
            int point = dataPOI[dataagopoint];
            if (point > 0)
            {
                ndayago = datapoint - point;
                return 1;
            }
            else
            {
                ndayago = datapoint - Math.Abs(point);
                return -1;
            }
        }

        /// <summary>
        /// Produces a %K line the same length as listClose. A first pass records, per bar, the
        /// highest high in listLC and the lowest low in listHC over the last KPeriod bars, or that
        /// bar's own high and low while fewer bars have been seen. A second pass sums close minus
        /// lowest low and the high-low range over the last Slowing bars and returns their ratio
        /// times 100. Example with Slowing 1: close 12, low 10, high 15 gives 2/5*100 = 40.
        /// </summary>
        public List<double> GetStohasticOsillator(int KPeriod, int Slowing,List<double> listClose,List<double> listHigh,List<double> listLow)
        {
            List<double> listStochK = new List<double>();
            List<double> listHC = new List<double>();
            List<double> listLC = new List<double>();
            List<double> listdataLow = new List<double>();
            List<double> listdataHigh = new List<double>();
            for (int i = 0; i < listClose.Count; i++)
            {
                listdataLow.Add(listLow[i]);
                listdataHigh.Add(listHigh[i]);
                // The window is trimmed after each full computation, so it holds exactly KPeriod
                // bars from bar KPeriod-1 onward.
                if (listdataLow.Count == KPeriod)
                {
                    double ll = Tool.FindMin(listdataLow);
                    double hh = Tool.FindMax(listdataHigh);
                    listLC.Add(hh);
                    listHC.Add(ll);
                    listdataLow.RemoveAt(0);
                    listdataHigh.RemoveAt(0);

                }
                else
                {
                    listLC.Add(listHigh[i]);
                    listHC.Add(listLow[i]);
                }

            }
            listdataLow.Clear();
            listdataHigh.Clear();
            // The first Slowing outputs are a neutral 50 because the sum needs Slowing bars ending
            // at i.
            for (int i = 0; i < Slowing; i++)
            {
                listStochK.Add(50);
            }
            for (int i = Slowing; i < listClose.Count;i++)
            {
                double valueup = 0;
                double valuedown = 0;
                for (int j = 0; j < Slowing; j++)
                {
                    valueup += (listClose[i - j] - listHC[i - j]);
                    valuedown += (listLC[i - j] - listHC[i - j]);
                }
                // A zero range sum (flat highs and lows) is reported as 100 instead of dividing by
                // zero.
                if (valuedown == 0)
                {
                    listStochK.Add(100);
                }
                else
                {
                    listStochK.Add(valueup / valuedown * 100);
                }
            }
            return listStochK;
        }

        /// <summary>
        /// Returns, per bar, how far the close sits below the highest high of the last nDays bars
        /// as a percent of that window's range, on a 0..100 scale where 0 means the close is at the
        /// high. The first nDays-1 values are 50. Example: high 20, low 10, close 18 gives
        /// (20-18)/10*100 = 20.
        /// </summary>
        public List<double> GetWillR(int nDays,List<double> listClose,List<double> listHigh, List<double> listLow)
        {
            List<double> listWillR = new List<double>();
            List<double> listdataLow = new List<double>();
            List<double> listdataHigh = new List<double>();
            for (int i = 0; i < listClose.Count; i++)
            {
                listdataHigh.Add(listHigh[i]);
                listdataLow.Add(listLow[i]);
                if (listdataHigh.Count == nDays)
                {
                    double ll = Tool.FindMin(listdataLow);
                    double hh = Tool.FindMax(listdataHigh);
                    // A flat window makes hh equal ll, and the double division then yields NaN or
                    // infinity rather than an exception.
                    double wr = (hh - listClose[i]) / (hh - ll) * 100;
                    listWillR.Add(wr);
                    listdataHigh.RemoveAt(0);
                    listdataLow.RemoveAt(0);
                }
                else
                {
                    listWillR.Add(50);
                }
            }
            return listWillR;
        }

        /// <summary>
        /// Returns Aroon up minus Aroon down over a sliding window of nDays values, 0 until the
        /// window first fills. Example with nDays 5 and window [1,3,2,5,4]: the high is 2 bars from
        /// the end and the low is 5, so 100*(1-2/5) - 100*(1-5/5) = 60 - 0 = 60.
        /// </summary>
        public List<double> GetARoon(int nDays,List<double> targetList)
        {
            List<double> listARoon = new List<double>();
            List<double> listdata = new List<double>();            
            // Dividing by the double b keeps hh / b from being integer division, which would
            // truncate to 0 or 1.
            double b = (double)nDays;
            for (int i = 0; i < targetList.Count; i++)
            {
                listdata.Add(targetList[i]);
                if (listdata.Count >= nDays)
                {
                    int hh = BarsSinceHighest(listdata);
                    int ll = BarsSinceLowest(listdata);
                    double value1 = 100 * (1 - hh / b);
                    double value2 = 100 * (1 - ll / b);
                    listARoon.Add(value1 - value2);
                    listdata.RemoveAt(0);
                }
                else
                {
                    listARoon.Add(0);
                }
            }
            return listARoon;
        }
        /// <summary>
        /// Counts from the earliest occurrence of the window maximum to the end, counting the
        /// newest bar as 1. A maximum on the newest bar gives 1, and one on the oldest gives
        /// data.Count. LowestLow holds the maximum here. The exact equality test finds it when
        /// FindMax returns one of the list's own values; otherwise hc stays 0.
        /// </summary>
        int BarsSinceHighest(List<double> data)
        {
            double LowestLow = Tool.FindMax(data);
            int hc = 0;
            for (int j = 0; j < data.Count; j++)
            {
                if (LowestLow == data[j])
                {
                    hc = j;
                    break;
                }
            }
            return (data.Count - hc);
        }

        /// <summary>
        /// Mirrors BarsSinceHighest for the earliest minimum; HighestHigh holds the minimum here.
        /// </summary>
        int BarsSinceLowest(List<double> data)
        {
            double HighestHigh = Tool.FindMin(data);
            int hc = 0;
            for (int j = 0; j < data.Count; j++)
            {
                if (HighestHigh == data[j])
                {
                    hc = j;
                    break;
                }
            }
            return (data.Count - hc);
        }

        /// <summary>
        /// Percent change against the value nDays earlier, with the first nDays entries set to 0.
        /// Example: nDays 2 and values 100, 105, 110 give 0, 0, 10. A zero earlier value yields
        /// infinity or NaN from double division.
        /// </summary>
        public List<double> GetMomentum(int nDays, List<double> targetList)
        {
            List<double> listMom = new List<double>();
            for (int i = 0; i < nDays; i++)
            {
                listMom.Add(0);
            }
            for (int i = nDays; i < targetList.Count; i++)
            {
                listMom.Add((targetList[i] / targetList[i - nDays] - 1) * 100);
            }
            return listMom;
        }

        /// <summary>
        /// Builds the true range per bar, the largest of high minus low and the gaps from the
        /// previous close to this high and low, scaled by C. It then smooths the series with
        /// Tool.Average over nDays. Returns an empty list when there is no stock or no closes.
        /// </summary>
        public List<double> GetATR(int nDays,double C)
        {
            List<double> listAtr = new List<double>();
            if (stock==null|| stock.dataClose.Count == 0) return listAtr;
            List<double> Hp = stock.dataHigh;
            List<double> Lp = stock.dataLow;
            List<double> Cp = stock.dataClose;
            for (int i = 0; i < stock.dataClose.Count; i++)
            {
                if (i >= 1)
                {
                    double tc1 = Hp[i] - Lp[i];
                    double tc2 = Math.Abs(Hp[i] - Cp[i - 1]);
                    double tc3 = Math.Abs(Lp[i] - Cp[i - 1]);
                    listAtr.Add(Math.Max(tc1, Math.Max(tc2, tc3)) * C);
                }
                else
                {
                    // Bar 0 has no previous close, so it uses plain high minus low and is not
                    // multiplied by C.
                    listAtr.Add(Hp[0] - Lp[0]);
                }
            }

            listAtr = Tool.Average(nDays, listAtr);
            return listAtr;            
        }

        /// <summary>
        /// Produces one value per input, 50 until index nDays-1. Positive differences go to listUp
        /// and zero or negative ones to listDown. The RSI is the mean up move over the sum of the
        /// mean up move and the absolute mean down move, times 100; each mean covers only moves of
        /// its own kind. Example with nDays 3 and prices 10, 11, 10.5: at index 2 an up mean of 1
        /// and a down mean of 0.5 give 66.67.
        /// </summary>
        public List<double> GetRSI(int nDays, List<double> targetList)
        {
            List<double> listRsi = new List<double>();
            List<double> listUp = new List<double>();
            List<double> listDown = new List<double>();
            listRsi.Add(50);
            for (int i = 1; i<targetList.Count;i++)
            {
                double tmp = targetList[i] - targetList[i - 1];
                if (tmp > 0)
                {
                    listUp.Add(tmp);
                }
                else
                {
                    listDown.Add(tmp);
                }

                // From here the two lists together hold the last nDays-1 differences. After
                // computing, the oldest one is removed so the next iteration's difference keeps
                // the count steady.
                if (i >= nDays - 1)
                {
                    double upEW = Tool.CalE(listUp);
                    double downEW = Math.Abs(Tool.CalE(listDown));
                    double value = upEW / (upEW + downEW) * 100;
                    listRsi.Add(value);                    
                    // Recomputes the oldest difference in the window. Lists are appended in order,
                    // so it sits first in whichever list the same >0 test sent it to, and
                    // RemoveAt(0) takes exactly that one.
                    double rm = targetList[i-nDays+2] - targetList[i-nDays+1];
                    if (rm > 0)
                    {
                        listUp.RemoveAt(0);
                    }
                    else
                    {
                        listDown.RemoveAt(0);
                    }
                }
                else
                {
                    listRsi.Add(50);
                }
            }
            return listRsi;
        }

        /// <summary>
        /// Returns the MACD histogram, not the MACD line. Fast EMA minus slow EMA gives the
        /// difference line, its mDays EMA gives the signal, and each output is twice their gap.
        /// Relies on Tool.EMA returning lists at least as long as its input.
        /// </summary>
        public List<double> GetMACD(int shortDays, int longDays,int mDays, List<double> targetList)
        {
            List<double> listFast = new List<double>();
            List<double> listSlow = new List<double>();
            List<double> listDif = new List<double>();
            List<double> listMACD = new List<double>();
            List<double> listHist = new List<double>();

            listFast = Tool.EMA(shortDays, targetList);
            listSlow = Tool.EMA(longDays, targetList);
            for (int i = 0; i < targetList.Count; i++)
            {
                double value = listFast[i] - listSlow[i];
                listDif.Add(value);
            }
            listMACD = Tool.EMA(mDays, listDif);
            for (int i = 0; i < listDif.Count; i++)
            {
                listHist.Add((listDif[i] - listMACD[i]) * 2);
            }
            return listHist;
        }

        /// <summary>
        /// Thin accessors over stock for strategy code that reads bars by index; they throw if
        /// stock is null or the index is out of range.
        /// </summary>
        public int BarsCount()
        {
            return stock.dataClose.Count;
        }

        public double close(int i)
        {
            return stock.dataClose[i];
        }

        public double open(int i)
        {
            return stock.dataOpen[i];
        }

        public double max(double a,double b)
        {
            return Math.Max(a, b);
        }

        public double min(double a, double b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Closes an open position once HoldingBars bars have passed since its entry. A position is
        /// open when the last dataPOI value is positive. Closing appends -bar, so later exit calls
        /// return false until a new entry is added. Example: with an entry at 40 and HoldingBars 5,
        /// bar 45 triggers.
        /// </summary>
        public bool applyTimeBasedExit(int bar,int HoldingBars)
        {
            if (dataPOI.Count > 0 && dataPOI[dataPOI.Count - 1] > 0)
            {
                if (bar - Math.Abs(dataPOI[dataPOI.Count - 1]) >= HoldingBars)
                {
                    dataPOI.Add(-bar);
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// profit is a fraction of the entry close: 0.1 exits when the close is at least 10% above
        /// the close at the entry bar.
        /// </summary>
        public bool applyProfitTargetBasedExit(int bar,double profit)
        {
            if (dataPOI.Count > 0 && dataPOI[dataPOI.Count - 1] > 0)
            {
                int buypoint = Math.Abs(dataPOI[dataPOI.Count - 1]);
                if ((stock.dataClose[bar] - stock.dataClose[buypoint]) / stock.dataClose[buypoint] >= profit)
                {
                    dataPOI.Add(-bar);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same test in the downward direction. stoploss is compared with the signed return, so it
        /// must be negative to act as a loss limit. Example: entry close 20, stoploss -0.05 and
        /// close 18.9 give -0.055, which exits.
        /// </summary>
        public bool applyStopLossBasedExit(int bar, double stoploss)
        {
            if (dataPOI.Count > 0 && dataPOI[dataPOI.Count - 1] > 0)
            {
                int buypoint = Math.Abs(dataPOI[dataPOI.Count - 1]);
                if ((stock.dataClose[bar] - stock.dataClose[buypoint]) / stock.dataClose[buypoint] <= stoploss)
                {
                    dataPOI.Add(-bar);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Trailing stop: compares the current close with the highest high Tool.FindMax reports
        /// between bar-RecentBars and bar, whatever the entry bar was. Example: a peak high of 50,
        /// stoploss -0.1 and close 44.5 give -0.11, which exits.
        /// </summary>
        public bool applyMaxStopLossBasedExit(int bar, int RecentBars, double stoploss)
        {
            if (dataPOI.Count > 0 && dataPOI[dataPOI.Count - 1] > 0)
            {
                double h = Tool.FindMax(stock.dataHigh, bar- RecentBars, bar);
                if ((stock.dataClose[bar] - h) / h <= stoploss)
                {
                    dataPOI.Add(-bar);
                    return true;
                }
            }
            return false;
        }
    }
}
