/*
 * Gives one ex-rights record a fixed, byte-packed layout and copies it field by field to and from
 * XdrData; FromInternal and ToInternal are exact inverses over the five values.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace myStockLib.Data
{
    /// <summary>
    /// 除权数据文件记录
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct XdrFilePack
    {
        /// <summary>
        /// With Pack = 1 and five 4-byte fields, the record is 20 bytes with no padding, laid out
        /// in this declaration order.
        /// </summary>
        public int m_time;
        public float m_fGive;
        public float m_fPei;
        public float m_fPeiPrice;
        public float m_fProfit;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static XdrFilePack FromInternal(XdrData xdrData)
        {
            XdrFilePack pack = new XdrFilePack();
            pack.m_time = xdrData.Time;
            pack.m_fGive = xdrData.Give;
            pack.m_fPei = xdrData.Pei;
            pack.m_fPeiPrice = xdrData.PeiPrice;
            pack.m_fProfit = xdrData.Profit;
            return pack;
        }
        /// <summary>
        /// The record is taken by ref only so it is not copied on the call; it is read and never
        /// modified.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static XdrData ToInternal(ref XdrFilePack xdrPack)
        {
            XdrData xdrData = new XdrData();
            xdrData.Time = xdrPack.m_time;
            xdrData.Give = xdrPack.m_fGive;
            xdrData.Pei = xdrPack.m_fPei;
            xdrData.PeiPrice = xdrPack.m_fPeiPrice;
            xdrData.Profit = xdrPack.m_fProfit;
            return xdrData;
        }
    }
}
