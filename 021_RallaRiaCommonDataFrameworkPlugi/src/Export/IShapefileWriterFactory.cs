using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    /// <summary>
    /// Factory for creating a shapefile writer
    /// </summary>
    public interface IShapefileWriterFactory
    {
        /// <summary>
        /// Create a shapefile writer
        /// </summary>
        IShapefileWriter Create(string filePath, IColumnCollection columns, ShapeType shapeType);
    }
}
