/*
 * Turns one row, a dictionary keyed by column name, into the fixed-width bytes of a DBF record.
 * ConvertRow allocates the record and, for each column, gets that column's bytes from
 * GetValueAsBytes and copies them to the column's byte position. GetValueAsBytes picks a routine
 * by the column's type character. Text and numeric text go through the string converter, sized to
 * the column length. Integers, doubles, timestamps and dates go through the binary converter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class DbfColumnConverter : IDbfColumnConverter
    {
        private readonly BinaryConverter _binaryConverter;
        private readonly IStringBinaryConverter _stringBinaryConverter;
        /// <summary>
        /// These type characters are written as text through ConvertString.
        /// </summary>
        private readonly char[] _stringTypes = new[] { 'B', 'M', 'G', 'C'};

        public DbfColumnConverter()
            : this(new BinaryConverter(), new StringBinaryConverter())
        {
        }

        public DbfColumnConverter(BinaryConverter binaryConverter, IStringBinaryConverter stringBinaryConverter)
        {
            _binaryConverter = binaryConverter;
            _stringBinaryConverter = stringBinaryConverter;
        }

        public byte[] ConvertRow(Dictionary<string, object> row, IColumnCollection columns, Encoding encoding)
        {
            // The record holds every column's bytes plus one leading byte, set to a blank here.
            // Column data starts after that byte, which is why each column is placed at
            // BytePosition + 1.
            var dbBytes = new byte[columns.Sum(c => c.Length) + 1];
            dbBytes[0] = (byte)' ';

            var position = 0;
            foreach (var column in columns)
            {
                position = column.BytePosition + 1;

                object currentValue;
                // A missing key leaves the value null; the column then becomes blanks, or zeros in
                // a binary column.
                row.TryGetValue(column.Name, out currentValue);

                // Exactly column.Length bytes are copied, so the converted value must be at least
                // that long or Array.Copy throws. For example, a logical value gives one byte, so
                // an L column needs length 1.
                Array.Copy(GetValueAsBytes(column, currentValue, encoding), 0, dbBytes, position, column.Length);
            }
            return dbBytes;
        }

        private byte[] GetValueAsBytes(IColumn column, object currentValue, Encoding encoding)
        {
            var data = new byte[] { };

            if (currentValue == null)
            {
                // For a null, the binary types O, I, + and @ get a zeroed array of the column
                // length. Every other type, L and D included, goes through ConvertString.
                data = "OI+@".Contains(column.ColumnType) ? new byte[column.Length] : ConvertString(column, null, encoding);
            }
            else if (_stringTypes.Contains(column.ColumnType))
            {
                data = ConvertString(column, currentValue, encoding);
            }
            else if (column.ColumnType == 'O')
            {
                data = ConvertDouble(currentValue);
            }
            else if (column.ColumnType == 'I' || column.ColumnType == '+')
            {
                data = ConvertInt(currentValue);
            }
            else if (column.ColumnType == 'L')
            {
                data = ConvertBool(currentValue);
            }
            else if (column.ColumnType == 'D')
            {
                data = ConvertDate(currentValue);
            }
            else if (column.ColumnType == '@')
            {
                data = ConvertTimeStamp(currentValue);
            }
            else if (column.ColumnType == 'F' || column.ColumnType == 'N')
            {
                // F and N columns are stored as right-aligned decimal text, not as binary numbers.
                var value = GetNumericString(column, currentValue);
                data = ConvertString(column, value, encoding);
            }

            return data;
        }

        private byte[] ConvertDate(object currentValue)
        {
            var date = (DateTime)currentValue;
            // The date is written as eight characters: four year digits, then two for the month
            // and two for the day. A value that is not a DateTime throws on the cast.
            return _binaryConverter.GetBytes(date.ToString("yyyyMMdd"), 8);
        }

        private static byte[] ConvertBool(object currentValue)
        {
            // A non-bool value throws InvalidCastException here.
            return new[] { (byte) ((bool) currentValue ? 'T' : 'F') };
        }

        private byte[] ConvertInt(object currentValue)
        {
            return _binaryConverter.GetBytes(Convert.ToInt32(currentValue), Endian.Little);
        }

        private byte[] ConvertDouble(object currentValue)
        {
            return _binaryConverter.GetBytes(Convert.ToDouble(currentValue), Endian.Little);
        }

        private byte[] ConvertString(IColumn column, object currentValue, Encoding encoding)
        {
            currentValue = currentValue ?? String.Empty;
            return _stringBinaryConverter.StringToBytes(currentValue.ToString(), column.Length, encoding);
        }

        private byte[] ConvertTimeStamp(object currentValue)
        {
            var date = (DateTime)currentValue;
            // The first four bytes hold the Julian day number and the last four the
            // milliseconds since midnight, both little-endian.
            var bytes = new byte[8];
            // Counts whole days from DateTime.MinValue and shifts them by the Julian day of that
            // date. The time of day is dropped here, so DateTime.MinValue itself gives exactly
            // JulianDayOfMinValue.
            var julianDay = (int)(date.Date - DateTime.MinValue).TotalDays + DbfFile.JulianDayOfMinValue;
            Array.Copy(_binaryConverter.GetBytes(julianDay, Endian.Little), 0, bytes, 0, 4);
            // The time of day is at most 86,399,999 milliseconds, so it fits in an int.
            Array.Copy(_binaryConverter.GetBytes((int)date.TimeOfDay.TotalMilliseconds, Endian.Little), 0, bytes, 4, 4);
            return bytes;
        }

        private string GetNumericString(IColumn column, object currentValue)
        {
            // Any value that is not a number (the type codes SByte to Decimal), such as null, is
            // written as blanks.
            var typeCode = Convert.GetTypeCode(currentValue);
            if (typeCode < TypeCode.SByte || typeCode > TypeCode.Decimal)
            {
                return GetSpaces(column.Length);
            }

            var value = Convert.ToDouble(currentValue, CultureInfo.InvariantCulture);
            // With DecimalCount 2 and Length 6, the value 3.14159 rounds to 3.14 and is padded to
            // "  3.14". Trailing zeros are dropped by ToString, so 2.50 becomes "2.5".
            value = Math.Round(value, column.DecimalCount);
            var valueString = value.ToString(CultureInfo.InvariantCulture);
            if (valueString.Length < column.Length)
            {
                // Only shorter strings are padded here; a longer one is passed on unchanged to
                // ConvertString with the column length.
                valueString = GetSpaces(column.Length - valueString.Length) + valueString;
            }
            return valueString;
        }

        private string GetSpaces(int spaces)
        {
            return String.Join("", Enumerable.Repeat(" ", spaces));
        }
    }
}
