/*
 * Base for the column entries of a redefinition row, recording the redefinition type and the
 * column type. Entries built from a reader consume a 2-byte Int16 column length before any
 * subclass data. The placeholder constructor reads nothing and passes true to the base class,
 * where the reading constructors pass false.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public abstract class LogBlockRedefCol : LogBlockCol
    {
        private LogBlockRedefType _redefType;
        private LogBlockColType _colType;
        private int _colLength;

        /// <summary>
        /// _redefType has not been assigned at this point, so its default value is stored back;
        /// only the column type comes from the argument.
        /// </summary>
        protected LogBlockRedefCol(LogBlockColType colType)
            : base(true)
        {
            Init(_redefType, colType);
        }
        protected LogBlockRedefCol(LogBlockRedefType redefType, LogBlockColType colType, JdBinaryReader reader, Encoding encoding)
            : base(false)
        {
            Init(redefType, colType, reader, encoding);
        }
        /// <summary>
        /// With skip set, only the 2 length bytes are passed over and neither type is recorded.
        /// </summary>
        protected LogBlockRedefCol(LogBlockRedefType redefType, LogBlockColType colType, Stream stream, Encoding encoding, bool skip)
            : base(false)
        {
            if (skip)
            {
                Skip(stream);
                return;
            }
            var reader = LogFileParser.CreateReader(stream);
            Init(redefType, colType, reader, encoding);
        }

        public LogBlockRedefType RedefinitionType
        {
            get
            {
                return _redefType;
            }
        }

        /// <summary>
        /// Advances past the Int16 column length that Init reads; subclasses skip their own bytes
        /// after calling this.
        /// </summary>
        internal static void Skip(Stream stream)
        {
            stream.Seek(2, SeekOrigin.Current);
        }

        #region Private

        private void Init(LogBlockRedefType redefType, LogBlockColType colType)
        {
            _redefType = redefType;
            _colType = colType;
        }

        private void Init(LogBlockRedefType redefType, LogBlockColType colType, JdBinaryReader reader, Encoding encoding)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            Init(redefType, colType);

            _colLength = reader.ReadInt16();
        }

        #endregion
    }
}
