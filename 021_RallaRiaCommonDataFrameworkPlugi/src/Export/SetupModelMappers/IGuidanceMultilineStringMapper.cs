/*
 * Builds a GeoJson GuidanceMultilineString from one MultiPoint, with no other input.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IGuidanceMultilineStringMapper
    {
        GuidanceMultilineString Map(MultiPoint multiPoint);
    }
}
