/*
 * Feeds StockReceiver with data and checks what it stores in the shared container and in the day
 * and tick files under a fresh root. One test builds ReceiveData blocks in unmanaged memory and
 * passes them in a window message straight to OnReceiveData. The other starts the receiver on a
 * text feed named by ONSTOCK_QUOTES and stops it again. Block reuses one mapped memory area for
 * every call: the struct goes at the start and the packed records 1024 bytes after it. Put packs
 * each record to a fixed size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using myStockLib;
using Xunit;

namespace TrendView.Tests
{
    public class ReceiverTests
    {
        /// <summary>
        /// mmap is used so that the block can be placed at a chosen low address.
        /// </summary>
        [DllImport("libc")]
        static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

        /// <summary>
        /// Shared by every call, so each Block call overwrites the previous contents.
        /// </summary>
        static IntPtr block;

        /// <summary>
        /// A ReceiveData block with its records, below 2 GB as the receiver casts pointers to int.
        /// </summary>
        static IntPtr Block(int dataType, int count, byte[] records)
        {
            if (block == IntPtr.Zero)
                block = mmap(new IntPtr(0x20000000), new UIntPtr(65536), 3, 0x22, -1, IntPtr.Zero);
            Assert.True(block.ToInt64() > 0 && block.ToInt64() < int.MaxValue);
            StockReceiver.ReceiveData rd = new StockReceiver.ReceiveData();
            rd.m_wDataType = dataType;
            rd.m_nPacketNum = count;
            rd.m_dwLen = records.Length;
            rd.m_szFileName = "";
            rd.m_pData = block + 1024;
            // false because the fresh mapping holds no earlier structure to free.
            Marshal.StructureToPtr(rd, block, false);
            Marshal.Copy(records, 0, rd.m_pData, records.Length);
            return block;
        }

        /// <summary>
        /// A byte[] field is copied as it is, a float takes 4 bytes, a ushort takes 2, and anything
        /// else becomes 4 UInt32 bytes in the machine's byte order.
        /// </summary>
        static void Put(List<byte> to, int size, params object[] fields)
        {
            List<byte> rec = new List<byte>();
            foreach (object f in fields)
            {
                if (f is byte[]) rec.AddRange((byte[])f);
                else if (f is float) rec.AddRange(BitConverter.GetBytes((float)f));
                else if (f is ushort) rec.AddRange(BitConverter.GetBytes((ushort)f));
                else rec.AddRange(BitConverter.GetBytes(Convert.ToUInt32(f)));
            }
            // Pads the record with zeros up to size. For example, a stock head of 4 + 2 + 10 = 16
            // bytes gets 16 zeros to fill its 32-byte slot; a record longer than size throws here.
            rec.AddRange(new byte[size - rec.Count]);
            to.AddRange(rec);
        }

        static byte[] Text(string text, int size)
        {
            // ASCII text in a zero-filled buffer; text longer than size makes CopyTo throw.
            byte[] bytes = new byte[size];
            Encoding.ASCII.GetBytes(text).CopyTo(bytes, 0);
            return bytes;
        }

        static void Send(int family, IntPtr block)
        {
            // The message carries the data family in WParam and the block in LParam, and it is
            // handed straight to OnReceiveData, so no window is needed.
            Message m = Message.Create(IntPtr.Zero, 0x8001, new IntPtr(family), block);
            StockReceiver.Instance.OnReceiveData(ref m);
        }

        [Fact]
        public void QuoteAndHistoryBatchesLandInContainerAndDayFile()
        {
            TestData.UseNewRoot();
            int time = TestData.Time(2011, 6, 1);
            List<byte> quotes = new List<byte>();
            // Packed 158-byte records: size, time, market, code, name, last close, open, high, low, new.
            Put(quotes, 158, (ushort)158, time, (ushort)0x4853, Text("600000", 10), Text("PF", 32), 9.8f, 9.9f, 10.2f, 9.7f, 10.1f);
            // The record with an empty code is expected to be dropped: only two keys are asserted.
            Put(quotes, 158, (ushort)158, time, (ushort)0x5A53, Text("", 10), Text("none", 32), 1f, 1f, 1f, 1f, 1f);
            Put(quotes, 158, (ushort)158, time, (ushort)0x5A53, Text("000002", 10), Text("WK", 32), 7f, 7f, 7.5f, 6.9f, 7.2f);
            Send(StockReceiver.RCV_REPORT, Block(0, 3, quotes.ToArray()));

            Assert.Equal(new[] { "SH600000", "SZ000002" }, StockContainer.Instance.Keys);
            Assert.Equal("PF", StockContainer.Instance["SH600000"].Name);
            Assert.Equal(10.1f, StockContainer.Instance["SH600000"].New);
            Assert.Equal(7.2f, StockContainer.Instance["SZ000002"].New);

            // 32-byte slots, a head before each stock; the bars' price bytes are no valid label text.
            List<byte> bars = new List<byte>();
            Put(bars, 32, 0xFFFFFFFF, (ushort)0x4853, Text("600000", 10));
            Put(bars, 32, TestData.Time(2011, 5, 30), 9.5f, 9.9f, 9.4f, 9.8f, 1000f, 9800f);
            Put(bars, 32, TestData.Time(2011, 5, 31), 9.8f, 10f, 9.6f, 9.9f, 1200f, 11880f);
            Put(bars, 32, 0xFFFFFFFF, (ushort)0x5A53, Text("000002", 10));
            Put(bars, 32, TestData.Time(2011, 5, 31), 7f, 7.1f, 6.8f, 7f, 500f, 3500f);
            // The count of 5 covers the two stock heads as well as the three bars.
            Send(StockReceiver.RCV_FILEDATA, Block(StockReceiver.FILE_HISTORY_EX, 5, bars.ToArray()));

            // The bars are read back from the day file through StockData.
            List<KData> sh = StockData.Instance.LoadKData(TestData.Stock(StockMarket.SH, "600000", "PF"), KType.Day);
            Assert.Equal(new[] { "20110530", "20110531" }, sh.ConvertAll(k => k.GetDate()));
            Assert.Equal(9.9f, sh[1].Close);
            Assert.Equal(1200f, sh[1].Volume);
            Assert.Single(StockData.Instance.LoadKData(TestData.Stock(StockMarket.SZ, "000002", "WK"), KType.Day));
        }

        [Fact]
        public void StartAndStopThroughTheDriverFeedQuotes()
        {
            string root = TestData.UseNewRoot();
            string quotes = Path.Combine(root, "quotes.txt");
            // Lines start with Q for a quote, D for a day bar and T for a tick; the comment line
            // and the quote whose code is "-" are expected to add no stock.
            File.WriteAllText(quotes, "# test feed\n" +
                "Q SH 000001 SZZS 20110601 2700 2705 2740 2698 2730.5 1e8 1e11\n" +
                "Q SZ - none 20110601 1 1 1 1 1 1 1\n" +
                "D SH 000001 20110531 2690 2710 2680 2700 9e7 9e10\n" +
                "T SH 000001 201106011430 2729.5 300 818850\n");
            Environment.SetEnvironmentVariable("ONSTOCK_QUOTES", quotes);
            List<bool> status = new List<bool>();
            ReceiverStatusEventHandler onStatus = (s, e) => status.Add(e.IsWorking);
            StockReceiver.Instance.StatusChanged += onStatus;
            // The receiver's window is created before StartWorking.
            StockReceiver.Instance.CreateWindow();
            try
            {
                Assert.True(StockReceiver.Instance.StartWorking());
                Stock index = TestData.Stock(StockMarket.SH, "000001", "");
                Stopwatch wait = Stopwatch.StartNew();
                // Pumps messages for at most 10 s until the day file has a bar.
                while (StockData.Instance.LoadKData(index, KType.Day).Count == 0 && wait.ElapsedMilliseconds < 10000)
                    Application.DoEvents();

                Assert.Equal(new[] { "SH000001" }, StockContainer.Instance.Keys);
                Assert.Equal(2730.5f, StockContainer.Instance["SH000001"].New);
                // The amplitude is asserted against 2700 as the base: (2730.5 - 2700) / 2700 ≈
                // 0.0113.
                Assert.Equal((2730.5f - 2700f) / 2700f, StockContainer.Instance["SH000001"].Amplitude);
                Assert.Equal(2700f, StockData.Instance.LoadKData(index, KType.Day)[0].Close);
                while (StockData.Instance.LoadKData(index, KType.Tick).Count == 0 && wait.ElapsedMilliseconds < 10000)
                    Application.DoEvents();
                KData tick = StockData.Instance.LoadKData(index, KType.Tick).Single();
                Assert.Equal(new[] { 2729.5f, 300f, 818850f }, new[] { tick.Close, tick.Volume, tick.Amount });
                // The tick file is expected under data/sh/tick in the root.
                Assert.True(File.Exists(Path.Combine(root, "data", "sh", "tick", "000001.tick")));
                Assert.True(StockReceiver.Instance.StopWorking());
                // StatusChanged fired twice, once on start and once on stop.
                Assert.Equal(new[] { true, false }, status);
            }
            finally
            {
                // Runs even when an assertion fails, so the handler, the running state, the window
                // and the variable do not carry over into other tests.
                StockReceiver.Instance.StatusChanged -= onStatus;
                StockReceiver.Instance.StopWorking();
                StockReceiver.Instance.DestroyWindow();
                Environment.SetEnvironmentVariable("ONSTOCK_QUOTES", null);
            }
        }
    }
}
