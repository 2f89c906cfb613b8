/*
 * Wraps a SymmetricAlgorithm so subclasses can encrypt and decrypt whole byte arrays in memory,
 * choosing the algorithm, cipher mode and padding through the protected constructors. The key and
 * IV are stored only in the form returned by MemoryProtector.Encrypt. They are turned back into
 * plain bytes on every Encrypt or Decrypt call, which builds a fresh transform and runs the input
 * through a CryptoStream. Dispose zeroes the stored key and IV arrays and clears the algorithm.
 */
using System.Security.Cryptography;
using System.IO;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Crypto
{
    /// <summary>
    /// Abstract cryptography class that implements ICryptor for encrypting / decrypting bytes.
    /// </summary>
    public abstract class JdCryptor : IDisposable, ICryptor
    {
        private bool _disposed;
        /// <summary>
        /// These fields hold the output of MemoryProtector.Encrypt rather than the raw IV and key,
        /// so they cannot be handed to the algorithm as they are.
        /// </summary>
        private byte[] _iv;
        private byte[] _key;
        /// <summary>
        /// These are the plain lengths of the IV and key, recorded before encryption and passed
        /// back to MemoryProtector.Decrypt to recover exactly that many bytes.
        /// </summary>
        private int _ivLen;
        private int _keyLen;
        private SymmetricAlgorithm _algorithm;

        #region ICryptor Members
        /// <summary>
        /// Gets or sets the mode for operation of the symmetric algorithm.
        /// </summary>
        /// <value>The cipher mode to use</value>
        public CipherMode Mode
        {
            get { return _algorithm.Mode; }
            protected set { _algorithm.Mode = value; }
        }

        /// <summary>
        /// Gets or sets the padding mode used in the symmetric algorithm.
        /// </summary>
        /// <value>The padding mode to use</value>
        public PaddingMode Padding
        {
            get { return _algorithm.Padding; }
            protected set { _algorithm.Padding = value; }
        }

        /// <summary>
        /// Encrypts the specified input.
        /// </summary>
        /// <param name="input">The input bytes.</param>
        /// <returns>Encrypted input</returns>
        public byte[] Encrypt(byte[] input)
        {
            // A new encryptor is built on each call from the recovered key and IV, so every call
            // uses the same key and IV together with the current Mode and Padding.
            return Transform(input, _algorithm.CreateEncryptor(Key, IV));
        }

        /// <summary>
        /// Decrypts the specified input.        
        /// </summary>
        /// <param name="input">The input bytes.</param>
        /// <returns>Decrypted input</returns>
        public byte[] Decrypt(byte[] input)
        {
            // Decryption needs the same key, IV, mode and padding that produced the input;
            // otherwise the output is wrong, or a padding check throws CryptographicException.
            return Transform(input, _algorithm.CreateDecryptor(Key, IV));
        }

        #endregion

        protected JdCryptor(byte[] iv, byte[] key, CipherMode cipherMode, PaddingMode paddingMode,
            SymmetricAlgorithm algorithm)
        {
            Initialize(iv, key, cipherMode, paddingMode, algorithm);

        }

        protected JdCryptor(byte[] key, CipherMode cipherMode, PaddingMode paddingMode, SymmetricAlgorithm algorithm)
        {
            // The IV is generated by the algorithm and then stored exactly like a caller-supplied
            // one; this class does not return it to the caller.
            algorithm.GenerateIV();
            Initialize(algorithm.IV, key, cipherMode, paddingMode, algorithm);
        }

        /// <summary>
        /// Each read returns a newly decrypted copy, and the setter records the length before
        /// storing the encrypted form.
        /// </summary>
        private byte[] IV
        {
            get { return MemoryProtector.Decrypt(_iv, _ivLen); }
            set
            {
                _ivLen = value.Length;
                _iv = MemoryProtector.Encrypt(value);
            }
        }

        private byte[] Key
        {
            get { return MemoryProtector.Decrypt(_key, _keyLen); }
            set
            {
                _keyLen = value.Length;
                _key = MemoryProtector.Encrypt(value);
            }
        }

        private void Initialize(byte[] iv, byte[] key, CipherMode cipherMode, PaddingMode paddingMode,
            SymmetricAlgorithm algorithm)
        {
            // _algorithm must be assigned first because the Mode and Padding setters write
            // straight through to it.
            _algorithm = algorithm;
            IV = iv;
            Key = key;
            Mode = cipherMode;
            Padding = paddingMode;            
        }

        /// <summary>
        /// Writes the whole input through the transform; FlushFinalBlock processes the last block,
        /// adding or removing padding. The result is read from the memory stream before the using
        /// blocks dispose it. With a padding mode such as PKCS7, encrypting an empty array still
        /// yields one full padding block.
        /// </summary>
        static byte[] Transform(byte[] input, ICryptoTransform transform)
        {
            using (var memStream = new MemoryStream())
            {
                using (var encStream = new CryptoStream(memStream, transform, CryptoStreamMode.Write))
                {
                    encStream.Write(input, 0, input.Length);
                    encStream.FlushFinalBlock();
                    return memStream.ToArray();
                }
            }
        }

        #region IDisposable
        /// <summary>
        /// On the finalizer path Dispose(false) only marks the object disposed; the arrays and the
        /// algorithm are cleared only through Dispose().
        /// </summary>
        ~JdCryptor()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (_disposed)
                return;

            if (disposing)
            {
                ClearData(_iv);
                ClearData(_key);
                _algorithm.Clear();
            }

            _disposed = true;
        }

        private static void ClearData(byte[] data)
        {
            if(data != null)
                Array.Clear(data, 0, data.Length);
        }
        #endregion                        
    }
}
