/*
 * Converts common-model RTK base stations into their protobuf counterparts for export. The public
 * list overload drops null entries and hands each station to the private overload. That overload
 * copies the shared entity fields and then passes the station's single Item to either the radio
 * mapper or the IOT connection mapper, chosen by its runtime type. Both collaborators are
 * injected, and the parameterless constructor supplies default implementations.
 */
using System.Collections.Generic;
using System.Linq;
using CommonDataFrameworkMapperPluginInterface.Interfaces;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ComImplementModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementModel;
using ProtobufImplementModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ImplementModel;
using RTKBaseStation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RTKBaseStation;
using ComRTKBaseStation = RallaRia.CommonDataFramework.ObjectModel.Setup.RTKBaseStation;
using ComRTKBaseStationIOTConnection = RallaRia.CommonDataFramework.ObjectModel.Setup.RTKBaseStationIOTConnection;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class RTKBaseStationMapper : IRTKBaseStationMapper
    {
        /// <summary>
        /// Converts the Item only when it is a common RTKBaseStationIOTConnection.
        /// </summary>
        private readonly IIOTConnectionMapper _iotConnection;
        private readonly IRTKRadioMapper _rtkRadioMapper;

        /// <summary>
        /// Uses the default IOT connection and radio mappers; the second constructor accepts
        /// substitutes.
        /// </summary>
        public RTKBaseStationMapper() : this(new IOTConnectionMapper(), new RTKRadioMapper())
        {
        }

        public RTKBaseStationMapper(IIOTConnectionMapper iotConnection, IRTKRadioMapper rtkRadioMapper)
        {
            _iotConnection = iotConnection;
            _rtkRadioMapper = rtkRadioMapper;
        }

        public List<RTKBaseStation> Map(List<ComRTKBaseStation> rtkBaseStations)
        {
            // A null input list yields an empty list rather than null, and null stations are
            // dropped, so three input stations with one null give two results.
            return rtkBaseStations?.Where(x => x != null).Select(Map).ToList() ?? new List<RTKBaseStation>();
        }

        /// <summary>
        /// Each nullable date becomes a value plus a Specified flag: a null CreationDate gives
        /// CreationDate = default(DateTime) and CreationDateSpecified = false. Node and system
        /// fields pass through MakeSafe, while Name, Creator, LastModifier and StringGuid are
        /// copied as they are.
        /// </summary>
        private RTKBaseStation Map(ComRTKBaseStation rtkBaseStation)
        {
            // Map any common UniqueEntity and Entity properties
            var mappedRTKBaseStation = new RTKBaseStation()
            {
                Name = rtkBaseStation.Name,
                LastModified = rtkBaseStation.LastModified.GetValueOrDefault(),
                LastModifiedNode = MakeSafe(rtkBaseStation.LastModifiedNode),
                LastModifiedSystem = MakeSafe(rtkBaseStation.LastModifiedSystem),
                LastModifier = rtkBaseStation.LastModifier,
                CreationDate = rtkBaseStation.CreationDate.GetValueOrDefault(),
                SourceSystem = MakeSafe(rtkBaseStation.SourceSystem),
                Creator = rtkBaseStation.Creator,
                CreationDateSpecified = rtkBaseStation.CreationDate.HasValue,
                LastModifiedSpecified = rtkBaseStation.LastModified.HasValue,
                StringGuid = rtkBaseStation.StringGuid,
                SourceNode = MakeSafe(rtkBaseStation.SourceNode)
            };

            ///////////////////////////////////////////////////
            // map the implement specific elements

            if (rtkBaseStation.Item == null)
                return mappedRTKBaseStation;

            // These type tests pick the mapper that fills Item; an Item of any other type leaves
            // Item unset on the result.
            if (rtkBaseStation.Item is RallaRia.CommonDataFramework.ObjectModel.Setup.RTKRadio)
            {
                mappedRTKBaseStation.Item = _rtkRadioMapper.Map(rtkBaseStation.Item as RallaRia.CommonDataFramework.ObjectModel.Setup.RTKRadio);
            }
            if (rtkBaseStation.Item is ComRTKBaseStationIOTConnection)
            {
                mappedRTKBaseStation.Item = _iotConnection.Map(rtkBaseStation.Item as ComRTKBaseStationIOTConnection);
            }

            return mappedRTKBaseStation;
        }

        // Treat empty strings as null
        private static string MakeSafe(string value)
        {
            // For example "" becomes null while "A" is returned unchanged; a string of only spaces
            // is kept.
            return !string.IsNullOrEmpty(value) ? value : null;
        }
    }
}
