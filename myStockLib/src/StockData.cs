/*
 * Locates and manages the on-disk stock data store under a root directory. A single eagerly built
 * instance holds RootPath, and Init creates per-market data directories. The GetFileName overloads
 * build file paths from the root, a lower-cased market folder and a stock code. The Load and Save
 * methods each create a fresh loader or saver from the Data namespace and pass the call on. Paths
 * are joined by plain string concatenation, so RootPath must end with a separator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace myStockLib
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataType { Unknown, Outline, Code, Report, K, Minute, Tick, XDR, Base, PowerStock, News };

    public class StockData
    {
        /// <summary>
        /// Built once by the static initializer; the private constructor keeps code outside the
        /// class from creating more, and Instance always returns this object.
        /// </summary>
        private static StockData instance = new StockData();

        /// <summary>
        /// The setter does no checking; a root without a trailing separator runs the folder name
        /// into it, so a root of "D:\\stk" yields "D:\\stkdata\\…".
        /// </summary>
        private string rootPath;
        /// <summary>
        /// 数据根目录(以'\'结尾)。
        /// </summary>
        public string RootPath
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return rootPath; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { rootPath = value; }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StockData()
        {
            // The application domain's base directory is the default root until RootPath is set.
            this.RootPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        }
        /// <summary>
        /// StockData对象静态实例
        /// </summary>
        public static StockData Instance
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return StockData.instance; }
        }
        /// <summary>
        /// 初始化DLL
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual void Init()
        {
            // Init does nothing if the root is empty or does not exist; it never creates the root
            // itself.
            if (String.IsNullOrEmpty(this.RootPath))
                return;
            
            if (!Directory.Exists(this.RootPath))
                return;

            // For each market it makes the six listed folders. CreateDirectory also makes the
            // missing data\\<market> parent on the way, so a fresh root ends up with
            // data\\<market>\\day\\ and so on.
            foreach (StockMarket market in StockProfile.Markets)
            {                
                string[] dirs = {"pwr\\", "news\\", "day\\", "5min\\", "1min\\", "tick\\"};
                foreach (var dataDir in dirs)
                {
                    string str = this.RootPath + GetMarketDataDir(market) + dataDir;
                    if (!Directory.Exists(str))
                        Directory.CreateDirectory(str);
                }
            }
        }
        /// <summary>
        /// 释放DLL
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual void Release()
        {
        }
        /// <summary>
        /// 获取指定数据文件名
        /// </summary>
        /// <param name="market">市场</param>
        /// <param name="dataType">数据类型(目前只支持Outline, Code类型的数据)</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string GetFileName(StockMarket market, DataType dataType)
        {
            // Only Outline and Code have a per-market file; every other DataType leaves the result
            // null.
            string fileName = null;
            switch (dataType)
            {
                case DataType.Outline:
                    fileName = RootPath + GetMarketDataDir(market) + "others.bin";
                    break;
                case DataType.Code:
                    fileName = RootPath + GetMarketDataDir(market) + "stocklist.bin";
                    break;
            }
            return fileName;
        }
        /// <summary>
        /// 获取指定数据文件名
        /// </summary>
        /// <param name="stock">股票</param>
        /// <param name="dataType">数据类型(目前支持非回显指标外的所有类型的数据)</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string GetFileName(Stock stock, DataType dataType)
        {
            // Passes KType.None, so a DataType.K request through this overload matches no period
            // case below.
            return GetFileName(stock, dataType, KType.None);
        }
        /// <summary>
        /// 获取指定数据文件名
        /// </summary>
        /// <param name="stock">股票</param>
        /// <param name="dataType">数据类型(目前支持非回显指标外的所有类型的数据)</param>
        /// <param name="kType">当数据类型为KData时，需要提供K线数据类型</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string GetFileName(Stock stock, DataType dataType, KType kType)
        {
            string fileName = null;
            switch (dataType)
            {
                // Base and PowerStock share one file, base\\<code>.txt.
                case DataType.Base:
                case DataType.PowerStock:
                    fileName = RootPath + GetMarketDataDir(stock.Market) + "base\\" + stock.Code + ".txt";
                    break;
                case DataType.News:
                    fileName = RootPath + GetMarketDataDir(stock.Market) + "news\\" + stock.Code + ".news";
                    break;
                case DataType.XDR:
                    fileName = RootPath + GetMarketDataDir(stock.Market) + "pwr\\" + stock.Code + ".pwr";
                    break;
                // For K data the file is chosen by kType. A kType matching no case, such as None,
                // returns the market directory itself, not null. Example: code "ABC" with Day
                // gives RootPath + "data\\<market>\\day\\ABC.day".
                case DataType.K:
                    fileName = RootPath + GetMarketDataDir(stock.Market);
                    switch (kType)
                    {
                        case KType.Month:
                            fileName += "mon\\" + stock.Code + ".mon";
                            break;
                        case KType.Week:
                            fileName += "wee\\" + stock.Code + ".wee";
                            break;
                        case KType.Day:
                            fileName += "day\\" + stock.Code + ".day";
                            break;
                        case KType.Min5:
                            fileName += "5min\\" + stock.Code + ".5min";
                            break;
                        case KType.Min:
                            fileName += "1min\\" + stock.Code + ".1min";
                            break;
                        case KType.Tick:
                            fileName += "tick\\" + stock.Code + ".tick";
                            break;
                    }
                    break;
            }
            // DataTypes with no case (Unknown, Outline, Code, Report, Minute, Tick) return null
            // here; tick files are reached through K with KType.Tick instead.
            return fileName;
        }
        /// <summary>
        /// 加载股票信息数据
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void LoadCodeData()
        {
            // No market or path is passed, so which file is read is left to CodeFileLoader.
            Data.CodeFileLoader loader = null;
            loader = new Data.CodeFileLoader();
            loader.Load();
        }
        /// <summary>
        /// 保存股票信息数据
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void SaveCodeData()
        {
            Data.CodeFileSaver saver = null;
            saver = new Data.CodeFileSaver();
            saver.Save();
        }
        /// <summary>
        /// 加载K线数据
        /// </summary>
        /// <param name="stock">股票</param>
        /// <param name="kType">K线类型</param>
        /// <returns>返回K线数据清单</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public List<KData> LoadKData(Stock stock, KType kType)
        {
            // Forwards count -1, the documented value for every bar.
            return LoadKData(stock, kType, -1);
        }
        /// <summary>
        /// 加载K线数据
        /// </summary>
        /// <param name="stock">股票</param>
        /// <param name="kType">K线类型</param>
        /// <param name="count">K线数量(0 - 最新一根K线, 1 - 前一根K线 -1 全部)</param>
        /// <returns>返回K线数据清单</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public List<KData> LoadKData(Stock stock, KType kType, int count)
        {
            Data.KFileLoader loader = null;
            loader = new Data.KFileLoader();
            // A new loader is made per call, so nothing read is cached in StockData.
            return loader.Load(stock, kType, count);
        }
        /// <summary>
        /// 保存K线数据
        /// </summary>
        /// <param name="stock">股票</param>
        /// <param name="kType">K线类型</param>
        /// <param name="kData">K线数据</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void SaveKData(Stock stock, KType kType, List<KData> kData)
        {
            Data.KFileSaver saver = null;
            saver = new Data.KFileSaver();
            // Only 1-minute bars go through the overload with the extra true argument; every other
            // period uses the three-argument Save.
            if (kType == KType.Min)
                saver.Save(stock, kType, kData, true);
            else
                saver.Save(stock, kType, kData);
        }
        /// <summary>
        /// 加载除权信息
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public List<XdrData> LoadXdrData(Stock stock)
        {
            // Like the K-line methods, XDR and base-data access build a fresh loader or saver on
            // each call and return its result unchanged.
            Data.XdrFileLoader loader = null;
            loader = new Data.XdrFileLoader();
            return loader.Load(stock);
        }
        /// <summary>
        /// 保存除权数据
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="xdrData"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void SaveXdrData(Stock stock, List<XdrData> xdrData)
        {
            Data.XdrFileSaver saver = null;
            saver = new Data.XdrFileSaver();
            saver.Save(stock, xdrData);
        }

        /// <summary>
        /// 加载基础数据
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public List<BaseData> LoadBaseData(Stock stock)
        {
            Data.BaseFileLoader loader = null;
            loader = new Data.BaseFileLoader();
            return loader.Load(stock);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string GetMarketDataDir(StockMarket market)
        {
            // Example: a market whose ToString is "Xy" gives "data\\xy\\" on Windows, where
            // DirectorySeparatorChar is the backslash; on other platforms the last separator
            // differs from the hard-coded one.
            return "data\\" + market.ToString().ToLower() + Path.DirectorySeparatorChar;
        }
    }
}
