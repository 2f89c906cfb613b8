/*
 * Contract for creating a shape layer from a shapefile path.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public interface IShapeLayerFactory
    {
        IShapeLayer Create(string shapeFilePath);
    }
}
