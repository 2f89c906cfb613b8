/*
 * Contract for creating a shape model from shapefile bytes.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public interface IShapeFactory
    {
        ShapeModel CreateShape(byte[] shapeFile);
    }
}
