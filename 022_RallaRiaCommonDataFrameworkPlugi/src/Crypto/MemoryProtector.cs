/*
 * Protects byte arrays with Windows data protection under the current user's scope. Encrypt pads
 * the input with zero bytes up to a multiple of 16 before protecting it. The caller must therefore
 * keep the original length and pass it to Decrypt, which unprotects the data and copies back only
 * that many bytes.
 */
using System;
using System.Security.Cryptography;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Crypto
{
    public static class MemoryProtector
    {
        public static byte[] Encrypt(byte[] clearData)
        {
            byte[] encryptedData;

            SetData(clearData, out encryptedData);

            return encryptedData;
        }

        public static byte[] Decrypt(byte[] encryptedData, int clearDataLen)
        {
            return GetData(encryptedData, clearDataLen);
        }


        private static byte[] GetData(byte[] encryptedData, int clearDataLen)
        {
            var buffer = ProtectedData.Unprotect(encryptedData, null, DataProtectionScope.CurrentUser);
            byte[] destByteArray;
            try
            {
                // The length must not exceed the unprotected buffer, or BlockCopy throws; a
                // smaller value drops the padding bytes.
                destByteArray = new byte[clearDataLen];
                Buffer.BlockCopy(buffer, 0, destByteArray, 0, destByteArray.Length);
            }
            finally
            {
                ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser);
            }
            return destByteArray;
        }

        private static void SetData(byte[] clearData, out byte[] encryptedData)
        {
            // Rounds the length up to a multiple of 16, leaving new bytes zero. For 20 bytes, 20 %
            // 16 is 4, so the buffer becomes 20 + 12 = 32; an input of 32 stays 32.
            var length = clearData.Length;
            // read first pass - calc buffer size
            byte[] buffer = (length % 16) == 0
                                ? new byte[length]
                                : new byte[length + (16 - (length % 16))];
            // read second pass - set buffer 
            Buffer.BlockCopy(clearData, 0, buffer, 0, length);
            encryptedData = ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser);
        }
    }
}
