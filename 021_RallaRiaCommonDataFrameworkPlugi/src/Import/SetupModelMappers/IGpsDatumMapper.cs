/*
 * Declares a one-method contract that maps a GPSDatum to a Setup GPSDatum.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IGpsDatumMapper
    {
        Setup.GPSDatum Map(GPSDatum gen4GpsDatum);
    }
}
