/*
 * Declares a one-method contract that maps a GuidanceUse to a Setup GuidanceUse.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IGuidanceUseMapper
    {
        Setup.GuidanceUse Map(GuidanceUse gen4GuidanceUse);
    }
}
