/*
 * Defines a choice column, whose data values are 2-byte indexes into a list of strings stored with
 * the definition. After the common column fields, the definition holds a choice count, a base
 * value, and that many length-prefixed strings. The constructor decodes them into Choices, and
 * Skip steps over the same bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogBlockChoiceDefCol : LogBlockDefCol
    {
        private readonly List<string> _choices = new List<string>();
        
        public LogBlockChoiceDefCol(int index, JdBinaryReader reader, Encoding encoding)
            : base(index, LogBlockColType.Choice, reader, encoding)
        {
            Init(reader, encoding);
        }

        public IList<string> Choices
        {
            get { return _choices.AsReadOnly(); }
        }

        /// <summary>
        /// Two choices of 1 and 2 bytes take 2 + 2 + (2 + 1) + (2 + 2) = 11 bytes after the common
        /// fields.
        /// </summary>
        internal static void Skip(Stream stream)
        {
            LogBlockDefCol.Skip(stream);
            int numChoices = StreamUtil.ExtractInt16(stream, Endian.Little);
            stream.Seek(2 /* Base value */, SeekOrigin.Current);
            for (int choice = 0; choice < numChoices; choice++)
            {
                stream.Seek(StreamUtil.ExtractInt16(stream, Endian.Little), SeekOrigin.Current);
            }
        }

        private void Init(JdBinaryReader reader, Encoding encoding)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            int numChoices = reader.ReadInt16();
            // The base value is read only to move the reader past it; it is not kept.
            short baseValue = reader.ReadInt16();
            for (int choice = 0; choice < numChoices; choice++)
            {
                short strLength = reader.ReadInt16();
                byte[] chars = reader.ReadBytes(strLength);
                string chosenValue = encoding.GetString(chars);
                _choices.Add(chosenValue);
            }
        }
    }
}
