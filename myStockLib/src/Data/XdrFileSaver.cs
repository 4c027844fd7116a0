using System.Collections.Generic;
using System.IO;

namespace myStockLib.Data
{
    /// <summary>
    /// Merges ex-rights records into the stock's file: a record replaces a stored one of the same
    /// Time, and the file stays ordered by Time.
    /// </summary>
    public class XdrFileSaver
    {
        public void Save(Stock stock, List<XdrData> xdrData)
        {
            SortedList<int, XdrData> records = new SortedList<int, XdrData>();
            foreach (XdrData x in new XdrFileLoader().Load(stock))
                records[x.Time] = x;
            foreach (XdrData x in xdrData)
                records[x.Time] = x;

            FileInfo fi = new FileInfo(StockData.Instance.GetFileName(stock, DataType.XDR));
            if (!fi.Directory.Exists)
                Directory.CreateDirectory(fi.Directory.FullName);

            using (FileStream fs = new FileStream(fi.FullName, FileMode.Create))
            {
                foreach (XdrData x in records.Values)
                {
                    byte[] bytes = StructHelper.ToBytes(XdrFilePack.FromInternal(x));
                    fs.Write(bytes, 0, bytes.Length);
                }
            }
        }
    }
}
