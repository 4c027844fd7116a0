using System.Collections.Generic;
using System.IO;
using System.Text;

namespace myStockLib.Data
{
    /// <summary>
    /// Reads the stock's base (F10) text file line by line: the text before the first ':' is the
    /// column, the rest the content; a line without ':' is all content.
    /// </summary>
    public class BaseFileLoader
    {
        public List<BaseData> Load(Stock stock)
        {
            List<BaseData> list = new List<BaseData>();
            string fileName = StockData.Instance.GetFileName(stock, DataType.Base);
            if (!File.Exists(fileName))
                return list;

            foreach (string line in File.ReadAllLines(fileName, Encoding.Default))
            {
                BaseData data = new BaseData();
                int colon = line.IndexOf(':');
                data.Column = colon < 0 ? "" : line.Substring(0, colon);
                data.Content = colon < 0 ? line : line.Substring(colon + 1);
                list.Add(data);
            }
            return list;
        }
    }
}
