/*
 * Declares a mutable value struct grouping int counts and double results, so each assignment
 * copies every field.
 */
namespace Basics
{
public struct StragetyPerformance
{
        public int TradeTimes;
        public double TradeFreq;
        public double PnL;
        public double BuyHoldPnL;
        public double winrate;
        public double PF;
        public double Sharp;
        public double AveWin2AveLoss;
        public int Max_Consecutive;
        public int lastsignal;
}
}
