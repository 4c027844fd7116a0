/*
 * Plain mutable data holders. ReportData carries the prices, volume and amount of one security,
 * plus five price and volume levels per side, and exposes the CodeKey used to find it in
 * StockContainer. BaseData pairs a column text with a content text.
 */
using System;


namespace myStockLib
{
    public class ReportData
    {
        private StockMarket m_Market;
        private string m_Code;
        private string m_Name;
        private int m_Time;
        private int m_Flag;
        private float m_Close;
        private float m_Open;
        private float m_High;
        private float m_Low;
        private float m_New;
        private float m_Volume;
        private float m_Amount;

        public StockMarket Market { get { return m_Market; } set { m_Market = value; } }
        public string Code { get { return m_Code; } set { m_Code = value; } }
        public string Name { get { return m_Name; } set { m_Name = value; } }
        public int Time { get { return m_Time; } set { m_Time = value; } }
        public int Flag { get { return m_Flag; } set { m_Flag = value; } }
        public float Close { get { return m_Close; } set { m_Close = value; } }
        public float Open { get { return m_Open; } set { m_Open = value; } }
        public float High { get { return m_High; } set { m_High = value; } }
        public float Low { get { return m_Low; } set { m_Low = value; } }
        public float New { get { return m_New; } set { m_New = value; } }
        public float Volume { get { return m_Volume; } set { m_Volume = value; } }
        public float Amount { get { return m_Amount; } set { m_Amount = value; } }

        /// <summary>
        /// Key under which the security is stored in StockContainer, e.g. Market SH with Code
        /// "600000" gives "SH600000".
        /// </summary>
        public string CodeKey
        {
            get
            {
                // The enum name is upper-cased, so an Unknown market gives the prefix "UNKNOWN". A
                // null Code leaves only the market prefix, because string concatenation treats
                // null as empty.
                return Market.ToString().ToUpper() + Code;
            }
        }

        /// <summary>
        /// Each array starts as five zeros. The public setters swap in any array, so callers cannot
        /// rely on a length of five.
        /// </summary>
        float[] m_BuyPrice = new float[5];
        float[] m_BuyVolume = new float[5];
        float[] m_SellPrice = new float[5];
        float[] m_SellVolume = new float[5];

        public float[] BuyPrice { get { return m_BuyPrice; } set { m_BuyPrice = value; } }
        public float[] BuyVolume { get { return m_BuyVolume; } set { m_BuyVolume = value; } }
        public float[] SellPrice { get { return m_SellPrice; } set { m_SellPrice = value; } }
        public float[] SellVolume { get { return m_SellVolume; } set { m_SellVolume = value; } }
    }

    /// <summary>
    /// Holds only two strings; it does no checks or conversion.
    /// </summary>
    public class BaseData
    {
        private string m_Column;
        private string m_Content;
        public string Column { get { return m_Column; } set { m_Column = value; } }
        public string Content { get { return m_Content; } set { m_Content = value; } }
    }
}
