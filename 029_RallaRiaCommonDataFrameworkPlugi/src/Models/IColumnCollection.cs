/*
 * Column collection that can be enumerated or indexed by name or position; Add defines a column by
 * name, DBF type character and byte width.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public interface IColumnCollection : IEnumerable<IColumn>
    {
        IColumn this[string name] { get; }
        IColumn this[int index] { get; }
        IColumn Add(string name, char columnType, int widthInBytes);
        void AddDefaultValues();
    }
}
