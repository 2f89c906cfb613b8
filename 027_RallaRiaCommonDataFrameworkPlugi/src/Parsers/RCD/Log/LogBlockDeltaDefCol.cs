/*
 * Holds the definition of a numeric log column (delta or double): a precision, a maximum delta and
 * a base value, read after the common column fields. BaseValue is writable, so a base redefinition
 * row can replace the column's stored base.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogBlockDeltaDefCol : LogBlockDefCol
    {
        private double _precision;
        private double _maxDelta;
        private double _baseValue;

        public LogBlockDeltaDefCol(int index, LogBlockColType type, JdBinaryReader reader, Encoding encoding) 
            : base(index, type, reader, encoding)
        {
            Init(type, reader, encoding);
        }

        public double Precision
        {
            get
            {
                return _precision;
            }
        }
        public double MaxDelta
        {
            get
            {
                return _maxDelta;
            }
        }
        public double BaseValue
        {
            get
            {
                return _baseValue;
            }
            set
            {
                _baseValue = value;
            }
        }

        /// <summary>
        /// Skips the common column fields, then 26 bytes matching Init: the discarded Int16 (2
        /// bytes) plus precision, max delta and base value as three doubles (3 × 8 = 24 bytes).
        /// </summary>
        internal static new void Skip(Stream stream)
        {
            LogBlockDefCol.Skip(stream);
            stream.Seek(26, SeekOrigin.Current);
        }
        #region Private

        private void Init(LogBlockColType type, JdBinaryReader reader, Encoding encoding)
        {
            // Read and discarded; these 2 bytes are part of the 26 passed over by Skip.
            reader.ReadInt16();
            _precision = reader.ReadDouble();
            _maxDelta = reader.ReadDouble();
            _baseValue = reader.ReadDouble();
        }

        private static bool IsDeltaDefinitionColumn(LogBlockColType type)
        {
            return type == LogBlockColType.Delta8 ||
                type == LogBlockColType.Delta16 ||
                type == LogBlockColType.Delta32 ||
                type == LogBlockColType.Double;
        }

        #endregion
    }
}
