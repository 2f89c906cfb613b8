/*
 * Maps object-model ImplementSettings to the card-model ImplementSettings, named in full since
 * this file imports only the object-model Setup namespace.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IImplementSettingsMapper
    {
        CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ImplementSettings Map(ObjectModel.Setup.ImplementSettings implementSettings);
    }
}
