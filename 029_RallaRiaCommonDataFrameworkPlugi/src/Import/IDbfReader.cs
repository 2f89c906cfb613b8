/*
 * Contract for reading DBF attribute data from a path: the full table, optionally decoded with
 * code page file content, only its columns, or the column metadata.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public interface IDbfReader
    {
        ITable Read(string path, string cpgFileContent = null);
        IColumnCollection ReadColumns(string path);
        List<IColumnMetaData> GetTableMetaData(string path);
    }
}
