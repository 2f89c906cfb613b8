/*
 * Describes a column's layout: byte position, name, type character, length and decimal count,
 * where only length and decimal count can be set.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public interface IColumnMetaData
    {
        int BytePosition { get; }
        string Name { get; }
        int Length { get; set; }
        char ColumnType { get; }
        int DecimalCount { get; set; }
    }
}
