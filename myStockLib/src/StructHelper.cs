/*
 * Converts between structs and raw bytes by marshaling through a temporary unmanaged buffer sized
 * by Marshal.SizeOf. The byte layout therefore follows the struct's StructLayout, such as the
 * packed 20-byte XdrFilePack.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace myStockLib
{
    /// <summary>
    /// struct Helper class contains convert struct to bytes and convert bytes to struct
    /// </summary>
    /// 
    public class StructHelper
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void ToBytes(object structObj, byte[] bytes, int index)
        {
            // The caller must leave at least SizeOf bytes from index in the array; Marshal.Copy
            // throws otherwise.
            int size = Marshal.SizeOf(structObj);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            // false: the fresh buffer holds no earlier structure, so there is nothing to free
            // before writing.
            Marshal.StructureToPtr(structObj, buffer, false);
            Marshal.Copy(buffer, bytes, index, size);
            Marshal.FreeHGlobal(buffer);
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static byte[] ToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(structObj, buffer, false);
            Marshal.Copy(buffer, bytes, 0, size);
            Marshal.FreeHGlobal(buffer);
            return bytes;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static object FromBytes(byte[] bytes, Type type)
        {
            return FromBytes(bytes, 0, type);
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static object FromBytes(byte[] bytes, int index, Type type)
        {
            // An empty array always throws here, since index 0 is not below length 0.
            if (index < 0 || index >= bytes.Length)
                throw new IndexOutOfRangeException();

            int size = Marshal.SizeOf(type);
            // A record cut short returns null instead of throwing: a 20-byte struct at index 15 of
            // a 30-byte array needs 35 bytes, so the result is null.
            if ((size + index) > bytes.Length)
                return null;

            IntPtr buffer = Marshal.AllocHGlobal(size);

            Marshal.Copy(bytes, index, buffer, size);
            object obj = Marshal.PtrToStructure(buffer, type);
            Marshal.FreeHGlobal(buffer);
            return obj;
        }
    }
}
