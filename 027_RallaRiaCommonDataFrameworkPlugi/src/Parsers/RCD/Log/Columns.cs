/*
 * Models column definitions read from a log block's definition row. LogBlockCol only records
 * whether a column is a placeholder built without reading data. LogBlockDefCol adds the type,
 * name, index and change flag read from a binary reader. It also holds three bit maps that a data
 * row installs through SetMaskMaps before the IsNullBitSet, IsDuplicateBitSet and
 * IsRedefinedBitSet flags can be read. Skip steps over the same bytes without decoding them.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public abstract class LogBlockCol
    {
        private readonly bool _isNull;

        protected LogBlockCol(bool isNull)
        {
            _isNull = isNull;
        }

        public bool IsNull
        {
            get { return _isNull; }
        }
    }

    public abstract class LogBlockDefCol : LogBlockCol
    {
        private LogBlockColType _type;
        private string _name;
        private bool _infrequentlyChanging;
        private int _index; 
        /// <summary>
        /// These maps belong to whichever row last called SetMaskMaps, so the bit flags describe
        /// that row only. They stay null until the first call, and reading a flag before then
        /// fails.
        /// </summary>
        private Dictionary<int, bool> _nullMaskMap;
        private Dictionary<int, bool> _duplicateMaskMap;
        private Dictionary<int, bool> _redefinitionMaskMap;

        protected LogBlockDefCol() : base(true)
        {
        }

        protected LogBlockDefCol(int index, LogBlockColType type, JdBinaryReader reader, Encoding encoding)
            : base(false)
        {
            Init(index, type, reader, encoding);
        }

        public bool IsNullBitSet
        {
            get { return _nullMaskMap[_index]; }
        }

        public bool IsDuplicateBitSet
        {
            get { return _duplicateMaskMap[_index]; }
        }

        public bool IsRedefinedBitSet
        {
            get { return _redefinitionMaskMap[_index]; }
        }

        public LogBlockColType ColumnType
        {
            get { return _type; }
        }

        public int Index
        {
            get { return _index; }
        }

        public string Name
        {
            get { return _name; }
        }

        public bool InfrequentlyChanging
        {
            get { return _infrequentlyChanging; }
        }

        internal void SetMaskMaps(Dictionary<int, bool> nullMaskMap,
                                Dictionary<int, bool> duplicateMaskMap,
                                Dictionary<int, bool> redefinitionMaskMap)
        {
            _nullMaskMap = nullMaskMap;
            _duplicateMaskMap = duplicateMaskMap;
            _redefinitionMaskMap = redefinitionMaskMap;
        }

        /// <summary>
        /// The layout is a 2-byte type, a little-endian 2-byte name length, the name bytes, then a
        /// 1-byte flag, so a 6-byte name moves the stream 2 + 2 + 6 + 1 = 11 bytes.
        /// </summary>
        protected static void Skip(Stream stream)
        {
            stream.Seek(2 /* Type field*/, SeekOrigin.Current);
            int lenName = StreamUtil.ExtractInt16(stream, Endian.Little);
            stream.Seek(lenName, SeekOrigin.Current);
            stream.Seek(1 /* infrequently changing field */, SeekOrigin.Current);
        }

        private void Init(int index, LogBlockColType type, JdBinaryReader reader, Encoding encoding)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _index = index;
            _type = type;
            // This first Int16 consumes the type field that Skip steps over. The type itself comes
            // from the parameter, so len is then overwritten by the name length.
            short len = reader.ReadInt16();
            len = reader.ReadInt16();
            _name = encoding.GetString(reader.ReadBytes(len));
            _infrequentlyChanging = reader.ReadBoolean();  
        }
    }
}
