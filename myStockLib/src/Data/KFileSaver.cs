using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace myStockLib.Data
{
    /// <summary>
    /// Writes K files in the layout KFileLoader reads, and builds weekly and monthly bars from
    /// daily ones.
    /// </summary>
    public class KFileSaver
    {
        /// <summary>
        /// Merges the bars into the stock's file: a bar replaces a stored one of the same Time,
        /// and the file stays ordered by Time.
        /// </summary>
        public void Save(Stock stock, KType kType, List<KData> kData)
        {
            Save(stock, kType, kData, false);
        }

        /// <summary>
        /// With replace set, the file holds only the given bars (a day's minute trades come whole
        /// in every packet).
        /// </summary>
        public void Save(Stock stock, KType kType, List<KData> kData, bool replace)
        {
            SortedList<int, KData> bars = new SortedList<int, KData>();
            if (!replace)
            {
                foreach (KData k in new KFileLoader().Load(stock, kType, -1))
                    bars[k.Time] = k;
            }
            foreach (KData k in kData)
                bars[k.Time] = k;

            FileInfo fi = new FileInfo(StockData.Instance.GetFileName(stock, DataType.K, kType));
            if (!fi.Directory.Exists)
                Directory.CreateDirectory(fi.Directory.FullName);

            using (BinaryWriter writer = new BinaryWriter(new FileStream(fi.FullName, FileMode.Create)))
            {
                foreach (KData k in bars.Values)
                {
                    writer.Write(k.Time);
                    writer.Write(k.Open);
                    writer.Write(k.High);
                    writer.Write(k.Low);
                    writer.Write(k.Close);
                    writer.Write(k.Volume);
                    writer.Write(k.Amount);
                    writer.Write(k.Advance);
                    writer.Write(k.Decline);
                }
            }
        }

        public static List<KData> Day2Week(List<KData> daily)
        {
            return Merge(daily, delegate(DateTime d)
            {
                // Weeks start on Monday.
                return d.AddDays(-(((int)d.DayOfWeek + 6) % 7)).ToString("yyyyMMdd");
            });
        }

        public static List<KData> Day2Month(List<KData> daily)
        {
            return Merge(daily, delegate(DateTime d) { return d.ToString("yyyyMM"); });
        }

        /// <summary>
        /// Joins the consecutive daily bars of one period: first open, highest high, lowest low,
        /// last close and time, summed volume and amount.
        /// </summary>
        private static List<KData> Merge(List<KData> daily, Converter<DateTime, string> period)
        {
            List<KData> result = new List<KData>();
            string last = null;
            KData bar = null;
            foreach (KData k in daily)
            {
                string key = period(DateTime.ParseExact(k.GetDate(), "yyyyMMdd", CultureInfo.InvariantCulture));
                if (key != last)
                {
                    bar = new KData();
                    bar.Open = k.Open;
                    bar.High = k.High;
                    bar.Low = k.Low;
                    result.Add(bar);
                    last = key;
                }
                bar.Time = k.Time;
                bar.Close = k.Close;
                bar.High = Math.Max(bar.High, k.High);
                bar.Low = Math.Min(bar.Low, k.Low);
                bar.Volume += k.Volume;
                bar.Amount += k.Amount;
                bar.Advance = k.Advance;
                bar.Decline = k.Decline;
            }
            return result;
        }
    }
}
