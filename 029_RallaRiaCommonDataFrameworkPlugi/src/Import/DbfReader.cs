using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    /// <summary>
    /// Reads the attribute table of a shapefile: the 32-byte header, one 32-byte descriptor per
    /// column up to the 0x0D terminator, then fixed-length rows, each led by its deletion flag.
    /// Values take the types of DbfFile.DataTypes; a blank field reads as null, and deleted rows
    /// ('*') are skipped.
    /// </summary>
    public class DbfReader : IDbfReader
    {
        private const byte DescriptorTerminator = 0x0D;
        private const byte DeletedRowFlag = (byte)'*';

        private readonly IFileSystem _fileSystem;
        private readonly IBinaryConverter _binaryConverter;
        private readonly IStringBinaryConverter _stringBinaryConverter;
        private readonly IEncodingDetector _encodingDetector;

        public DbfReader()
            : this(new FileSystem(), new BinaryConverter(), new StringBinaryConverter(), new EncodingDetector())
        {
        }

        public DbfReader(IFileSystem fileSystem, IBinaryConverter binaryConverter, IStringBinaryConverter stringBinaryConverter, IEncodingDetector encodingDetector)
        {
            _fileSystem = fileSystem;
            _binaryConverter = binaryConverter;
            _stringBinaryConverter = stringBinaryConverter;
            _encodingDetector = encodingDetector;
        }

        public ITable Read(string path, string cpgFileContent = null)
        {
            var bytes = _fileSystem.ReadAllBytes(path);
            // The header's language driver byte, together with the .cpg content, picks the
            // encoding of the text fields.
            var encoding = _encodingDetector.GetEncoding(bytes[DbfFile.LanguageDriverId], cpgFileContent);
            var table = new DbfTable
            {
                LastModified = new DateTime(1900 + bytes[1], Math.Max(1, (int)bytes[2]), Math.Max(1, (int)bytes[3]))
            };
            AddColumns(bytes, table.Columns);

            var numberOfRows = _binaryConverter.ReadInt(bytes, DbfFile.NumberOfRecordsPosition, Endian.Little);
            var headerLength = _binaryConverter.ReadShort(bytes, DbfFile.HeaderBytesPosition, Endian.Little);
            var rowLength = _binaryConverter.ReadShort(bytes, DbfFile.RecordsBytesPosition, Endian.Little);
            for (var row = 0; row < numberOfRows; row++)
            {
                // Rows are fixed length after the header: with a 97-byte header and 20-byte rows,
                // row 3 starts at 157.
                var rowStart = headerLength + row * rowLength;
                if (bytes[rowStart] == DeletedRowFlag)
                {
                    continue;
                }
                foreach (var column in table.Columns)
                {
                    // The 1 skips the row's deletion flag, since BytePosition counts from the
                    // first field.
                    column.Values.Add(ReadValue(bytes, rowStart + 1 + column.BytePosition, column, encoding));
                }
            }

            return table;
        }

        public IColumnCollection ReadColumns(string path)
        {
            return Read(path).Columns;
        }

        public List<IColumnMetaData> GetTableMetaData(string path)
        {
            var columns = new DbfColumnCollection();
            AddColumns(_fileSystem.ReadAllBytes(path), columns);
            return columns.Cast<IColumnMetaData>().ToList();
        }

        private void AddColumns(byte[] bytes, IColumnCollection columns)
        {
            // Descriptors are read until the terminator or the end of the bytes, whichever comes
            // first.
            for (var position = DbfFile.FieldDescriptorArrayPosition;
                 position < bytes.Length && bytes[position] != DescriptorTerminator;
                 position += DbfFile.FieldDescriptorArrayLength)
            {
                var name = _binaryConverter.ReadString(bytes, position, DbfFile.FieldNameLength);
                var columnType = (char)bytes[position + DbfFile.FieldTypePosition];
                var column = columns.Add(name, columnType, bytes[position + DbfFile.FieldLengthPosition]);
                column.DecimalCount = bytes[position + DbfFile.FieldDecimalCountPosition];
            }
        }

        private object ReadValue(byte[] bytes, int start, IColumn column, Encoding encoding)
        {
            Type type;
            if (!DbfFile.DataTypes.TryGetValue(column.ColumnType, out type))
            {
                // A column type not in DataTypes is read as text.
                type = typeof(string);
            }

            if (type == typeof(byte[]))
            {
                var value = new byte[column.Length];
                Buffer.BlockCopy(bytes, start, value, 0, column.Length);
                return value;
            }
            // 'O' values are binary little-endian doubles, not text, so they are read before the
            // text path.
            if (column.ColumnType == 'O')
            {
                return _binaryConverter.ReadDouble(bytes, start, Endian.Little);
            }
            if (type == typeof(long))
            {
                // Long columns hold a binary 4-byte little-endian integer, widened here.
                return (long)_binaryConverter.ReadInt(bytes, start, Endian.Little);
            }
            if (column.ColumnType == DbfFile.TimeStampColumnType)
            {
                // The Julian day number, then the milliseconds since midnight; day 0 is a blank.
                var day = _binaryConverter.ReadInt(bytes, start, Endian.Little);
                return day == 0 ? null : (object)DateTime.MinValue.AddDays(day - DbfFile.JulianDayOfMinValue).AddMilliseconds(_binaryConverter.ReadInt(bytes, start + 4, Endian.Little));
            }

            // Fields are space padded; after trimming, a blank field gives null for every
            // text-read type.
            var text = _stringBinaryConverter.BytesToString(bytes, start, column.Length, encoding).Trim();
            if (text.Length == 0)
            {
                return null;
            }
            if (type == typeof(string))
            {
                return text;
            }
            if (type == typeof(bool))
            {
                // A first character of T, t, Y or y is true; any other, such as F or '?', is
                // false.
                return "TtYy".IndexOf(text[0]) >= 0;
            }
            if (type == typeof(DateTime))
            {
                DateTime date;
                return DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date : (object)null;
            }

            double number;
            // Invariant culture makes '.' the decimal point whatever the machine's culture; text
            // that does not parse gives null.
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return null;
            }
            // Float columns are narrowed from the parsed double; all other numeric types stay
            // double.
            return type == typeof(float) ? (object)(float)number : number;
        }
    }
}
