/*
 * Converts between strings and fixed-width byte fields in a given encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public class StringBinaryConverter : IStringBinaryConverter
    {
        public string BytesToString(byte[] bytes, int startIndex, int numberOfBytes, Encoding encoding)
        {
            // Clamps the count to the array's end, e.g. a 10-byte array read from 8 for 5 bytes
            // yields 2; NUL characters are trimmed from both ends.
            if (bytes.Length < startIndex + numberOfBytes)
            {
                numberOfBytes = bytes.Length - startIndex;
            }
            return encoding.GetString(bytes, startIndex, numberOfBytes).Trim('\0');
        }

        public byte[] StringToBytes(string value, int fieldWidthInBytes, Encoding encoding)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null or empty yields zeroed bytes of the field width.
                return new byte[fieldWidthInBytes];
            }

            var byteList = new List<byte>();
            int byteArrayLength = 0; // contains length in terms of count of bytes

            foreach (var c in value)
            {
                var charBytes = encoding.GetBytes(new[] { c });
                // Stops at the first character whose bytes would exceed the width, so no character
                // is cut in half.
                if (byteArrayLength + charBytes.Length > fieldWidthInBytes)
                {
                    break;
                }
                byteList.AddRange(charBytes);
                byteArrayLength += charBytes.Length;
            }

            // Pads on the left with spaces, e.g. ab in a width of 5 becomes three spaces then ab.
            byteList.InsertRange(0, Enumerable.Repeat((byte)' ', (fieldWidthInBytes - byteList.Count)));
            return byteList.ToArray();
        }
    }
}
