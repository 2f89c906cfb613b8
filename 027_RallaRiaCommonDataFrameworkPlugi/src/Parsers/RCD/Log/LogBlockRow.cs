/*
 * Base for the rows of a log block, recording only the row type. The reader constructor checks the
 * reader for null before storing the type. The stream constructor with skip set records the type
 * without creating a reader. Skip consumes no bytes, so derived rows must advance past all of
 * their own data.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public abstract class LogBlockRow
    {
        private LogBlockRowType _type;

        protected LogBlockRow()
        {
            _type = LogBlockRowType.Undefined;
        }

        protected LogBlockRow(LogBlockRowType type, JdBinaryReader reader, Encoding encoding)
        {
            Init(type, reader, encoding);
        }

        protected LogBlockRow(LogBlockRowType type, Stream stream, Encoding encoding, bool skip)
        {
            if (skip)
            {
                _type = type;
                return;
            }
            var reader = LogFileParser.CreateReader(stream);
            Init(type, reader, encoding);
        }

        protected static void Skip(Stream stream)
        {
        }

        #region Private

        private void Init(LogBlockRowType type, JdBinaryReader reader, Encoding encoding)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            _type = type;
        }

        #endregion
    }
}
