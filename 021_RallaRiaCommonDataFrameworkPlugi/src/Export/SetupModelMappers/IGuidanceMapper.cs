/*
 * Converts the object model's single Guidance into the card-model Guidance, with the card path
 * passed along.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IGuidanceMapper
    {
        Guidance Map(ObjectModel.Setup.Guidance comGuidance, string cardPath);
    }

}
