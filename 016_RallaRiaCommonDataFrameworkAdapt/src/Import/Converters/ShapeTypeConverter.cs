/*
 * Maps ADAPT shape types to geometry types, widening single lines and polygons to their multi
 * forms.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    public static class ShapeTypeConverter
    {
        public static GeometryType ConvertShapeType(ShapeTypeEnum type)
        {
            switch (type)
            {
                case ShapeTypeEnum.LineString:
                    // A single LineString becomes MultiLineString, just as Polygon becomes
                    // MultiPolygon, so single and multi inputs land on the same geometry type.
                    return GeometryType.MultiLineString;
                case ShapeTypeEnum.Polygon:
                    return GeometryType.MultiPolygon;
                case ShapeTypeEnum.MultiLineString:
                    return GeometryType.MultiLineString;
                case ShapeTypeEnum.MultiPolygon:
                    return GeometryType.MultiPolygon;
                case ShapeTypeEnum.LinearRing:
                case ShapeTypeEnum.MultiPoint:
                // LinearRing, MultiPoint and any unlisted value give Empty rather than an
                // exception.
                default:
                    return GeometryType.Empty;
            }
        }
    }
}
