/*
 * Maps an object-model RTKBaseStationIOTConnection to the card-model IOTConnection, which is named
 * in full because only the object-model Setup namespace is imported.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IIOTConnectionMapper
    {
        CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.IOTConnection Map(ObjectModel.Setup.RTKBaseStationIOTConnection iotConnection);
    }
}
