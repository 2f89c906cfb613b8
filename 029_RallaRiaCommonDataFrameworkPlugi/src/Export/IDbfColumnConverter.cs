/*
 * Contract for turning one attribute row, keyed by column name, into DBF record bytes using the
 * given column layout and text encoding.
 */
using System.Collections.Generic;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public interface IDbfColumnConverter
    {
        byte[] ConvertRow(Dictionary<string, object> row, 
            IColumnCollection columns, Encoding encoding);
    }
}
