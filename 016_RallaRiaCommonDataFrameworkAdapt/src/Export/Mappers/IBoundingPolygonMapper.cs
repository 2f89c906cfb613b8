/*
 * Declares turning a setup-model MBR into an ADAPT Polygon or MultiPolygon; the aliases bind both
 * names to the ADAPT shapes types in this file.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;
using MultiPolygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IBoundingPolygonMapper
    {
        Polygon Map(MBR mbr);
        MultiPolygon MapMultiPolygon(MBR mbr);
    }
}
