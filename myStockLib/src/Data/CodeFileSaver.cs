/*
 * Groups the stocks held in StockContainer by market and rewrites each market's code file from
 * scratch, so CodeFileLoader can later rebuild the container from those files.
 */
using System.Collections.Generic;
using System.IO;

namespace myStockLib.Data
{
    /// <summary>
    /// Writes the stocks of StockContainer, market by market, in the layout CodeFileLoader reads.
    /// </summary>
    public class CodeFileSaver
    {
        public void Save()
        {
            foreach (StockMarket market in StockProfile.Markets)
            {
                List<Stock> stocks = new List<Stock>();
                foreach (Stock stock in StockContainer.Instance.Values)
                {
                    if (stock.Market == market)
                        stocks.Add(stock);
                }

                FileInfo fi = new FileInfo(StockData.Instance.GetFileName(market, DataType.Code));
                if (!fi.Directory.Exists)
                    Directory.CreateDirectory(fi.Directory.FullName);

                // FileMode.Create truncates any existing file, so a market with no stocks in the
                // container still gets a file holding only a count of zero.
                using (BinaryWriter writer = new BinaryWriter(new FileStream(fi.FullName, FileMode.Create)))
                {
                    writer.Write(stocks.Count);
                    foreach (Stock stock in stocks)
                    {
                        // BinaryWriter.Write(string) throws on null, so a missing code or name is
                        // written as an empty string; each string is length-prefixed, to match the
                        // loader's ReadString calls.
                        writer.Write(stock.Code ?? "");
                        writer.Write(stock.Name ?? "");
                    }
                }
            }
        }
    }
}
