/*
 * Converts one object-model GuidanceUse value into the card-model GuidanceUse type.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IGuidanceUseMapper
    {
        GuidanceUse Map(ObjectModel.Setup.GuidanceUse comGuidanceUse);
    }
}
