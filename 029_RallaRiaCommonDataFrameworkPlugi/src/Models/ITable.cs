/*
 * Attribute table that exposes its columns, a row list and a last-modified time; AddRow returns a
 * new row.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public interface ITable
    {
        DateTime LastModified { get; }
        IColumnCollection Columns { get; }
        IList<IRow> Rows { get; }
        IRow AddRow();
    }
}
