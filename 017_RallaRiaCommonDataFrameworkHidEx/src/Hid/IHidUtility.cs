/*
 * Contract for reading string, double, long and date-time values from a row by header name,
 * falling back to position; HidUtility implements it.
 */
using System;
using System.Data;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public interface IHidUtility
    {
        string GetString(DataRow dr, string columnName, int columnIndex);
        double? GetDouble(DataRow dr, string columnName, int columnIndex);
        long? GetLong(DataRow dr, string columnName, int columnIndex);

        DateTime GetDateTime(DataRow dr, string dateColumnName, int dateColumnIndex, string timeColumnName, int timeColumnIndex);
    }
}
