/*
 * Writes a dBASE table one row at a time. The constructor builds the whole header from the column
 * set and writes it to a new .dbf file. Append converts and writes each row, and MarkComplete
 * writes the final row count into the header and disposes the stream. Calls must come in that
 * order, because the header is written before any row exists and its count is only right after
 * MarkComplete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;
using IColumn = RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models.IColumn;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class DbfWriter : IDbfWriter
    {
        private const int FileTypeIdentifier = 0x03;
        private readonly IDbfColumnConverter _dbfColumnConverter;
        private readonly BinaryConverter _binaryConverter;

        private readonly Stream _dbfFile;
        private readonly IColumnCollection _columns;
        /// <summary>
        /// Counts appended rows; it is still zero when the header is generated, so the header first
        /// carries a count of zero.
        /// </summary>
        private int _rowCount;

        public DbfWriter(string filePath, IColumnCollection columns)
            : this(filePath, columns, new DbfColumnConverter(), new BinaryConverter(), new FileSystem())
        {

        }

        public DbfWriter(string filePath, IColumnCollection columns, IDbfColumnConverter dbfColumnConverter, BinaryConverter binaryConverter, IFileSystem file)
        {
            _columns = columns;
            _dbfColumnConverter = dbfColumnConverter;
            _binaryConverter = binaryConverter;

            // The header is built before the file is created and needs _columns and
            // _binaryConverter, so both must be assigned first.
            var header = GenerateHeader();

            // The extension is replaced, so a path ending in .shp still produces a file of the
            // same name ending in .dbf.
            _dbfFile = file.Create(Path.ChangeExtension(filePath, "dbf"));
            _dbfFile.Write(header.ToArray(), 0, header.Count);
        }

        public void Append(Dictionary<string, object> row, Encoding encoding)
        {
            var dbfRow = _dbfColumnConverter.ConvertRow(row, _columns, encoding);
            _dbfFile.Write(dbfRow, 0, dbfRow.Length);
            _rowCount++;
        }

        public void MarkComplete()
        {
            // Offset 4 is where the header stores the row count, just after the type byte and the
            // three date bytes.
            _dbfFile.Seek(4, SeekOrigin.Begin);

            var rowCountBytes = _binaryConverter.GetBytes(_rowCount, Endian.Little);
            _dbfFile.Write(rowCountBytes, 0, rowCountBytes.Length);
            // The stream is disposed here, so no Append may follow.
            _dbfFile.Dispose();
        }

        private List<byte> GenerateHeader()
        {
            var header = new List<byte> { FileTypeIdentifier };

            header.AddRange(CreateLastModifiedDate());

            header.AddRange(_binaryConverter.GetBytes(_rowCount, Endian.Little));

            // The header size is 32 fixed bytes, plus 32 per column descriptor, plus one
            // terminator byte; three columns give 3 * 32 + 33 = 129.
            var dataStartingPosition = (_columns.Count() * 32) + 33;
            header.AddRange(_binaryConverter.GetBytes((short)dataStartingPosition, Endian.Little));

            // The extra byte covers the deletion flag that the dBASE format places before each
            // record; columns of widths 10, 20 and 5 give 36.
            var rowLength = _columns.Sum(c => c.Length) + 1;
            header.AddRange(_binaryConverter.GetBytes((short)rowLength, Endian.Little));

            header.AddRange(new byte[20]);

            foreach (var column in _columns)
            {
                header.AddRange(CreateColumnDescriptor(column));
            }

            header.Add(0x0D);
            return header;
        }

        private static List<byte> CreateLastModifiedDate()
        {
            var bytes = new List<byte>();
            var date = DateTime.UtcNow.Date;
            // The year is stored in one byte as its offset from 1900.
            bytes.Add((byte)(date.Year - 1900));
            bytes.Add((byte)date.Month);
            bytes.Add((byte)date.Day);
            return bytes;
        }

        private byte[] CreateColumnDescriptor(IColumn column)
        {
            var columnDescriptor = new byte[32];
            var columnNameArray = _binaryConverter.GetBytes(column.Name, column.Name.Length);
            Array.Copy(columnNameArray, columnDescriptor, columnNameArray.Length);
            var columnTypeArray = _binaryConverter.GetBytes(column.ColumnType.ToString() ?? "", 1);

            // The name bytes fill the start of the 32-byte descriptor; the type code goes at
            // offset 11, the field length at 16 and the decimal count at 17.
            columnDescriptor[11] = columnTypeArray[0];
            columnDescriptor[16] = (byte) column.Length;
            columnDescriptor[17] = (byte) column.DecimalCount;
            return columnDescriptor;
        }
    }
}
