/*
 * Serves as the base for parsers that read either a byte array already in memory or a file opened
 * through FileSystem.Current. The constructor that is used decides which source every later
 * CreateStream call opens. Derived classes implement Parse, which returns a K that is an
 * enumerator and is also enumerable and cloneable.
 */
using System;
using System.IO;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers
{
    public abstract class FileParser<K, T> where K : IEnumerator<T>, IEnumerable<T>, ICloneable
    {
        private readonly string _filePath = string.Empty;
        private readonly FileMode _fileMode;
        private readonly FileAccess _fileAccess;
        private readonly FileShare _fileShare;
        /// <summary>
        /// Non-null only when the byte-array constructor ran. In that case _filePath stays empty
        /// and the mode, access and share fields keep their defaults.
        /// </summary>
        private readonly byte[] _fileBytes;

        protected FileParser(byte[] fileBytes)
        {
            if (fileBytes == null)
            {
                throw new ArgumentNullException("fileBytes");
            }
            _fileBytes = fileBytes;
        }

        protected FileParser(string filePath, FileMode fileMode, FileAccess fileAccess, FileShare fileShare)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }
            // Existence is checked only here. The file itself is opened later, in CreateStream.
            if (!FileSystem.Current.FileExists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }
            _filePath = filePath;
            _fileMode = fileMode;
            _fileAccess = fileAccess;
            _fileShare = fileShare;
        }

        public abstract K Parse();

        public string FilePath
        {
            get { return _filePath; }
        }

        public bool FileInMemory
        {
            get { return _fileBytes != null; }
        }

        /// <summary>
        /// Each call returns a new stream at position 0, which the caller must dispose. size is the
        /// full byte length, taken from the array or from FileInfo on the stored path.
        /// </summary>
        protected Stream CreateStream(out long size)
        {
            Stream stream;
            if (FileInMemory)
            {
                size = _fileBytes.Length;
                stream = new MemoryStream(_fileBytes);
            }
            else
            {
                size = new FileInfo(_filePath).Length;
                stream = FileSystem.Current.Open(_filePath, _fileMode, _fileAccess, _fileShare);
            }
            return stream;
        }
    }
}
