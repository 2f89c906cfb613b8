/*
 * Ties JdCryptor to a new Rijndael instance from Rijndael.Create(), so callers supply only the
 * key, an optional IV, the cipher mode and the padding.
 */
using System.Security.Cryptography;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Crypto
{
    public class JdRijndael : JdCryptor
    {
        public JdRijndael(byte[] key, CipherMode cipherMode, PaddingMode paddingMode)
            : base(key, cipherMode, paddingMode, Rijndael.Create())
        {
        }

        public JdRijndael(byte[] iv, byte[] key, CipherMode cipherMode, PaddingMode paddingMode)
            : base(iv, key, cipherMode, paddingMode, Rijndael.Create())
        {
        }
    }
}
