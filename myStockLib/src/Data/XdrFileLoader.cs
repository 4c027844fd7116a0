using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace myStockLib.Data
{
    /// <summary>
    /// Reads the stock's ex-rights file, a run of XdrFilePack records, oldest first (as
    /// XdrFileSaver keeps it).
    /// </summary>
    public class XdrFileLoader
    {
        public List<XdrData> Load(Stock stock)
        {
            List<XdrData> list = new List<XdrData>();
            string fileName = StockData.Instance.GetFileName(stock, DataType.XDR);
            if (!File.Exists(fileName))
                return list;

            byte[] bytes = File.ReadAllBytes(fileName);
            int size = Marshal.SizeOf(typeof(XdrFilePack));
            for (int pos = 0; pos + size <= bytes.Length; pos += size)
            {
                XdrFilePack pack = (XdrFilePack)StructHelper.FromBytes(bytes, pos, typeof(XdrFilePack));
                list.Add(XdrFilePack.ToInternal(ref pack));
            }
            return list;
        }
    }
}
