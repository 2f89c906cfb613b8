/*
 * Copies the three topic strings of an RTK base station IoT connection into a card-model
 * IOTConnection.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class IOTConnectionMapper : IIOTConnectionMapper
    {
        public IOTConnection Map(ObjectModel.Setup.RTKBaseStationIOTConnection iotConnection)
        {
            // A null connection maps to null, not to an object with empty topics.
            if (iotConnection == null) return null;

            return new IOTConnection()
            {
                BaseDiagnosticsTopic = iotConnection.BaseDiagnosticsTopic,
                RTKCorrectionsTopic = iotConnection.RTKCorrectionsTopic,
                RoverLocationsTopic = iotConnection.RoverLocationsTopic
            };
        }
    }
}
