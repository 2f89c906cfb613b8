/*
 * A table row whose values can be reached by column name or as an array.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public interface IRow
    {
        object this[string columnName] { get; set; }
        object[] Values { get; }
    }
}
