/*
 * Builds a single GeoJson Feature from two inputs taken together: a BoundaryFeature and a
 * MultiPoint.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IFeatureMapper
    {
        Feature Map(BoundaryFeature boundaryFeature, MultiPoint multiPoint);
    }
}
