namespace myStockLib
{
    /// <summary>
    /// One ex-rights record: per share, Give bonus shares, Pei rights shares at PeiPrice, and
    /// Profit cash dividend. Time is in Unix seconds.
    /// </summary>
    public class XdrData
    {
        public int Time { get; set; }
        public float Give { get; set; }
        public float Pei { get; set; }
        public float PeiPrice { get; set; }
        public float Profit { get; set; }

        /// <summary>
        /// Forward adjustment factor: the price before the record over the price after it, taken
        /// at the open of the first day on or after the record. Earlier prices are divided and
        /// earlier volumes multiplied by it; 1 means no change.
        /// </summary>
        public static double CalForwardK(XdrData xdr, float open)
        {
            if (open <= 0)
                return 1;
            double before = open * (1.0 + xdr.Give + xdr.Pei) + xdr.Profit - xdr.Pei * xdr.PeiPrice;
            return before / open;
        }
    }
}
