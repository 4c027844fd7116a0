/*
 * Holds a single process-wide sorted map of Stock objects keyed by CodeKey. UpdateByReportData
 * merges a batch of reports, updating known stocks and creating and typing new ones, then raises
 * DataChanged once. The by-id lookups take a bare code, try the SH key before the SZ key, and skip
 * index entries. No locking is done around reads or writes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace myStockLib
{
    public delegate void StockContainerDataEventHandler(object sender, EventArgs e);
    public class StockContainer : SortedList<string, Stock>
    {
        /// <summary>
        /// Created eagerly in the static initializer. With the constructor private, Instance is the
        /// only way to reach it.
        /// </summary>
        private static volatile StockContainer _instance = new StockContainer();  

        public event StockContainerDataEventHandler DataChanged;      

        private StockContainer()
        {
        }

        public static StockContainer Instance
        {
            get { return _instance; }
        }


        // 数据更新操作
        public void UpdateByReportData(SortedList<string, ReportData> reportData)
        {
            // A known key gets its Name and Report replaced. An unknown key creates a Stock with
            // its type from StockHelper and adds it under stock.CodeKey.
            foreach (ReportData r in reportData.Values)
            {
                try
                {
                    Stock stock = null;
                    if (Instance.ContainsKey(r.CodeKey))    // 更新
                    {
                        stock = Instance[r.CodeKey];
                        stock.Name = r.Name;
                        stock.Report = r;
                    }
                    else    // 新增股票
                    {
                        stock = new Stock();
                        stock.Market = r.Market;
                        stock.Code = r.Code;
                        stock.Name = r.Name;
                        stock.Report = r;
                        stock.Type = StockHelper.GetStockType(stock);
                        Instance.Add(stock.CodeKey, stock);
                    }
                }
                catch (System.Exception ex)
                {
                    // The failing report's name and code are logged, then the exception is thrown
                    // on. Reports handled earlier in the batch stay applied, and DataChanged is
                    // not raised.
                    Trace.WriteLine(r.Name + r.Code + ex);                
                    throw ex;
                }

            }
            
            // Raised once per batch, even when the batch is empty.
            RaiseDataChanged(this, EventArgs.Empty);
        }

        //返回股票名称
        public string GetNameById(string ID)
        {
            Stock stock = null;
            string stockname;
            // SH wins when both markets hold the id. If the SH entry is an SH index, the SZ entry
            // is tried instead, so "000001" can resolve to SZ.
            if (Instance.ContainsKey("SH" + ID) && Instance["SH" + ID].Type != StockType.shIndex)
            {
                stock = Instance["SH" + ID];
                stockname = stock.Name;
            }
            else if (Instance.ContainsKey("SZ" + ID) && Instance["SZ" + ID].Type != StockType.szIndex)
            {
                stock = Instance["SZ" + ID];
                stockname = stock.Name;
            }
            else
            {
                // An unmatched id gives an empty string, not null.
                stockname = "";
            }
            return stockname;
        }

        //返回股票CodeKey
        public string GetCodeKeyById(string ID)
        {
            // Uses the same SH-then-SZ order and index skipping as GetNameById, but returns the
            // matched stock's CodeKey, or an empty string.
            Stock stock = null;
            string stockname;
            if (Instance.ContainsKey("SH" + ID) && Instance["SH" + ID].Type != StockType.shIndex)
            {
                stock = Instance["SH" + ID];
                stockname = stock.CodeKey;
            }
            else if (Instance.ContainsKey("SZ" + ID) && Instance["SZ" + ID].Type != StockType.szIndex)
            {
                stock = Instance["SZ" + ID];
                stockname = stock.CodeKey;
            }
            else
            {
                stockname = "";
            }
            return stockname;
        }

        //返回股票对象
        public Stock GetStockById(string ID)
        {
            // Uses the same lookup order as the two methods above, but returns null when neither
            // market matches.
            Stock stock = null;
            if (Instance.ContainsKey("SH" + ID) && Instance["SH" + ID].Type != StockType.shIndex)
            {
                stock = Instance["SH" + ID];
                return stock;
            }
            else if (Instance.ContainsKey("SZ" + ID) && Instance["SZ" + ID].Type != StockType.szIndex)
            {
                stock = Instance["SZ" + ID];
                return stock;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Just a stored reference; setting it raises no event.
        /// </summary>
        public Stock CurrentStock 
        { 
            get;
            set; 
        }


        // 激发数据改变的事件,OnDataChanged
        public void RaiseDataChanged(object sender, EventArgs e)
        {
            // Handlers run in order on the calling thread, and with no subscribers nothing
            // happens.
            if (DataChanged != null)
            {
                DataChanged(sender, e);
            }
        }
    }
}
