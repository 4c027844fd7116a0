/*
 * Turns market data pushed by a native driver as window messages into the library's stock objects
 * and data files. A window is created first with CreateWindow. StartWorking then hands that
 * window's handle to StockReceiverDriver, and StopWorking reverses it; both raise StatusChanged
 * when IsWorking flips. Each message goes through OnReceiveData. It copies a ReceiveData block
 * from LParam and dispatches on WParam and, for file data, on the block's m_wDataType. Quotes go
 * to StockContainer and K-line, tick, ex-rights and base data go to StockData, and each handled
 * batch then raises DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using myStockLib.Data;
using System.IO;

namespace myStockLib
{
    /// <summary>
    /// Holds the receiver's only mutable state: the message window, the working flag and the two
    /// events. The static Instance is shared, but the public constructor also allows separate
    /// receivers with their own windows.
    /// </summary>
    public class StockReceiver
    {
        // 数据类型定义
        public const int RCV_REPORT = 0x3F001234;// 接收实时行情数据
        /// <summary>
        /// The RCV_* values are compared with the message's WParam in OnReceiveData, not with any
        /// field of the received block.
        /// </summary>
        public const int RCV_FILEDATA = 0x3F001235;// 接收文件数据
        public const int RCV_FENBIDATA = 0x3F001301;// 接收成交明数据

        /// <summary>
        /// The FILE_* values are matched against ReceiveData.m_wDataType, and only when WParam is
        /// RCV_FILEDATA.
        /// </summary>
        public const int FILE_HISTORY_EX = 2; // 多日历史分时数据（返回的数据格式与daydata 目录下.day 日线数据格式相同）
        public const int FILE_MINUTE_EX = 4; // 历史分笔成交数据（返回数据格式与mindata目录下.min 文件格式相同
        public const int FILE_POWER_EX = 6;// 当日除权除息数据（返回数据格式与base 目录下的.dif 文件格式相同）
        public const int FILE_5MINUTE_EX = 81;// 连续5 日的分时数据（返回数据格式与fzline 目录下.lc5 文件相同）
        public const int FILE_BASE_EX = 4096;// 基础数据（返回数据格式与base目录下die .dat 文件格式相同）
        public const int FILE_NEWS_EX = 4098;// 资讯信息（当日所有地雷，返回文件格式为Zip 压缩的 *.dat 文件）
        public const int FILE_HTML_EX = 4100;// 个股资讯（资讯内容为HTML 的ZIP 压缩文件）

        // 文件头标志值
        public const uint EKE_HEAD_TAG = 0xFFFFFFFF;

        // 市场代码
        public const int MARKET_SH = 18515;// 上交所
        /// <summary>
        /// ConvertMarketToInternal maps this value and MARKET_SH to StockMarket values; the
        /// received market codes are compared against these two constants only.
        /// </summary>
        public const int MARKET_SZ = 23123;// 深交所

        // 通信使用的数据结构
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct ReceiveData
        {
            /// <summary>
            /// For RCV_FILEDATA messages this value selects the file handler in the inner switch of
            /// OnReceiveData.
            /// </summary>
            public int m_wDataType;//数据类型
            /// <summary>
            /// Number of fixed-size records at m_pData; each record handler loops exactly this many
            /// times, and in file streams head records are counted too.
            /// </summary>
            public int m_nPacketNum;//总数据包数量
            /// <summary>
            /// The base-data handler reads this as the market code, after converting it to ushort.
            /// </summary>
            public int m_dwAttrib;//属性标识
            /// <summary>
            /// Byte count that the base and news handlers copy verbatim from m_pData into a file.
            /// </summary>
            public int m_dwLen;//数据长度
            public int m_dwSerialNoorTime;//序列号或者时间
            /// <summary>
            /// Inline 260-character ANSI buffer; the base-data handler takes the text before the
            /// first '.' as the stock code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string m_szFileName;//文件名称
            public int m_bDISK;//存放为实磁盘标志
            /// <summary>
            /// Start of the packed records; each handler walks it by adding i times a record size,
            /// so the records are read while OnReceiveData runs.
            /// </summary>
            public IntPtr m_pData;//真实数据
        };

        // 股票数据包结构定义
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct ReceiveReportPack
        {
            /// <summary>
            /// Sequential layout with fixed inline string and array sizes decides every later field
            /// offset, so field order and sizes must match the sender's layout exactly.
            /// </summary>
            public ushort m_cbSize;
            public int m_time;
            public ushort m_wMarket;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string m_szLabel;//股票代码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string m_szName;//股票名称
            public float m_fLastClose;//昨日收盘价
            public float m_fOpen;//开盘价
            public float m_fHigh;//最高价
            public float m_fLow;//最低价
            public float m_fNewPrice;//最新价
            public float m_fVolume;//成炎量
            public float m_fAmount;//成交金
            /// <summary>
            /// Levels one to three arrive as inline three-element arrays and levels four and five
            /// as separate fields; SetReportPack merges them into five-slot arrays.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public float[] m_fBuyPrice;//委买价，下标为档位，0，1，2，...
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public float[] m_fBuyVolume;//委买量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public float[] m_fSellPrice;//委卖价
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public float[] m_fSellVolume;//委卖量
            public float m_fBuyPrice4;//委买价4
            public float m_fBuyVolume4;//委买量4
            public float m_fSellPrice4;//委卖价4
            public float m_fSellVolume4;//委卖量4
            public float m_fBuyPrice5;//委买价5
            public float m_fBuyVolume5;//委买量5
            public float m_fSellPrice5;//委卖价5
            public float m_fSellVolume5;//委卖量5
        };

        // 文件头
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct ReceiveFileHead
        {
            /// <summary>
            /// A head is read over the same bytes as a data record in the stream, and only a tag
            /// equal to EKE_HEAD_TAG makes a slot count as a head.
            /// </summary>
            public uint m_dwHeadTag;	//文件头标志 0xFFFFFFFF
            public ushort m_wMarket;		//股票代码所属市场
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string m_szLabel;	//股票代码
        };

        // K线数据包
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct ReceiveHistoryFilePack
        {
            public int m_time;

            public float m_fOpen;//开盘价
            public float m_fHigh;//最高价
            public float m_fLow;//最低价
            public float m_fClose;//收盘价
            public float m_fVolume;//成交量
            public float m_fAmount;//成交金额

            /// <summary>
            /// Copied into KData.Advance and KData.Decline by SetKDataFilePack.
            /// </summary>
            public ushort m_wAdvance;//上涨家数
            public ushort m_wDecline;//下跌家数
        };

        // 分笔成交数据包
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct ReceiveMinuteFilePack
        {
            /// <summary>
            /// Shared by FILE_MINUTE_EX and RCV_FENBIDATA streams; its single price fills all four
            /// price fields of a KData.
            /// </summary>
            public int m_time;
            public float m_fPrice;//最新价
            public float m_fVolume;//成交量
            public float m_fAmount;//成交金额
        };

        // 股本除权除息数据包
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct ReceivePowerFilePack
        {
            /// <summary>
            /// Copied field for field into an XdrData by SetPowerDataFilePack.
            /// </summary>
            public int m_time;
            public float m_fGive;//送股
            public float m_fPei;//配股
            public float m_fPeiPrice;//配股价
            public float m_fProfit;//分红
        };

        /// <summary>
        /// Raised once per handled batch, after the data has been stored, with a DataType naming
        /// the kind of batch.
        /// </summary>
        public event ReceiverDataEventHandler DataChanged;
        /// <summary>
        /// Raised only when IsWorking actually changes in StartWorking or StopWorking.
        /// </summary>
        public event ReceiverStatusEventHandler StatusChanged;

        /// <summary>
        /// Its handle is what the driver is initialised with; while it is null both StartWorking
        /// and StopWorking return false and do nothing.
        /// </summary>
        private StockReceiverForm _Window = null;

        private static StockReceiver _Instance = new StockReceiver();
        /// <summary>
        /// Set only after both driver calls in StartWorking succeed, and cleared in StopWorking.
        /// </summary>
        private bool _IsWorking = false;

        public StockReceiver()
        {
        }

        /// <summary>
        /// Idempotent: a second call keeps the existing window. It must run before StartWorking,
        /// which needs the handle.
        /// </summary>
        public void CreateWindow()
        {
            if (_Window == null)
                _Window = new StockReceiverForm();
        }

        /// <summary>
        /// Call StopWorking first: once _Window is null, StopWorking returns false without calling
        /// Quit or UnloadDriver.
        /// </summary>
        public void DestroyWindow()
        {
            if (_Window != null)
            {
                _Window.Close();
                _Window.Dispose();
                _Window = null;
            }
        }

        public static StockReceiver Instance
        {
            get
            {
                return _Instance;
            }
        }

        public bool IsWorking
        {
            get
            {
                return _IsWorking;
            }
        }

        /// <summary>
        /// Returns true if the receiver is working after the call. If it is already working, it
        /// returns true without touching the driver again. Because of &amp;&amp;, Init is not
        /// called when LoadDriver fails, and the flag stays false unless both succeed.
        /// </summary>
        public bool StartWorking()
        {
            if (_Window == null)
                return false;

            if (!_IsWorking)
            {
                if (StockReceiverDriver.LoadDriver() && StockReceiverDriver.Init(_Window.Handle))
                { 
                    _IsWorking = true;
                    OnStatusChanged(this, new ReceiverStatusEventArgs(_IsWorking));
                }
            }

            return _IsWorking;
        }

        /// <summary>
        /// Returns true when the receiver ends up stopped, including when it was already stopped;
        /// it returns false only when there is no window.
        /// </summary>
        public bool StopWorking()
        {
            if (_Window == null)
                return false;

            if (_IsWorking)
            {
                // Quit is given the same handle that Init received and runs before UnloadDriver,
                // while the driver is still loaded.
                StockReceiverDriver.Quit(_Window.Handle);
                StockReceiverDriver.UnloadDriver();
                _IsWorking = false;
                OnStatusChanged(this, new ReceiverStatusEventArgs(_IsWorking));
            }

            return !_IsWorking;
        }

        /// <summary>
        /// LParam must point to a ReceiveData block and WParam holds the message kind; kinds not
        /// listed in the switch fall through with nothing done.
        /// </summary>
        public void OnReceiveData(ref Message m)
        {
            // Only the fixed part of the block is copied; m_pData stays a raw pointer that the
            // handlers read during this call.
            ReceiveData recvData = (ReceiveData)Marshal.PtrToStructure(m.LParam, typeof(ReceiveData));
            int dataType = m.WParam.ToInt32();
            switch (dataType)
            {
                case RCV_REPORT:
                    Handle_RCV_REPORT(ref recvData);
                    break;

                case RCV_FENBIDATA:
                    Handle_FILE_MINUTE_EX_Fenbi(ref recvData);
                    break;

                case RCV_FILEDATA:
                    switch(recvData.m_wDataType)
                    {
                        case FILE_HISTORY_EX:
                            // The history handler is given KType.Day here, so these records are
                            // stored as day K-lines.
                            Handle_FILE_HISTORY_EX(ref recvData, KType.Day);
                            break;

                        case FILE_5MINUTE_EX:
                            break;

                        case FILE_MINUTE_EX:
                            Handle_FILE_MINUTE_EX(ref recvData);
                            break;

                        case FILE_POWER_EX:
                            Handle_FILE_POWER_EX(ref recvData);
                            break;

                        case FILE_BASE_EX:
                            Handle_FILE_BASE_EX(ref recvData);
                            break;

                        case FILE_NEWS_EX:
                            break;

                        case FILE_HTML_EX:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Example: 18515 gives StockMarket.SH and 23123 gives StockMarket.SZ; any other value,
        /// including zero, gives StockMarket.Unknown.
        /// </summary>
        public static StockMarket ConvertMarketToInternal(ushort wMarket)
        {
            switch (wMarket)
            {
                case MARKET_SH:
                    return StockMarket.SH;

                case MARKET_SZ:
                    return StockMarket.SZ;
            }

            return StockMarket.Unknown;
        }

        /// <summary>
        /// The null check skips raising the event when no handler is attached.
        /// </summary>
        protected void OnDataChanged(object sender, ReceiverDataEventArgs e)
        {
            if (DataChanged != null)
                DataChanged(sender, e);
        }

        protected void OnStatusChanged(object sender, ReceiverStatusEventArgs e)
        {
            if (StatusChanged != null)
                StatusChanged(sender, e);
        }

        /// <summary>
        /// Collects one batch of quotes into a SortedList keyed by CodeKey and hands the whole list
        /// to StockContainer in a single call, followed by one DataChanged.
        /// </summary>
        private void Handle_RCV_REPORT(ref ReceiveData recvData)
        {
            SortedList<string, ReportData> reports = new SortedList<string, ReportData>();

            for (int i = 0; i < recvData.m_nPacketNum; i++)
            {
                // Record i is read at i*158-2 bytes from m_pData; for i = 1 that is 156 bytes and
                // for i = 2 it is 314 bytes.
                ReceiveReportPack reportPack = (ReceiveReportPack)Marshal.PtrToStructure(new IntPtr((int)recvData.m_pData + i*158-2), typeof(ReceiveReportPack));
                
                // Slots whose label decodes to an empty string are skipped and never reach the
                // container.
                if (!String.IsNullOrEmpty(reportPack.m_szLabel))
                {
                    ReportData report = new ReportData();

                    SetReportPack(ref reportPack, report);
                    // SortedList.Add throws ArgumentException if two records in one batch share a
                    // CodeKey, which aborts the whole batch.
                    reports.Add(report.CodeKey, report);
                }
            }

            StockContainer.Instance.UpdateByReportData(reports);
            OnDataChanged(this, new ReceiverDataEventArgs(DataType.Report));
        }

        /// <summary>
        /// Copies one quote into a ReportData; m_fLastClose goes into report.Close. The report's
        /// four depth arrays must already hold at least five slots.
        /// </summary>
        private void SetReportPack(ref ReceiveReportPack reportPack, ReportData report)
        {
            report.Market = ConvertMarketToInternal(reportPack.m_wMarket);
            report.Code = reportPack.m_szLabel;
            report.Name = reportPack.m_szName;
            report.Time = reportPack.m_time;
            report.Close = reportPack.m_fLastClose;
            report.Open = reportPack.m_fOpen;
            report.High = reportPack.m_fHigh;
            report.Low = reportPack.m_fLow;
            report.New = reportPack.m_fNewPrice;
            report.Volume = reportPack.m_fVolume;
            report.Amount = reportPack.m_fAmount;

            // Slots 0 to 2 come from the inline arrays and slots 3 and 4 from the separate
            // level-four and level-five fields; the same holds for the three blocks below.
            report.BuyPrice[0] = reportPack.m_fBuyPrice[0];
            report.BuyPrice[1] = reportPack.m_fBuyPrice[1];
            report.BuyPrice[2] = reportPack.m_fBuyPrice[2];
            report.BuyPrice[3] = reportPack.m_fBuyPrice4;
            report.BuyPrice[4] = reportPack.m_fBuyPrice5;

            report.BuyVolume[0] = reportPack.m_fBuyVolume[0];
            report.BuyVolume[1] = reportPack.m_fBuyVolume[1];
            report.BuyVolume[2] = reportPack.m_fBuyVolume[2];
            report.BuyVolume[3] = reportPack.m_fBuyVolume4;
            report.BuyVolume[4] = reportPack.m_fBuyVolume5;

            report.SellPrice[0] = reportPack.m_fSellPrice[0];
            report.SellPrice[1] = reportPack.m_fSellPrice[1];
            report.SellPrice[2] = reportPack.m_fSellPrice[2];
            report.SellPrice[3] = reportPack.m_fSellPrice4;
            report.SellPrice[4] = reportPack.m_fSellPrice5;

            report.SellVolume[0] = reportPack.m_fSellVolume[0];
            report.SellVolume[1] = reportPack.m_fSellVolume[1];
            report.SellVolume[2] = reportPack.m_fSellVolume[2];
            report.SellVolume[3] = reportPack.m_fSellVolume4;
            report.SellVolume[4] = reportPack.m_fSellVolume5;
        }

        /// <summary>
        /// Saves ex-rights records per stock as the stream is walked. One Stock instance is
        /// rewritten at each head, and the shared list is flushed to StockData whenever a new head
        /// or the end of the stream is reached.
        /// </summary>
        private void Handle_FILE_POWER_EX(ref ReceiveData recvData)
        {
            List<XdrData> xdrs = new List<XdrData>();
            Stock stock = new Stock();

            try
            {
                // Head and data records share this stride, so every slot, including a head, is
                // stepped over by the size of a power record.
                int elementSize = Marshal.SizeOf(typeof(ReceivePowerFilePack));

                for (int i = 0; i < recvData.m_nPacketNum; i++)
                {
                    IntPtr pData = new IntPtr((int)recvData.m_pData + i * elementSize);
                    // A head tag of 0xFFFFFFFF marks the start of a new stock, and every record
                    // until the next head belongs to that stock.
                    ReceiveFileHead filehead = ReadFileHead(pData);
                    // The slot is also read as a data record on every pass, but that value is used
                    // only when the slot is not a head.
                    ReceivePowerFilePack xdr = (ReceivePowerFilePack)Marshal.PtrToStructure(pData, typeof(ReceivePowerFilePack));

                    if (filehead.m_dwHeadTag == EKE_HEAD_TAG)
                    {
                        // Flushes the previous stock's records before the head overwrites Market
                        // and Code; a head with no records after it saves nothing.
                        if (xdrs.Count > 0)
                        {
                            StockData.Instance.SaveXdrData(stock, xdrs);
                            // Clearing lets the same list collect the next stock's records.
                            xdrs.Clear();
                        }

                        stock.Market = ConvertMarketToInternal(filehead.m_wMarket);
                        stock.Code = filehead.m_szLabel;
                    }
                    else
                    {
                        XdrData xdrData = new XdrData();
                        SetPowerDataFilePack(ref xdr, xdrData);
                        xdrs.Add(xdrData);
                    }
                }

                // The last stock has no following head, so its records are saved here.
                if (xdrs.Count > 0)
                {
                    StockData.Instance.SaveXdrData(stock, xdrs);
                    xdrs.Clear();
                }
                // Raised even when nothing was saved, for example when m_nPacketNum is zero.
                OnDataChanged(this, new ReceiverDataEventArgs(DataType.XDR));
            }
            catch(Exception e)
            {
                // Logs the code of the stock being parsed, then rethrows, so DataChanged is not
                // raised for a failed batch.
                Trace.WriteLine(String.Format("FILE_POWER_EX failed for {0} -> {1}", stock.Code, e.ToString()));
                throw e;
            }
        }

        /// <summary>
        /// Reads the record at pData as a file head only when it starts with the head tag: a data
        /// record's bytes need not decode as label text. Any other record gives an empty head.
        /// </summary>
        private static ReceiveFileHead ReadFileHead(IntPtr pData)
        {
            // The first four bytes are read as an int and cast to uint so that they can be
            // compared with 0xFFFFFFFF, which as an int would be -1.
            if ((uint)Marshal.ReadInt32(pData) != EKE_HEAD_TAG)
                return new ReceiveFileHead();
            return (ReceiveFileHead)Marshal.PtrToStructure(pData, typeof(ReceiveFileHead));
        }

        private void SetPowerDataFilePack(ref ReceivePowerFilePack e, XdrData m)
        {
            m.Time = e.m_time;
            m.Give = e.m_fGive;
            m.Pei = e.m_fPei;
            m.PeiPrice = e.m_fPeiPrice;
            m.Profit = e.m_fProfit;
        }

        /// <summary>
        /// Groups tick records by stock into a dictionary and saves the whole dictionary as
        /// KType.Min after the full stream has been parsed. The stream must begin with a head,
        /// because kdatas and stock stay null until one is seen.
        /// </summary>
        private void Handle_FILE_MINUTE_EX(ref ReceiveData recvData)
        {
            Dictionary<Stock, List<KData>> kqueue = new Dictionary<Stock, List<KData>>();
            List<KData> kdatas = null;
            Stock stock = null;
            try{
                int elementSize = Marshal.SizeOf(typeof(ReceiveMinuteFilePack));

                for (int i = 0; i < recvData.m_nPacketNum; i++)
                {
                    IntPtr pData = new IntPtr((int)recvData.m_pData + i * elementSize);
                    ReceiveFileHead filehead = ReadFileHead(pData);
                    ReceiveMinuteFilePack kdata = (ReceiveMinuteFilePack)Marshal.PtrToStructure(pData, typeof(ReceiveMinuteFilePack));

                    if (filehead.m_dwHeadTag == EKE_HEAD_TAG)
                    {
                        // A stock is queued only if it gathered at least one record, so a head
                        // followed directly by another head is dropped.
                        if (kdatas != null && stock != null && kdatas.Count > 0)
                        {
                            kqueue.Add(stock, kdatas);
                        }
                        stock = new Stock();
                        stock.Market = ConvertMarketToInternal(filehead.m_wMarket);
                        stock.Code = filehead.m_szLabel;
                        kdatas = new List<KData>();
                    }
                    else
                    {
                        KData k = new KData();
                        SetMinutePackData(ref kdata, k);
                        // Throws NullReferenceException if a data record comes before any head,
                        // which leaves the catch block to log and rethrow.
                        kdatas.Add(k);
                    }
                }

                if (kdatas != null && stock != null && kdatas.Count > 0)
                {
                    kqueue.Add(stock, kdatas);
                }

                // Nothing is written until the entire batch has parsed, so a failure anywhere in
                // the batch saves none of it.
                SaveKData(kqueue, KType.Min);
                OnDataChanged(this, new ReceiverDataEventArgs(DataType.Minute));
            }
            catch(Exception e)
            {
                Trace.WriteLine(String.Format("FILE_MINUTE_EX failed for {0} -> {1}", stock.Code, e.ToString()));
                throw e;
            }
            finally
            {
                kqueue = null;
            }
        }

        /// <summary>
        /// Copies every price, volume and breadth field of a history record; Close comes from
        /// m_fClose.
        /// </summary>
        private void SetKDataFilePack(ref ReceiveHistoryFilePack e, KData k)
        {
            k.Time = e.m_time;
            k.Close = e.m_fClose;
            k.Open = e.m_fOpen;
            k.High = e.m_fHigh;
            k.Low = e.m_fLow;
            k.Volume = e.m_fVolume;
            k.Amount = e.m_fAmount;
            k.Advance = e.m_wAdvance;
            k.Decline = e.m_wDecline;
        }

        /// <summary>
        /// Calls StockData.SaveKData once per stock, in the dictionary's enumeration order, with
        /// the same ktype for all of them.
        /// </summary>
        private void SaveKData(Dictionary<Stock, List<KData>> kqueue, KType ktype)
        {
            KFileLoader kfLoader = new KFileLoader();
            foreach (KeyValuePair<Stock, List<KData>> keyPair in kqueue)
            {
                StockData.Instance.SaveKData(keyPair.Key, ktype, keyPair.Value);
            }
        }

        /// <summary>
        /// Follows the same head-and-group walk as the minute handler, but uses history records,
        /// stores them under ktype and raises DataType.K. A data record before the first head
        /// likewise finds kdatas null.
        /// </summary>
        private void Handle_FILE_HISTORY_EX(ref ReceiveData recvData, KType ktype)
        {
            Dictionary<Stock, List<KData>> kqueue = new Dictionary<Stock, List<KData>>();
            List<KData> kdatas = null;
            Stock stock = null;
            
            try
            {
                int elementSize = Marshal.SizeOf(typeof(ReceiveHistoryFilePack));

                for (int i = 0; i < recvData.m_nPacketNum; i++)
                {
                    IntPtr pData = new IntPtr((int)recvData.m_pData + i * elementSize);
                    ReceiveFileHead filehead = ReadFileHead(pData);
                    ReceiveHistoryFilePack kdata = (ReceiveHistoryFilePack)Marshal.PtrToStructure(pData, typeof(ReceiveHistoryFilePack));

                    if (filehead.m_dwHeadTag == EKE_HEAD_TAG)
                    {
                        if (kdatas != null && stock != null && kdatas.Count > 0)
                        {
                            kqueue.Add(stock, kdatas);
                        }
                        stock = new Stock();
                        stock.Market = ConvertMarketToInternal(filehead.m_wMarket);
                        stock.Code = filehead.m_szLabel;
                        kdatas = new List<KData>();
                    }
                    else
                    {
                        KData k = new KData();
                        SetKDataFilePack(ref kdata, k);
                        kdatas.Add(k);
                    }
                }

                if (kdatas != null && stock != null && kdatas.Count > 0)
                {
                    kqueue.Add(stock, kdatas);
                }

                SaveKData(kqueue, ktype);
                OnDataChanged(this, new ReceiverDataEventArgs(DataType.K));
            }
            catch(Exception e)
            {
                Trace.WriteLine(String.Format("FILE_HISTORY_EX Day failed for {0} -> {1}", stock.Code, e.ToString()));
                throw e;
            }
            finally
            {
                kqueue = null;
            }
        }

        /// <summary>
        /// A tick has one price, so it fills all four price fields: a price of 10.5 gives Open =
        /// High = Low = Close = 10.5. Advance and Decline are left as KData sets them.
        /// </summary>
        private void SetMinutePackData(ref ReceiveMinuteFilePack e, KData m)
        {
            m.Time = e.m_time;
            m.High = e.m_fPrice;
            m.Low = e.m_fPrice;
            m.Open = e.m_fPrice;
            m.Close = e.m_fPrice;
            m.Volume = e.m_fVolume;
            m.Amount = e.m_fAmount;
        }

        /// <summary>
        /// Unlike the other stream handlers, this one starts with an empty list and a blank Stock.
        /// Records before the first head are therefore collected and, if any exist, queued under a
        /// Stock whose fields were never set from a head. The batch is saved as KType.Tick.
        /// </summary>
        private void Handle_FILE_MINUTE_EX_Fenbi(ref ReceiveData recvData)
        {
            Dictionary<Stock, List<KData>> kqueue = new Dictionary<Stock, List<KData>>();
            List<KData> kdatas = new List<KData>();
            Stock stock = new Stock();

            try
            {
                int elementSize = Marshal.SizeOf(typeof(ReceiveMinuteFilePack));

                for (int i = 0; i < recvData.m_nPacketNum; i++)
                {
                    IntPtr pData = new IntPtr((int)recvData.m_pData + i * elementSize);
                    ReceiveFileHead filehead = ReadFileHead(pData);
                    ReceiveMinuteFilePack kdata = (ReceiveMinuteFilePack)Marshal.PtrToStructure(pData, typeof(ReceiveMinuteFilePack));

                    if (filehead.m_dwHeadTag == EKE_HEAD_TAG)
                    {
                        if (kdatas != null && stock != null && kdatas.Count > 0)
                        {
                            kqueue.Add(stock, kdatas);
                        }
                        stock = new Stock();
                        stock.Market = ConvertMarketToInternal(filehead.m_wMarket);
                        stock.Code = filehead.m_szLabel;
                        kdatas = new List<KData>();
                    }
                    else
                    {
                        KData k = new KData();
                        SetMinutePackData(ref kdata, k);
                        kdatas.Add(k);
                    }
                }

                if (kdatas != null && stock != null && kdatas.Count > 0)
                {
                    kqueue.Add(stock, kdatas);
                }

                SaveKData(kqueue, KType.Tick);
                OnDataChanged(this, new ReceiverDataEventArgs(DataType.Tick));
            }
            catch (Exception e)
            {
                Trace.WriteLine(String.Format("RCV_FENBIDATA failed for {0} -> {1}", stock.Code, e.ToString()));
                throw e;
            }
            finally
            {
                kqueue = null;
            }
        }

        /// <summary>
        /// Writes the raw base-data block for one stock to the path StockData gives for
        /// DataType.Base. The market comes from m_dwAttrib, and the code is the file name up to its
        /// first '.', so "ABC.dat" gives code "ABC".
        /// </summary>
        private void Handle_FILE_BASE_EX(ref ReceiveData recvData)
        {
            Stock stock = new Stock();
            FileStream fs = null;
            FileInfo fi = null;

            try
            {
                string[] fileNameParts = recvData.m_szFileName.Split(new char[]{'.'});
                // Convert.ToUInt16 throws OverflowException for values outside 0 to 65535, which
                // ends in the catch block.
                stock.Market = ConvertMarketToInternal(Convert.ToUInt16(recvData.m_dwAttrib));
                stock.Code = fileNameParts[0];

                // The parent directory is created when missing, so the first write for a new path
                // does not fail.
                fi = new FileInfo(StockData.Instance.GetFileName(stock, DataType.Base));
                if (!fi.Directory.Exists)
                {
                    Directory.CreateDirectory(fi.Directory.FullName);
                }

                // FileMode.Create truncates an existing file, so each received block replaces the
                // previous contents.
                fs = new FileStream(fi.FullName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);

                // Exactly m_dwLen bytes are copied; a negative length makes the array allocation
                // throw OverflowException.
                byte[] xdrData = new byte[recvData.m_dwLen];
                Marshal.Copy(recvData.m_pData, xdrData, 0, xdrData.Length);
                fs.Write(xdrData, 0, xdrData.Length);

                OnDataChanged(this, new ReceiverDataEventArgs(DataType.Base));
            }
            catch(Exception e)
            {
                Trace.WriteLine(String.Format("FILE_BASE_EX failed for {0} -> {1}", stock.Code, e.ToString()));
                throw e;
            }
            finally
            {
                // The stream is closed on success and on failure alike; after a failure the file
                // keeps whatever was written before the error.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Does the same as the base handler, but the path comes from NewsDataFile for the received
        /// file name, raises DataType.News and rethrows failures without tracing them.
        /// </summary>
        private void Handle_FILE_NEWS_EX(ref ReceiveData recvData)
        {
            FileStream fs = null;
            FileInfo fi = null;

            try
            {
                fi = new FileInfo(NewsDataFile.Instance.GetFileName(recvData.m_szFileName));
                if (!fi.Directory.Exists)
                {
                    Directory.CreateDirectory(fi.Directory.FullName);
                }

                fs = new FileStream(fi.FullName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);

                byte[] newsData = new byte[recvData.m_dwLen];
                Marshal.Copy(recvData.m_pData, newsData, 0, newsData.Length);
                fs.Write(newsData, 0, newsData.Length);

                OnDataChanged(this, new ReceiverDataEventArgs(DataType.News));
            }
            catch(Exception e)
            {
                throw e;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
        }
    }
}
