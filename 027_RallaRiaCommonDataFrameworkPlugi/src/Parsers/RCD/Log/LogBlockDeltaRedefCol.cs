/*
 * Represents a numeric column's entry in a redefinition row, carrying one double that the row uses
 * as the column's new value or new base. The single-argument constructor builds a placeholder for
 * a column the row leaves unchanged, and its BaseChoice stays 0.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogBlockDeltaRedefCol : LogBlockRedefCol
    {
        private double _baseChoice;

        public LogBlockDeltaRedefCol(LogBlockColType colType)
            : base(colType)
        {
        }
       
        public LogBlockDeltaRedefCol(LogBlockRedefType redefType, LogBlockColType colType, JdBinaryReader reader, Encoding encoding)
            : base(redefType, colType, reader, encoding)
        {
            Init(reader, encoding);
        }

        public double BaseChoice
        {
            get
            {
                return _baseChoice;
            }
        }

        /// <summary>
        /// The base skip covers the 2-byte column length read by LogBlockRedefCol, then 8 bytes
        /// cover the double read in Init, 10 bytes in all.
        /// </summary>
        internal static new void Skip(Stream stream)
        {
            LogBlockRedefCol.Skip(stream);
            stream.Seek(8, SeekOrigin.Current);
        }

        /// <summary>
        /// Runs after the base constructor has read the Int16 column length, so the double is the
        /// next value in the stream.
        /// </summary>
        private void Init(JdBinaryReader reader, Encoding encoding)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            _baseChoice = reader.ReadDouble();
        }

        private static bool IsDeltaDefinitionColumn(LogBlockColType type)
        {
            return type == LogBlockColType.Delta8 ||
                type == LogBlockColType.Delta16 ||
                type == LogBlockColType.Delta32 ||
                type == LogBlockColType.Double;
        }
    }
}
