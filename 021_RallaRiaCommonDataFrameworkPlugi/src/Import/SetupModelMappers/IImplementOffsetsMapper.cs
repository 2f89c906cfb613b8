/*
 * Declares a contract that maps ImplementOffsets to Setup ImplementOffsets, with an ISetupModel
 * passed in as context.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IImplementOffsetsMapper
    {
        Setup.ImplementOffsets Map(ImplementOffsets gen4ImplementOffsets, Setup.ISetupModel setupModel);
    }
}
