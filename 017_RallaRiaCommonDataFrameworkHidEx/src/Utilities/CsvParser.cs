/*
 * Reads a comma-separated file whose first line names the columns, and yields each later line as a
 * `DataRow` of that header's table. Lines that are empty or contain no comma are skipped, and an
 * unusable header yields nothing.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace RallaRia.CommonDataFramework.HidExtractor.Utilities
{
    public class CsvParser : ICsvParser
    {
        private readonly char _delimiter = ',';

        /// <summary>
        /// As an iterator, it opens the file only when enumeration starts and keeps it open until
        /// enumeration ends or the enumerator is disposed. The file is decoded as ISO-8859-1, and
        /// shared read-write access lets another process keep it open for writing.
        /// </summary>
        public IEnumerable<DataRow> Parse(string filePath)
        {
            DataTable dt = new DataTable();
            using (FileStream fileStream = new FileStream(filePath,FileMode.Open,FileAccess.Read,FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fileStream, Encoding.GetEncoding("iso-8859-1")))
            {
                string headerLine = sr.ReadLine();
                if (!IsValidLine(headerLine))
                    yield break;

                AddHeaders(headerLine, dt);

                while(!sr.EndOfStream)
                {
                    string rowLine = sr.ReadLine();
                    if(IsValidLine(rowLine))
                        yield return MapRow(rowLine, dt);
                }
            }
        }

        private void AddHeaders(string headerLine, DataTable dt)
        {
            IEnumerable<string> columns = Split(headerLine);
            foreach(string columnName in columns)
            {
                dt.Columns.Add(columnName.Trim());
            }
        }

        /// <summary>
        /// Rows are created from the table but not added to it. A line with fewer fields than
        /// header columns raises an index error, and extra fields are ignored.
        /// </summary>
        private DataRow MapRow(string rowLine, DataTable dt)
        {
            List<string> rows = Split(rowLine).ToList();
            DataRow row = dt.NewRow();
            for (int i = 0; i < dt.Columns.Count; i++)
                row[i] = rows[i].Trim();

            return row;
        }

        /// <summary>
        /// Counts header fields, giving 0 when the first line is empty or has no comma.
        /// </summary>
        public int GetColumnLength(string filePath)
        {
            using (StreamReader sr = new StreamReader(filePath))
            {
                string headerLine = sr.ReadLine();
                return IsValidLine(headerLine) ? Split(headerLine).Count() : 0;
            }
        }

        /// <summary>
        /// Splits on every comma, so a comma inside a field value starts a new field.
        /// </summary>
        private IEnumerable<string> Split(string line)
        {
            return line.Split(_delimiter);
        }

        private bool IsValidLine(string headerLine)
        {
            return !string.IsNullOrEmpty(headerLine) && headerLine.Contains(_delimiter);
        }
    }
}
