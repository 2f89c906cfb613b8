/*
 * Converts between primitive values and fixed-width byte fields in a caller-chosen byte order, and
 * between ASCII strings and zero-filled fixed-width fields. Numeric reads copy the field out with
 * ReadBytes, and numeric writes start from BitConverter output. Both pass through
 * EnsureBytesMatchEndian, which reverses the bytes only when the requested order differs from the
 * one the injected IEndian reports as native.
 */
using System.Linq;
using System.Text;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    public class BinaryConverter : IBinaryConverter
    {
        private readonly IEndian _endian;

        /// <summary>
        /// With no argument, the machine's own byte order counts as native, through EndianType.
        /// </summary>
        public BinaryConverter():this(new EndianType())
        {
            
        }

        public BinaryConverter(IEndian endian)
        {
            _endian = endian;
        }

        public int ReadInt(byte[] bytes, int startIndex, Endian endian)
        {
            byte[] intBytes = ReadBytes(bytes, startIndex, 4, endian);
            return System.BitConverter.ToInt32(intBytes, 0);
        }

        public double ReadDouble(byte[] bytes, int startIndex, Endian endian)
        {
            byte[] doubleBytes = ReadBytes(bytes, startIndex, 8, endian);
            return System.BitConverter.ToDouble(doubleBytes, 0);
        }

        public string ReadString(byte[] bytes, int startIndex, int numberOfBytes)
        {
            string str = Encoding.ASCII.GetString(bytes, startIndex, numberOfBytes);
            // Trim strips NUL bytes from both ends, so a field padded by GetBytes(string, width)
            // reads back without its leading zeros.
            return str.Trim('\0');
        }

        public long ReadLong(byte[] bytes, int startIndex, Endian endian)
        {
            byte[] longBytes = ReadBytes(bytes, startIndex, 8, endian);
            return System.BitConverter.ToInt64(longBytes, 0);
        }

        public short ReadShort(byte[] bytes, int startIndex, Endian endian)
        {
            byte[] intBytes = ReadBytes(bytes, startIndex, 2, endian);
            return System.BitConverter.ToInt16(intBytes, 0);
        }

        public bool ReadBoolean(byte[] bytes, int startIndex)
        {
            // Only 'T' or 't' yields true. A zero byte trims to an empty string and yields false,
            // as does any other character.
            string booleanString = ReadString(bytes, startIndex, 1);
            return booleanString == "T" || booleanString == "t";
        }

        public byte[] GetBytes(int value, Endian endian)
        {
            var bytes = System.BitConverter.GetBytes(value);
            bytes = EnsureBytesMatchEndian(endian, bytes);
            
            return bytes;
        }

        public byte[] GetBytes(short value, Endian endian)
        {
            var bytes = System.BitConverter.GetBytes(value);
            bytes = EnsureBytesMatchEndian(endian, bytes);

            return bytes;
        }

        public byte[] GetBytes(double value, Endian endian)
        {
            var bytes = System.BitConverter.GetBytes(value);
            return EnsureBytesMatchEndian(endian, bytes);
        }

        public byte[] GetBytes(long value, Endian endian)
        {
            var bytes = System.BitConverter.GetBytes(value);
            return EnsureBytesMatchEndian(endian, bytes);
        }

        public byte[] GetBytes(string value, int fieldWidthInBytes)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new byte[fieldWidthInBytes];
            }

            // Truncation counts characters. ASCII encoding writes one byte per character, with
            // non-ASCII characters written as '?', so the byte count then equals the character
            // count.
            if (value.Length > fieldWidthInBytes)
            {
                value = value.Substring(0, fieldWidthInBytes);
            }

            var bytes = Encoding.ASCII.GetBytes(value);

            if (bytes.Length >= fieldWidthInBytes) return bytes;

            // Padding goes on the left: "AB" with width 4 gives 00 00 41 42. Null or empty input
            // gives fieldWidthInBytes zero bytes.
            var leftZeroPadding = new byte[fieldWidthInBytes - bytes.Length];
            bytes = leftZeroPadding.Concat(bytes).ToArray();
            return bytes;
        }

        private byte[] EnsureBytesMatchEndian(Endian endian, byte[] bytes)
        {
            // Example: GetBytes(1, Endian.Big) on a little-endian machine gets 01 00 00 00 from
            // BitConverter and returns 00 00 00 01.
            if (endian != _endian.GetNativeEndian())
            {
                bytes = bytes.Reverse().ToArray();
            }

            return bytes;
        }

        private byte[] ReadBytes(byte[] bytes, int startIndex, int numberOfBytes, Endian endian)
        {
            byte[] intBytes = new byte[numberOfBytes];
            // Copying exactly numberOfBytes into a new buffer lets BitConverter read from index 0
            // and leaves the caller's array unchanged. BlockCopy throws if the field runs past the
            // end of the source.
            System.Buffer.BlockCopy(bytes, startIndex, intBytes, 0, numberOfBytes);
            intBytes = EnsureBytesMatchEndian(endian, intBytes);
            return intBytes;
        }
    }
}
