/*
 * Reads fixed-size binary finance records from a file whose folder comes from the registry, and
 * attaches the parsed figures to stocks already held in StockContainer. Load first runs base.Load,
 * then gets the file path from GetCodeFilePath and skips the file header. It reads one FINANCEHEAD
 * block at a time and converts it with GetFinanceData and GetMarket. The result goes to the stock
 * with the same CodeKey. Records whose key is not in the container are dropped, so the container
 * must be filled before Load for anything to change.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32; 

namespace myStockLib.Data.YJ
{
    public class CodeFileLoader : myStockLib.Data.CodeFileLoader 
    {

        #region 结构定义
        /// <summary>
        /// Load seeks past this header by its marshaled size, eight bytes with Pack = 1, rather
        /// than reading its fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct CODEHEAD
        {
            public int version;  /*头结构版本号*/
            public int recordcount;   /*证券总数,紧跟在头结构后*/
        }

        /// <summary>
        /// Each record is read as exactly Marshal.SizeOf(FINANCEHEAD) bytes, so field order, array
        /// sizes and Pack = 1 must match the file byte for byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct FINANCEHEAD
        {
            public UInt16 market;                             /* 证券市场 */
            public UInt16 reserved;                           /* 对齐用 */
            /// <summary>
            /// The six chars go straight into a string through new string(head.Code), with no
            /// trimming.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] Code;     /* 证券代码 */

            /// <summary>
            /// GetFinanceData reads these 39 floats by position only, so the meaning of each index
            /// lives in that method.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
            public float[] finance;
        }

        #endregion

        /// <summary>
        /// The folder comes from the InstallDir value of the registry service key. If the key is
        /// missing or the value is empty, a fixed default folder is used, and a fixed relative path
        /// is appended in both cases.
        /// </summary>
        private string GetCodeFilePath()
        {
            string codePath = string.Empty;
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\KHExtend");
            if (regKey != null)
            {
                codePath = Convert.ToString(regKey.GetValue(@"InstallDir"));
            }

            if (string.IsNullOrEmpty(codePath))
            {
                codePath = @"C:\new_jyplug";
            }

            string filePath = codePath + @"\shb\servertime\tdxblk\code.bat";
            return filePath;
        }

        public override void Load()
        {
            base.Load();            

            FileInfo codeFile = new FileInfo(GetCodeFilePath());
            // A missing file is not an error: Load returns and each stock keeps whatever Finance
            // it already had.
            if (!codeFile.Exists)
            {
                return;
            }

            FileStream fileStream = null;
            try
            {

                fileStream = new FileStream(codeFile.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);

                fileStream.Seek(Marshal.SizeOf(typeof(CODEHEAD)), SeekOrigin.Begin);
                byte[] bytes = new byte[Marshal.SizeOf(typeof(FINANCEHEAD))];

                // The loop runs until Read returns 0, so every full block after the header is
                // treated as one record.
                while (fileStream.Read(bytes, 0, bytes.Length) > 0)
                {
                    FINANCEHEAD head = (FINANCEHEAD)StructHelper.FromBytes(bytes, typeof(FINANCEHEAD));
                    FinanceData data = new FinanceData();
                    GetFinanceData(ref head, data);

                    // Only existing stocks are updated; this loader never adds new entries.
                    if (StockContainer.Instance.ContainsKey(data.CodeKey))
                    {
                        Stock stock = StockContainer.Instance[data.CodeKey];
                        stock.Finance = data;
                    }
                }
            }

            catch (System.Exception ex)
            {
                // The failure is written to Trace and then thrown on to the caller, and the
                // finally block still closes the stream.
                Trace.WriteLine(ex.ToString());
                throw ex;
            }

            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies fields by index and derives the ratios. Several values are scaled by 1000 before
        /// division, and float division by zero gives Infinity or NaN rather than an exception.
        /// </summary>
        private void GetFinanceData(ref FINANCEHEAD head, FinanceData data)
        {
            data.Market = GetMarket(head.market);
            data.Code = new string(head.Code);

            // ReportDate is the day of loading as an eight-digit yyyyMMdd integer, not a date
            // taken from the file.
            data.ReportDate = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
            data.MainIncome = head.finance[21];     // 主营收入（万元） 
            // For example, finance[22] = 50 and MainIncome = 200000 give 100 * 50 * 1000 / 200000
            // = 25.
            data.ProfitMargin = 100f * head.finance[22] * 1000f / data.MainIncome;      // 销售毛利率(%)
            data.NetAssetYield = head.finance[38];  // 净资产收益率
            data.ShareCountTotal = head.finance[2];   /* 总股本 */
            data.ShareCountA = head.finance[8];       /* A股 */
            data.ShareCountB = head.finance[6];       /* B股 */
            data.ShareCountH = head.finance[7];       /* H股 */
            data.ShareCountNational = head.finance[3];  /* 国家股 */
            data.ShareCountCorp = head.finance[5];      /* 法人股 */
            data.ProfitPsud = head.finance[33];         /* 折旧净收益 */
            // Asset is stored already scaled by 1000, so RatioLongDebt scales finance[17] the same
            // way: finance[17] = 30 with finance[11] = 300 gives 100 * 30000 / 300000 = 10.
            data.Asset = head.finance[11] * 1000f;      /* 总资产 */
            data.RatioHolderRight = head.finance[37];   /* 股东权益% */
            data.RatioLongDebt = 100f * head.finance[17] * 1000f / data.Asset; /* 长期负债比 */
            // RatioDebt is derived, not read: a RatioHolderRight of 40 gives 60.
            data.RatioDebt = 100f - data.RatioHolderRight;                /* 负债比 */
            data.NetAssetPs = head.finance[35];                         /* 每股净资产 */
            data.NetAssetPsRegulate = head.finance[36];                 /* 调整每股净资产 */
            data.Eps = head.finance[34];                                /* 每股收益 */
            // The finance[25] amount is scaled by 1000 and spread over total shares. If
            // ShareCountTotal is 0, the result is Infinity or NaN.
            data.EpsDeduct = data.Eps - head.finance[25] * 1000f / data.ShareCountTotal;    /* 扣除每股收益 */
            data.NetProfit = head.finance[31];                          /* 净利润 */
            data.MainProfit = head.finance[22];                         /* 主营利润 */
            data.TotalProfit = head.finance[29];                        /* 利润总额  */
        }

        /// <summary>
        /// Only the two listed codes map to SH and SZ, and every other value becomes Unknown.
        /// </summary>
        private StockMarket GetMarket(UInt16 marketIndex)
        {
            StockMarket stockMarket;
            switch (marketIndex)
            {
                case 0x4853:
                    stockMarket = StockMarket.SH;
                    break;
                case 0x5A53:
                    stockMarket = StockMarket.SZ;
                    break;
                default:
                    stockMarket = StockMarket.Unknown;
                    break;
            }
            return stockMarket;
        }

    }
}
