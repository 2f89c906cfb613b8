/*
 * Builds deterministic ids: Guids from the MD5 hash of values joined as text, and longs made by
 * packing unsigned integers into bit ranges. A null array gives Guid.Empty. The two Guid methods
 * differ only in the encoding of the hashed text.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    public class IdGenerator : IIdGenerator
    {
        [System.Obsolete("Generate is deprecated, please use GenerateWithUtf8 instead.")]
        public System.Guid Generate(params object[] values)
        {
            if (values == null)
            {
                return System.Guid.Empty;
            }

            using (var md5Provider = MD5.Create())
            {
                var stringValues = values.Select(GetStringValue).ToArray();
                // Values are joined with no separator, so ("ab", "c") and ("a", "bc") hash to the
                // same Guid.
                var value = string.Join(string.Empty, stringValues);
                // For ASCII-only text, ISO-8859-1 and UTF-8 give identical bytes, so Generate and
                // GenerateWithUtf8 return the same Guid.
                var bytes = Encoding.GetEncoding("iso-8859-1").GetBytes(value);
                return new System.Guid(md5Provider.ComputeHash(bytes));
            }
        }

        public System.Guid GenerateWithUtf8(params object[] values)
        {
            if (values == null)
            {
                return System.Guid.Empty;
            }

            using (var md5Provider = MD5.Create())
            {
                var stringValues = values.Select(GetStringValue).ToArray();
                var value = string.Join(string.Empty, stringValues);
                var bytes = Encoding.GetEncoding("utf-8").GetBytes(value);
                return new System.Guid(md5Provider.ComputeHash(bytes));
            }
        }

        /// <summary>
        /// Creates a long id by shifting the first identifier 32 bits to the left and concatenating the second identifier to its right.
        /// </summary>
        /// <param name="firstId">First 32-bits of the long Id.</param>
        /// <param name="secondId">Second 32-bits of the long Id.</param>
        /// <returns>A representation of the concatenation of both (leftShift(firstId) + secondId).</returns>
        public long GenerateLongId(uint firstId, uint secondId)
        {
            // Example: firstId 1 and secondId 2 give 0x0000000100000002, which is 4294967298.
            return ((long)firstId << 32) | secondId;
        }

        public long GenerateLongId(uint firstId, uint secondId, uint thirdId, long fourthId)
        {

            // firstId fills bits 48-63, and its upper 16 bits are shifted out. secondId fills bits
            // 16-47, thirdId bits 0-31, and fourthId starts at bit 32. The ranges overlap and are
            // merged with OR. Example: 1, 1, 1, 0 gives 0x0001000000010001.
            ulong a = ((ulong)firstId) << 48;
            long b = ((long)secondId) << 16;
            long c = ((long) thirdId);
            long d = fourthId << 32;
            return (long) (a | ((ulong) (b | c)) | ((ulong) d));
        }

        private string GetStringValue(object value)
        {
            if (value == null)
            {
                // Null elements hash as the text "NULL". DateTime uses the "u" pattern, so its
                // text does not depend on the current culture.
                return "NULL";
            }

            if (value is System.DateTime)
            {
                return ((System.DateTime)value).ToString("u");
            }

            return value.ToString();
        }
    }
}
