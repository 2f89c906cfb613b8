/*
 * Reads a dBase table whose version byte is 3, one record at a time, from a read-only file stream.
 * The constructor opens the file and parses the header and field descriptors once. GetDataRow then
 * seeks to a record by its index and turns each fixed-width field into a typed value keyed by
 * field name, using the column types that ReadDbaseHeader built. All reads share one reader and
 * therefore one stream position, and the stream stays open until Close is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
    public class DbaseFile
    {
        /// <summary>
        /// Reads both the header and the records; its position is the single cursor that every call
        /// moves.
        /// </summary>
        private BinaryReader _dbaseBinaryReader;
        private FileStream _dbaseFileStream;
        private DateTime _fileLastUpdateDate;
        /// <summary>
        /// Record count from the header. GetDataRow treats any index at or above it as out of
        /// range, and ReadDbaseHeader rejects a negative count.
        /// </summary>
        private int _recordCount;
        /// <summary>
        /// Header size in bytes. It is also the file offset of record 0 and the basis for the
        /// column count.
        /// </summary>
        private short _headerLength;
        /// <summary>
        /// Stride in bytes between records. The record's status byte and all of its field bytes lie
        /// within this stride.
        /// </summary>
        private short _recordLength;
        /// <summary>
        /// Code page chosen from the language driver byte. Only character columns are decoded with
        /// it.
        /// </summary>
        private Encoding _fileEncoding;
        private int _numberOfColumns;
        /// <summary>
        /// Field descriptors in file order. GetDataRow reads the fields in exactly this order, so
        /// the order must match the byte layout of a record.
        /// </summary>
        private DbaseFieldDescriptor[] _dbaseColumns;

        /// <summary>
        /// Throws FileNotFoundException when FileSystem.Current reports no such file. Because the
        /// header is parsed at once, an unsupported version, a negative record count or an unknown
        /// column type also throws here.
        /// </summary>
        public DbaseFile(string fileName)
        {
            if (!FileSystem.Current.FileExists(fileName))
            {
                throw new FileNotFoundException(fileName);
            }
            _dbaseFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            _dbaseBinaryReader = new BinaryReader(_dbaseFileStream);
            ReadDbaseHeader();
        }

        /// <summary>
        /// Returns null both for an index past the last record and for a deleted record. Otherwise
        /// every column gets a key, and the value is null where the text could not be parsed.
        /// </summary>
        public Dictionary<string, object> GetDataRow(uint i)
        {
            if (i >= _recordCount)
            {
                return null;
            }

            // Offset = header length + index × record length. For example, header 97, record
            // length 20 and index 2 give 137. Mixing a uint with shorts promotes the arithmetic to
            // long, so large indexes do not wrap.
            var currentLocation = _headerLength + i * _recordLength;
            // The seek is skipped when the reader already sits at the offset, as it does when the
            // previous call consumed a whole record and the next index is requested.
            if (_dbaseBinaryReader.BaseStream.Position != currentLocation)
            {
                _dbaseBinaryReader.BaseStream.Seek(currentLocation, SeekOrigin.Begin);
            }
            // Reads the status byte that precedes the field bytes. Only '*' counts as deleted; any
            // other value means the record is live.
            var recordStatus = _dbaseBinaryReader.ReadChar();
            if (recordStatus == '*')
            {
                return null; //marked for deletion
            }
            var dataRowObjects = new Dictionary<string, object>(_dbaseColumns.Length);
            for (var j = 0; j < _numberOfColumns; j++)
            {
                // Storing the key first means a field that fails to parse still appears with a
                // null value. A duplicate field name makes Add throw.
                dataRowObjects.Add(_dbaseColumns[j].FieldName, null);
                // Dispatches on the full name of the column's Type, so these strings must match
                // the types that GetFieldType and the integer narrowing in ReadDbaseHeader assign.
                switch (_dbaseColumns[j].FieldType.ToString())
                {
                    case "System.String":
                        {
                            var buffer = _dbaseBinaryReader.ReadBytes(_dbaseColumns[j].Length);
                            var valueString = _fileEncoding.GetString(buffer);
                            // Character fields are padded, so NULs are removed and spaces trimmed.
                            // A blank field yields an empty string, not null.
                            valueString = valueString.Replace("\0", "").Trim();
                            dataRowObjects[_dbaseColumns[j].FieldName] = valueString;
                            break;
                        }
                    case "System.Double":
                        {
                            var buffer = _dbaseBinaryReader.ReadBytes(_dbaseColumns[j].Length);
                            // Numeric text is decoded as UTF-8 regardless of the file's code page,
                            // then stripped of NULs and padding.
                            string valueString = Encoding.UTF8.GetString(buffer).Replace("\0", "").Trim();
                            Double valueDouble;
                            // Parsing uses the invariant culture, so values written with a '.'
                            // separator read the same under any machine culture.
                            if (Double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out valueDouble))
                            {
                                // A blank or malformed field fails TryParse and leaves the null
                                // that was stored earlier.
                                dataRowObjects[_dbaseColumns[j].FieldName] = valueDouble;
                            }
                            break;
                        }
                    case "System.Int16":
                        {
                            var buffer = _dbaseBinaryReader.ReadBytes(_dbaseColumns[j].Length);
                            string valueString = Encoding.UTF8.GetString(buffer).Replace("\0", "").Trim();
                            short valueAsShort;
                            // NumberStyles.Float admits surrounding white space, a leading sign, a
                            // decimal point and an exponent. Text such as "12.00" can therefore
                            // still parse into an integer type.
                            if (Int16.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out valueAsShort))
                            {
                                dataRowObjects[_dbaseColumns[j].FieldName] = valueAsShort;
                            }
                            break;
                        }
                    case "System.Int32":
                        {
                            var buffer = _dbaseBinaryReader.ReadBytes(_dbaseColumns[j].Length);
                            string valueString = Encoding.UTF8.GetString(buffer).Replace("\0", "").Trim();
                            Int32 valueAsInt;
                            if (Int32.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out valueAsInt))
                            {
                                dataRowObjects[_dbaseColumns[j].FieldName] = valueAsInt;
                            }
                            break;
                        }
                    case "System.Int64":
                        {
                            var buffer = _dbaseBinaryReader.ReadBytes(_dbaseColumns[j].Length);
                            string valueString = Encoding.UTF8.GetString(buffer).Replace("\0", "").Trim();
                            Int64 valueAsInt;
                            if (Int64.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out valueAsInt))
                            {
                                dataRowObjects[_dbaseColumns[j].FieldName] = valueAsInt;
                            }
                            break;
                        }
                    case "System.Single":
                        {
                            var buffer = _dbaseBinaryReader.ReadBytes(_dbaseColumns[j].Length);
                            string valueString = Encoding.UTF8.GetString(buffer);
                            float valueFloat;
                            if (float.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out valueFloat))
                            {
                                dataRowObjects[_dbaseColumns[j].FieldName] = valueFloat;
                            }
                            break;
                        }
                    case "System.Boolean":
                        {
                            // A logical field is read as one character. T, t, Y or y give true;
                            // any other character, including '?' or a blank, gives false, so this
                            // value is never left null.
                            var recordStatusByte = _dbaseBinaryReader.ReadChar();
                            var t = recordStatusByte == 'T' || recordStatusByte == 't' || recordStatusByte == 'Y' || recordStatusByte == 'y';
                            dataRowObjects[_dbaseColumns[j].FieldName] = t;
                            break;
                        }
                    case "System.DateTime":
                        {
                            // A date is always read as eight bytes in yyyyMMdd form. A blank or
                            // invalid date fails TryParseExact and leaves null.
                            var buffer = _dbaseBinaryReader.ReadBytes(8);
                            var valueString = Encoding.UTF7.GetString(buffer);
                            DateTime valueDateTime;
                            if (DateTime.TryParseExact(valueString,
                                                       "yyyyMMdd",
                                                       CultureInfo.CurrentCulture.DateTimeFormat,
                                                       DateTimeStyles.None,
                                                        out valueDateTime))
                            {
                                dataRowObjects[_dbaseColumns[j].FieldName] = valueDateTime;
                            }
                            break;
                        }
                }
            }
            return dataRowObjects;
        }

        /// <summary>
        /// Closing the BinaryReader also closes the FileStream beneath it, so later GetDataRow
        /// calls throw.
        /// </summary>
        public void Close()
        {
            _dbaseBinaryReader.Close();
        }

        /// <summary>
        /// Returns the descriptor array itself, so changes a caller makes to it affect later
        /// GetDataRow calls.
        /// </summary>
        public DbaseFieldDescriptor[] DbaseFieldColumns
        {
            get { return _dbaseColumns; }
        }

        /// <summary>
        /// Parses the fixed 32-byte header, then one 32-byte descriptor per field, leaving the
        /// stream just past the last descriptor.
        /// </summary>
        private void ReadDbaseHeader()
        {
            var versionByte = _dbaseBinaryReader.ReadByte();
            // Only version byte 3 is accepted. Any other value throws before anything else is
            // read.
            if (versionByte != 3)
            {
                throw new NotSupportedException("Unsupported DBF File Type");
            }
            // The last-update date takes three bytes: years after 1900, then month, then day. new
            // DateTime throws if the month or day is zero or out of range.
            var year = (_dbaseBinaryReader.ReadByte() + 1900);
            var month = _dbaseFileStream.ReadByte();
            var day = _dbaseFileStream.ReadByte();
            _fileLastUpdateDate = new DateTime(year, month, day);
            // Record count, header length and record length sit at offsets 4, 8 and 10, and
            // BinaryReader reads them little-endian.
            _recordCount = _dbaseBinaryReader.ReadInt32();
            _headerLength = _dbaseBinaryReader.ReadInt16();
            _recordLength = _dbaseBinaryReader.ReadInt16();
            // The header holds 32 fixed bytes, 32 bytes per field and one trailing byte. For
            // example, 2 fields give a 97-byte header, and (97 − 31) / 32 = 2.
            _numberOfColumns = (_headerLength - 31) / 32;

            if (_recordCount < 0)
            {
                throw new Exception("invalid file record count");
            }
            // Byte 29 holds the language driver ID that selects the code page for character
            // fields.
            _dbaseBinaryReader.BaseStream.Seek(29, SeekOrigin.Begin);
            var dbaseLanguageID = _dbaseBinaryReader.ReadByte();
            _fileEncoding = GetEncoding(dbaseLanguageID);

            // Descriptors start at offset 32. Each loop pass consumes exactly 32 bytes: 11 for the
            // name, 1 for the type, 4 for the address, 1 for the length, 1 for decimals and 14
            // skipped.
            _dbaseBinaryReader.BaseStream.Seek(32, SeekOrigin.Begin);
            _dbaseColumns = new DbaseFieldDescriptor[_numberOfColumns];
            for (var i = 0; i < _numberOfColumns; i++)
            {
                _dbaseColumns[i] = new DbaseFieldDescriptor();

                // The 11-byte name is NUL-padded. NULs and spaces are removed so the name can
                // serve as a dictionary key in GetDataRow.
                var columnName = Encoding.UTF7.GetString(_dbaseBinaryReader.ReadBytes(11));

                _dbaseColumns[i].FieldName = columnName.Replace("\0", "").Trim();
                // An unknown type letter throws here, so a file with such a column cannot be
                // opened at all.
                _dbaseColumns[i].FieldType = GetFieldType(_dbaseBinaryReader.ReadChar());
                _dbaseColumns[i].Address = _dbaseBinaryReader.ReadInt32();
                // The field length is one unsigned byte, from 0 to 255.
                int length = _dbaseBinaryReader.ReadByte();

                if (_dbaseColumns[i].Length < 0)
                {
                    length += 256;
                }

                _dbaseColumns[i].Length = length;
                _dbaseColumns[i].Decimals = _dbaseBinaryReader.ReadByte();

                _dbaseBinaryReader.BaseStream.Seek(14, SeekOrigin.Current);
                // N columns with no decimals are narrowed by width: up to 2 gives Int16, up to 4
                // gives Int32, and longer gives Int64. For example, N(3,0) becomes Int32 and
                // N(10,0) becomes Int64, and GetDataRow then takes the matching integer branch.
                if (_dbaseColumns[i].FieldType == typeof(double) && _dbaseColumns[i].Decimals == 0)
                {
                    // Fudge some numeric column types since the DBF will show everything as a double
                    if (_dbaseColumns[i].Length <= 2)
                    {
                        _dbaseColumns[i].FieldType = typeof(Int16);
                    }
                    else if (_dbaseColumns[i].Length <= 4)
                    {
                        _dbaseColumns[i].FieldType = typeof(Int32);
                    }
                    else
                    {
                        _dbaseColumns[i].FieldType = typeof(Int64);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the dBase language driver byte to a code page. Zero and any unlisted value fall
        /// back to Latin-1, which reads each byte as the character of that code.
        /// </summary>
        private Encoding GetEncoding(byte dbaseLanguageID)
        {
            //*Language	ID	Description                                      *
            //*-------------------------------------------------------------*
            //*0x01	    437 	US MS-DOS                                   *
            //*0x02	    850	    International MS-DOS                        *
            //*0x03	    1252	Windows ANSI                                *
            //*0x04	    10000	Standard  Macintosh                         *

            //*0x64		852	    Eastern European MS-DOS                     *
            //*0x65		866	    Russian MS-DOS                              *
            //*0x66		865	    Nordic MS - DOS                             *
            //*0x67		861	    Icelandic MS - DOS                          *
            //*0x68		895	    Kamenicky[Czech] MS-DOS                     *
            //*0x69		620	    Mazovia[Polish] MS-DOS                      *
            //*0x6a		737	    Greek MS-DOS (437G)                         *

            //*0x6b		857	    Turkish MS-DOS                              *

            //*0x96		10007	Russian Macintosh                           *
            //*0x97		10029	Eastern European Macintosh                  *
            //*0x98		10006	Greek Macintosh                             *

            //*0xc8		1250	Eastern European Windows                    *
            //*0xc9		1251	Russian Windows                             *
            //*0xca		1254	Turkish Windows                             *
            //*0xcb		1253	Greek Windows                               *

            //*0x7a		936	    Chinese GBK (PRC) Windows
            //*0x7B		932	    Japanese Shift-JIS Windows
            //*0x7C		874	    Thai Windows
            //*0x7D		1255	Hebrew Windows
            //*0x7E		1256	Arabic Windows
            //*0x79		949	    Korean (Unified Hangul Code) Windows
            //*0x78		950	    Chinese (GB5) Windows

            switch (dbaseLanguageID)
            {
                // Case labels are the decimal forms of the hex IDs in the table above, for example
                // 0x64 = 100 and 0xc8 = 200. Encoding.GetEncoding throws for a code page the
                // runtime does not provide; on .NET Core the legacy pages need a registered
                // code-page provider.
                case 1:
                    {
                        return Encoding.GetEncoding(437);
                    }
                case 2:
                    {
                        return Encoding.GetEncoding(850);
                    }
                case 3:
                    {
                        return Encoding.GetEncoding(1252);
                    }
                case 4:
                    {
                        return Encoding.GetEncoding(10000);
                    }
                case 100:
                    {
                        return Encoding.GetEncoding(852);
                    }
                case 101:
                    {

                        return Encoding.GetEncoding(866);
                    }
                case 102:
                    {

                        return Encoding.GetEncoding(865);
                    }
                case 103:
                    {

                        return Encoding.GetEncoding(861);
                    }
                case 104:
                    {

                        return Encoding.GetEncoding(895);
                    }
                case 105:
                    {

                        return Encoding.GetEncoding(620);
                    }
                case 106:
                    {

                        return Encoding.GetEncoding(737);
                    }
                case 107:
                    {

                        return Encoding.GetEncoding(857);
                    }

                case 150:
                    {

                        return Encoding.GetEncoding(10007);
                    }
                case 151:
                    {

                        return Encoding.GetEncoding(10029);
                    }
                case 152:
                    {

                        return Encoding.GetEncoding(10006);
                    }

                case 200:
                    {

                        return Encoding.GetEncoding(1250);
                    }
                case 201:
                    {

                        return Encoding.GetEncoding(1251);
                    }
                case 202:
                    {

                        return Encoding.GetEncoding(1254);
                    }
                case 203:
                    {

                        return Encoding.GetEncoding(1253);
                    }

                case 122:
                    {

                        return Encoding.GetEncoding(936);
                    }
                case 123:
                    {

                        return Encoding.GetEncoding(932);
                    }
                case 124:
                    {

                        return Encoding.GetEncoding(874);
                    }
                case 125:
                    {

                        return Encoding.GetEncoding(1255);
                    }
                case 126:
                    {

                        return Encoding.GetEncoding(1256);
                    }
                case 121:
                    {

                        return Encoding.GetEncoding(949);
                    }
                case 120:
                    {

                        return Encoding.GetEncoding(950);
                    }
                case 0:
                    {
                        return Encoding.GetEncoding(28591);
                    }
                default:
                    {
                        return Encoding.GetEncoding(28591);
                    }
            }
        }

        /// <summary>
        /// Maps the descriptor's type letter to the CLR type that picks a parse branch in
        /// GetDataRow. The match is case-sensitive, so any letter not listed, including a lowercase
        /// one, throws.
        /// </summary>
        private Type GetFieldType(char type)
        {
            switch (type)
            {
                case 'L':
                    {
                        return typeof(bool);
                    }
                case 'C':
                    {
                        return typeof(string);
                    }
                case 'D':
                    {
                        return typeof(DateTime);
                    }
                case 'N':
                    {
                        return typeof(double);
                    }
                case 'F':
                    {
                        return typeof(float);
                    }
                case 'B':
                    {
                        return typeof(Byte[]);
                    }
            }

            throw new NotSupportedException("invalid column");
        }
    }
}
