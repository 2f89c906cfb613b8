/*
 * Reads typed values out of parsed HID rows for the mappers. Every getter goes through GetValue,
 * which turns null or DBNull into an empty string. The typed getters then parse that text, giving
 * null, or the DateTime default for dates, when parsing fails.
 */
using System;
using System.Data;
using System.Globalization;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public class HidUtility : IHidUtility
    {
       public string GetString(DataRow dr, string columnName, int columnIndex)
        {
            return  GetValue(dr, columnName, columnIndex);
        }

        /// <summary>
        /// With AllowThousands and the invariant culture, the text 1,234.5 gives 1234.5.
        /// </summary>
        public double? GetDouble(DataRow dr, string columnName, int columnIndex)
        {
            double columnValue;
            var str = GetValue(dr, columnName, columnIndex);
            // Parsing uses the invariant culture. Empty or unparseable text gives null, never zero.
            return double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out columnValue) ? columnValue : (double?)null;
        }

        public long? GetLong(DataRow dr, string columnName, int columnIndex)
        {
            long columnValue;
            var str = GetValue(dr, columnName, columnIndex);
            // Parses with the current culture and the default integer style.
            return long.TryParse(str, out columnValue) ? columnValue : (long?)null;
        }

        public DateTime GetDateTime(DataRow dr, string dateColumnName, int dateColumnIndex, string timeColumnName, int timeColumnIndex)
        {
            string dateStr = GetValue(dr, dateColumnName, dateColumnIndex);
            string timeStr = GetValue(dr, timeColumnName, timeColumnIndex);

            // When the date is missing, the invariant text of DateTime's default value takes its
            // place before the time is appended.
            if (string.IsNullOrEmpty(dateStr))
                dateStr = new DateTime().ToString(CultureInfo.InvariantCulture);

            if (!string.IsNullOrEmpty(timeStr))
                dateStr = dateStr + " " + timeStr;

            DateTime dateTimeValue;
            // The null provider applies the current culture's formats. AssumeUniversal reads text
            // without an offset as UTC, and ToUniversalTime returns a Utc-kind value.
            if (!DateTime.TryParse(dateStr, null, DateTimeStyles.AssumeUniversal, out dateTimeValue))
                return default(DateTime);

            return dateTimeValue.ToUniversalTime();
        }

        private string GetValue(DataRow dr, string columnName, int columnIndex)
        {
            // Uses the position only when the table lacks the header. A position past the last
            // column throws, and a non-string cell throws at the cast.
            var columnValue = dr.Table.Columns.Contains(columnName) ? dr[columnName] : dr[columnIndex];
            return columnValue == null || columnValue == DBNull.Value ? string.Empty : (string)columnValue;
        }
    }
}
