/*
 * Converts one object-model Boundary into a GeoJsonBoundary, a type from the card model's GeoJson
 * namespace.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IBoundaryGeometryMapper
    {
        GeoJsonBoundary Map(Boundary boundary);
    }
}
