using System;

namespace myStockLib
{
    /// <summary>
    /// Bar period. The first eleven values follow the order of the period lists in the indicator
    /// dialogs, whose SelectedIndex is cast to this type.
    /// </summary>
    public enum KType { Min, Min5, Min15, Min30, Min60, Day, Week, Month, Quarter, Year, Tick, None };

    /// <summary>
    /// One bar of history. Time is in Unix seconds, read in local time as Stock.Date does.
    /// </summary>
    public class KData
    {
        public int Time { get; set; }
        public float Open { get; set; }
        public float High { get; set; }
        public float Low { get; set; }
        public float Close { get; set; }
        public float Volume { get; set; }
        public float Amount { get; set; }
        public ushort Advance { get; set; }
        public ushort Decline { get; set; }

        /// <summary>
        /// The bar's date as yyyyMMdd.
        /// </summary>
        public string GetDate()
        {
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(Time).ToString("yyyyMMdd");
        }
    }
}
