/*
 * Copies the three topic strings of an IOT connection from the card model into a new setup-model
 * RTKBaseStationIOTConnection, and returns null for null input.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class RTKBaseStationIOTConnectionMapper : IRTKBaseStationIOTConnectionMapper
    {
        public RTKBaseStationIOTConnection Map(CardModel.SetupModel.IOTConnection rtkBaseStationIotConnection)
        {
            // A missing connection maps to null rather than to an empty object, so callers must
            // handle null.
            if (rtkBaseStationIotConnection == null)
                return null;
            var result = new RTKBaseStationIOTConnection();
            result.BaseDiagnosticsTopic = rtkBaseStationIotConnection.BaseDiagnosticsTopic;
            result.RTKCorrectionsTopic = rtkBaseStationIotConnection.RTKCorrectionsTopic;
            result.RoverLocationsTopic = rtkBaseStationIotConnection.RoverLocationsTopic;

            return result;
        }
    }
}
