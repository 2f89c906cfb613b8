/*
 * Creates a ShapeLayer for a path using its default-reader constructor.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class ShapeLayerFactory : IShapeLayerFactory
    {
        public IShapeLayer Create(string shapeFilePath)
        {
            return new ShapeLayer(shapeFilePath);
        }
    }
}
