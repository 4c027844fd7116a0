using System.Collections.Generic;
using System.IO;

namespace myStockLib.Data
{
    /// <summary>
    /// Reads a K file written by KFileSaver: records of 32 bytes (Time, Open, High, Low, Close,
    /// Volume, Amount, Advance, Decline), oldest first.
    /// </summary>
    public class KFileLoader
    {
        public const int RecordSize = 32;

        /// <summary>
        /// count -1 gives all bars, 0 only the newest, n the newest n+1. A missing file gives an
        /// empty list.
        /// </summary>
        public List<KData> Load(Stock stock, KType kType, int count)
        {
            List<KData> list = new List<KData>();
            string fileName = StockData.Instance.GetFileName(stock, DataType.K, kType);
            if (fileName == null || !File.Exists(fileName))
                return list;

            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
            {
                long records = reader.BaseStream.Length / RecordSize;
                long first = (count < 0 || count + 1 >= records) ? 0 : records - count - 1;
                reader.BaseStream.Seek(first * RecordSize, SeekOrigin.Begin);
                for (long i = first; i < records; i++)
                {
                    KData k = new KData();
                    k.Time = reader.ReadInt32();
                    k.Open = reader.ReadSingle();
                    k.High = reader.ReadSingle();
                    k.Low = reader.ReadSingle();
                    k.Close = reader.ReadSingle();
                    k.Volume = reader.ReadSingle();
                    k.Amount = reader.ReadSingle();
                    k.Advance = reader.ReadUInt16();
                    k.Decline = reader.ReadUInt16();
                    list.Add(k);
                }
            }
            return list;
        }
    }
}
