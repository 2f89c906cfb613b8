/*
 * Encrypts and decrypts whole byte arrays with a caller-supplied SymmetricAlgorithm. Each
 * constructor stores the key and an optional IV, and sets the algorithm's cipher mode and padding
 * once. Every Encrypt or Decrypt call then creates a fresh transform from the stored key and IV
 * and hands it to Crypt. Crypt streams the input through a CryptoStream in fixed-size chunks and
 * collects the result in memory. The one algorithm instance is kept for the object's lifetime and
 * shared by all calls.
 */
using System.IO;
using System.Security.Cryptography;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Crypto
{
    public class JdCryptor : ICryptor
    {
        /// <summary>
        /// Chunk size for each CryptoStream read in Crypt; it limits only the copy step, not the
        /// input size.
        /// </summary>
        private const int BufferSize = 10240;

        private readonly byte[] _iv;

        private readonly byte[] _key;

        private readonly CipherMode _cipherMode;
        private readonly PaddingMode _paddingMode;
        private readonly SymmetricAlgorithm _symmetricAlgorithm;

        public JdCryptor(byte[] key, CipherMode cipherMode, PaddingMode paddingMode,
            SymmetricAlgorithm symmetricAlgorithm)
        {
            // Without an IV, null is passed as the IV argument to CreateEncryptor and
            // CreateDecryptor.
            _iv = null;
            _key = key;

            _cipherMode = cipherMode;
            _paddingMode = paddingMode;

            _symmetricAlgorithm = symmetricAlgorithm;
            // Mode and padding are set on the shared algorithm here, so every transform created
            // later uses them.
            _symmetricAlgorithm.Mode = _cipherMode;
            _symmetricAlgorithm.Padding = _paddingMode;
        }

        public JdCryptor(byte[] iv, byte[] key, CipherMode cipherMode, PaddingMode paddingMode, SymmetricAlgorithm symmetricAlgorithm)
        {
            _iv = iv;
            _key = key;

            _cipherMode = cipherMode;
            _paddingMode = paddingMode;

            _symmetricAlgorithm = symmetricAlgorithm;
            _symmetricAlgorithm.Mode = _cipherMode;
            _symmetricAlgorithm.Padding = _paddingMode;
        }

        public byte[] Encrypt(byte[] input)
        {
            var encryptor = _symmetricAlgorithm.CreateEncryptor(_key, _iv);
            return Crypt(input, encryptor);
        }

        public byte[] Decrypt(byte[] input)
        {
            var decryptor = _symmetricAlgorithm.CreateDecryptor(_key, _iv);
            return Crypt(input, decryptor);
        }

        /// <summary>
        /// Wraps the input in a read-mode CryptoStream and reads transformed bytes into a
        /// 10240-byte buffer, appending each chunk to an in-memory output. A 30000-byte input
        /// therefore takes several reads before Read returns 0.
        /// </summary>
        private byte[] Crypt(byte[] input, ICryptoTransform cryptoTransform)
        {
            var buffer = new byte[BufferSize];
            var outputStream = new MemoryStream();
            using(var inputStream = new MemoryStream(input))
            {
                using (var cryptoStream = new CryptoStream(inputStream, cryptoTransform, CryptoStreamMode.Read))
                {
                    var read = cryptoStream.Read(buffer, 0, BufferSize);
                    // Reading continues until the stream returns no more bytes, since a read may
                    // be shorter than the buffer before the end is reached.
                    while (read > 0)
                    {
                        outputStream.Write(buffer, 0, read);
                        read = cryptoStream.Read(buffer, 0, BufferSize);
                    }
                }
            }

            // outputStream is created outside the using blocks, so it is still open when its bytes
            // are copied out.
            return outputStream.ToArray();
        }
    }
}
