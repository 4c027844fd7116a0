/*
 * Sorts a Stock into a StockType by testing its market and its code against fixed six-digit
 * patterns.
 */
using System.Text.RegularExpressions;

namespace myStockLib
{
    public enum StockType { None, shA, szA, shB, szB, shIndex, szIndex, szMse, szGem };

    public class StockHelper
    { 
        /// <summary>
        /// Tests run in order and the first match wins, with None as the fallback. For example, SZ
        /// "300750" gives szGem, SH "000001" gives shIndex, and SZ "000001" gives szA. A null Code
        /// makes Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        public static StockType GetStockType(Stock stock)
        {            
            StockType type;
            if (stock.Market == StockMarket.SH && Regex.IsMatch(stock.Code, "^60[0-9]{4}$"))
            {
                type = StockType.shA;
            }
            else if (stock.Market == StockMarket.SZ && Regex.IsMatch(stock.Code, "^00[0-9]{4}$"))
            {
                type = StockType.szA;
            }
            else if (stock.Market == StockMarket.SH && Regex.IsMatch(stock.Code, "^900[0-9]{3}$"))
            {
                type = StockType.shB;
            }
            else if (stock.Market == StockMarket.SZ && Regex.IsMatch(stock.Code, "^200[0-9]{3}$"))
            {
                type = StockType.szB;
            }
            else if (stock.Market == StockMarket.SH && Regex.IsMatch(stock.Code, "^000[0-9]{3}$"))
            {
                type = StockType.shIndex;
            }
            else if (stock.Market == StockMarket.SZ && Regex.IsMatch(stock.Code, "^39[0-9]{4}$"))
            {
                type = StockType.szIndex;
            }
            else if (stock.Market == StockMarket.SZ && Regex.IsMatch(stock.Code, "^50[0-9]{4}$"))
            {
                type = StockType.szMse;
            }
            else if (stock.Market == StockMarket.SZ && Regex.IsMatch(stock.Code, "^30[0-9]{4}$"))
            {
                type = StockType.szGem;
            }
            else
            {
                type = StockType.None;
            }
            return type;
        }
    }
}
