/*
 * Reads a delimited file into rows and reports its column count, which HidMapperFactory checks.
 */
using System.Collections.Generic;
using System.Data;

namespace RallaRia.CommonDataFramework.HidExtractor.Utilities
{
    public interface ICsvParser
    {
        IEnumerable<DataRow> Parse(string filePath);
        int GetColumnLength(string filePath);
    }
}
