using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Util
{
    /// <summary>
    /// Converts numbers to and from bytes in a chosen byte order, whatever the machine's own order.
    /// </summary>
    public static class ConverterUtil
    {
        public static short ToInt16(byte[] bytes, int startIndex, Endian endian)
        {
            return BitConverter.ToInt16(InMachineOrder(bytes, startIndex, 2, endian), 0);
        }

        public static int ToInt32(byte[] bytes, int startIndex, Endian endian)
        {
            return BitConverter.ToInt32(InMachineOrder(bytes, startIndex, 4, endian), 0);
        }

        public static long ToInt64(byte[] bytes, int startIndex, Endian endian)
        {
            return BitConverter.ToInt64(InMachineOrder(bytes, startIndex, 8, endian), 0);
        }

        public static double ToDouble(byte[] bytes, int startIndex, Endian endian)
        {
            return BitConverter.ToDouble(InMachineOrder(bytes, startIndex, 8, endian), 0);
        }

        public static byte[] ToBytes(this short value, Endian endian)
        {
            return InOrder(BitConverter.GetBytes(value), endian);
        }

        public static byte[] ToBytes(this int value, Endian endian)
        {
            return InOrder(BitConverter.GetBytes(value), endian);
        }

        public static byte[] ToBytes(this long value, Endian endian)
        {
            return InOrder(BitConverter.GetBytes(value), endian);
        }

        public static byte[] ToBytes(this double value, Endian endian)
        {
            return InOrder(BitConverter.GetBytes(value), endian);
        }

        /// <summary>
        /// Copies count bytes from startIndex, so the caller's array is never reordered.
        /// </summary>
        private static byte[] InMachineOrder(byte[] bytes, int startIndex, int count, Endian endian)
        {
            var copy = new byte[count];
            Buffer.BlockCopy(bytes, startIndex, copy, 0, count);
            return InOrder(copy, endian);
        }

        /// <summary>
        /// Reverses the array in place when the wanted order is not the machine's; the swap is the
        /// same both ways.
        /// </summary>
        private static byte[] InOrder(byte[] bytes, Endian endian)
        {
            if ((endian == Endian.Little) != BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }
    }
}
