/*
 * A data column that combines its metadata with a list of values and a way to append a default
 * value.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public interface IColumn : IColumnMetaData
    {
        List<object> Values { get; }
        void AddDefaultValue();
    }
}
