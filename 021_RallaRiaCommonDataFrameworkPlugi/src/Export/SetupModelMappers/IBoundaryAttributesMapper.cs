/*
 * Builds GeoJson BoundaryAttributes from one BoundaryFeature plus a DefinedTypeValue for the
 * multi-point signal type, which is passed in as a separate argument.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IBoundaryAttributesMapper
    {
        BoundaryAttributes Map(BoundaryFeature boundaryFeature, DefinedTypeValue multiPointSignalType);
    }
}
