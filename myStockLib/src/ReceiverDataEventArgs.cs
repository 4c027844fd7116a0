/*
 * Carries data handed to ReceiverDataEventHandler subscribers: a DataType tag, a K-line KType and
 * an untyped payload. Every constructor chains down to the three-argument one, filling omitted
 * values with Unknown, null and None. All three properties stay writable after construction.
 */
using System;
using System.Runtime.CompilerServices;

namespace myStockLib
{
    public delegate void ReceiverDataEventHandler(object sender, ReceiverDataEventArgs e);

    /// <summary>
    /// 接收数据事件参数类
    /// </summary>
    public class ReceiverDataEventArgs : EventArgs
    {
        private DataType dataType = DataType.Unknown;
        private KType kType = KType.None;
        /// <summary>
        /// The payload is object, so nothing here ties its runtime type to DataType; a reader has
        /// to check it before casting.
        /// </summary>
        private object data = null;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ReceiverDataEventArgs()
            : this(DataType.Unknown)
        {
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ReceiverDataEventArgs(DataType dataType)
            : this(dataType, null)
        {
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ReceiverDataEventArgs(DataType dataType, object data)
            : this(dataType, data, KType.None)
        {
        }
        /// <summary>
        /// Example: new ReceiverDataEventArgs(DataType.K, list) passes through the two-argument
        /// constructor and ends here with kType None, so a sender of K-line data must use this
        /// overload to set a period.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ReceiverDataEventArgs(DataType dataType, object data, KType kType)
        {
            this.dataType = dataType;
            this.data = data;
            this.kType = kType;
        }
        /// <summary>
        /// 数据类型
        /// </summary>
        public DataType DataType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return dataType; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { dataType = value; }
        }
        /// <summary>
        /// K线数据类型
        /// </summary>
        public KType KType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return kType; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { kType = value; }
        }
        /// <summary>
        /// 接收到的数据
        /// </summary>
        public object Data
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return data; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { data = value;}
        }
    }
}
