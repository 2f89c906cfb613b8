/*
 * Byte offset of the shape type within a null shape record.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public class NullShapeRecord
    {
        public const int ShapeType = 0;
    }
}
