/*
 * Creates a new ShapefileWriter on every call, so code that depends on IShapefileWriterFactory can
 * have the concrete writer swapped out.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public class ShapefileWriterFactory : IShapefileWriterFactory
    {
        public IShapefileWriter Create(string filePath, IColumnCollection columns, ShapeType shapeType)
        {
            return new ShapefileWriter(filePath, columns, shapeType);
        }
    }
}
