/*
 * Static helpers that move ints, doubles and geometry type codes between values and raw bytes in a
 * chosen WKB byte order. BitConverter works in the machine's native order, so each conversion
 * reverses the bytes exactly when the requested order differs from the machine's.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class WkbByteConverter
    {
        public static double GetDouble(IEnumerable<byte> bytes, int start, WkbByteOrder byteOrder)
        {
            IEnumerable<byte> subset = bytes.Skip(start).Take(8);
            if (ShouldReverse(byteOrder))
            {
                subset = subset.Reverse();
            }
            return BitConverter.ToDouble(subset.ToArray(), 0);
        }

        public static int GetInt(IEnumerable<byte> bytes, int start, WkbByteOrder byteOrder)
        {
            IEnumerable<byte> result = bytes.Skip(start).Take(4);
            return GetIntFromSubset(byteOrder, result);
        }

        public static byte[] GetBytes(WkbGeometryType geometryType, WkbByteOrder byteOrder)
        {
            return GetBytes((int)geometryType, byteOrder);
        }

        public static byte GetBytes(WkbByteOrder byteOrder)
        {
            // The flag byte is the enum's underlying value, so WkbByteOrder's values have to match
            // the WKB flag codes.
            return (byte)byteOrder;
        }

        public static byte[] GetBytes(int integer, WkbByteOrder byteOrder)
        {

            // On a little-endian machine, 3 in big-endian order comes out of BitConverter as 03 00
            // 00 00 and is reversed to 00 00 00 03.
            byte[] geometryType = BitConverter.GetBytes(integer);
            if (ShouldReverse(byteOrder))
            {
                geometryType = geometryType.Reverse().ToArray();
            }
            return geometryType;
        }

        public static byte[] GetBytes(double value, WkbByteOrder byteOrder)
        {
            byte[] geometryType = BitConverter.GetBytes(value);
            if (ShouldReverse(byteOrder))
            {
                geometryType = geometryType.Reverse().ToArray();
            }
            return geometryType;
        }

        public static WkbGeometryType GetGeometryType(IEnumerable<byte> bytes, int start, WkbByteOrder byteOrder)
        {
            return (WkbGeometryType)GetInt(bytes, start, byteOrder);
        }

        private static bool ShouldReverse(WkbByteOrder byteOrder)
        {
            return (BitConverter.IsLittleEndian && byteOrder == WkbByteOrder.BigEndian) ||
                   (!BitConverter.IsLittleEndian && byteOrder == WkbByteOrder.LittleEndian);
        }

        private static int GetIntFromSubset(WkbByteOrder byteOrder, IEnumerable<byte> result)
        {
            if (ShouldReverse(byteOrder))
            {
                result = result.Reverse();
            }
            return BitConverter.ToInt32(result.ToArray(), 0);
        }
    }
}
