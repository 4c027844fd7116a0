using System.IO;

namespace myStockLib.Data
{
    /// <summary>
    /// Fills StockContainer from the code list that CodeFileSaver wrote for each market
    /// (data\&lt;market&gt;\stocklist.bin: a count, then code and name of each stock).
    /// </summary>
    public class CodeFileLoader
    {
        public virtual void Load()
        {
            foreach (StockMarket market in StockProfile.Markets)
            {
                FileInfo fi = new FileInfo(StockData.Instance.GetFileName(market, DataType.Code));
                if (!fi.Exists)
                    continue;

                using (BinaryReader reader = new BinaryReader(fi.OpenRead()))
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        Stock stock = new Stock();
                        stock.Market = market;
                        stock.Code = reader.ReadString();
                        stock.Name = reader.ReadString();
                        stock.Type = StockHelper.GetStockType(stock);
                        if (!StockContainer.Instance.ContainsKey(stock.CodeKey))
                            StockContainer.Instance.Add(stock.CodeKey, stock);
                    }
                }
            }
        }
    }
}
