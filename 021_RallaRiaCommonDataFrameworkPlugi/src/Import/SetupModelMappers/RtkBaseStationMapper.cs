/*
 * Converts card-model RTK base stations into object-model RTKBaseStation objects. The public Map
 * filters the list and calls the private Map for each entry. That method copies the station's
 * metadata and hands its Item to the radio mapper or the IoT connection mapper, depending on the
 * Item's runtime type. Both collaborating mappers come from the constructor, and only the radio
 * mapper receives the schema version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RTKBaseStation = RallaRia.CommonDataFramework.ObjectModel.Setup.RTKBaseStation;
using RTKRadio = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RTKRadio;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class RtkBaseStationMapper : IRtkBaseStationMapper
    {
        private readonly IRTKBaseStationIOTConnectionMapper _rtkBaseStationIotConnectionMapper;
        private readonly IRtkRadioMapper _rtkRadioMapper;

        /// <summary>
        /// The parameterless constructor chains to the injecting one with concrete default mappers,
        /// so both fields are set on either path.
        /// </summary>
        public RtkBaseStationMapper() : this(new RTKBaseStationIOTConnectionMapper(), new RtkRadioMapper())
        {
        }

        public RtkBaseStationMapper(IRTKBaseStationIOTConnectionMapper rtkBaseStationIotConnectionMapper, IRtkRadioMapper rtkRadioMapper)
        {
            _rtkBaseStationIotConnectionMapper = rtkBaseStationIotConnectionMapper;
            _rtkRadioMapper = rtkRadioMapper;
        }

        public List<RTKBaseStation> Map(List<CardModel.SetupModel.RTKBaseStation> rtkBaseStations, FileSchemaContentVersionInfoType setupFileFileSchemaVersion)
        {
            // A null input list gives an empty list rather than null, null elements are dropped,
            // and the remaining stations keep their input order.
            return rtkBaseStations?.Where(x => x != null).Select(b => Map(b, setupFileFileSchemaVersion))
                .ToList() ?? (new List<RTKBaseStation>());
        }

        private RTKBaseStation Map(CardModel.SetupModel.RTKBaseStation rtkBaseStation, FileSchemaContentVersionInfoType setupFileFileSchemaVersion)
        {
            // Dates are copied only when their Specified flag is set, otherwise they become null.
            // Node and system ids pass through RemoveBraces. A null or empty StringGuid gives
            // Guid.Empty, while malformed text makes Guid.Parse throw a FormatException.
            var ret = new RTKBaseStation
            {
                Name = rtkBaseStation.Name,
                SourceNode = GuidUtility.RemoveBraces(rtkBaseStation.SourceNode),
                LastModified =
                    (rtkBaseStation.LastModifiedSpecified) ? (DateTime?)rtkBaseStation.LastModified : null,
                LastModifiedSystem = GuidUtility.RemoveBraces(rtkBaseStation.LastModifiedSystem),
                LastModifier = rtkBaseStation.LastModifier,
                SourceSystem = GuidUtility.RemoveBraces(rtkBaseStation.SourceSystem),
                CreationDate =
                    (rtkBaseStation.CreationDateSpecified) ? (DateTime?)rtkBaseStation.CreationDate : null,
                LastModifiedNode = GuidUtility.RemoveBraces(rtkBaseStation.LastModifiedNode),
                Creator = rtkBaseStation.Creator,
                Id = string.IsNullOrEmpty(rtkBaseStation.StringGuid) ? Guid.Empty : Guid.Parse(rtkBaseStation.StringGuid)
            };
            
            // With no Item, the result keeps its default Item and neither sub-mapper is called.
            if (rtkBaseStation.Item == null)
                return ret;

            // An Item that is neither RTKRadio nor IOTConnection passes both type checks
            // untouched, so the result's Item stays at its default.
            if (rtkBaseStation.Item is RTKRadio)
                ret.Item = _rtkRadioMapper.Map(rtkBaseStation.Item as RTKRadio, setupFileFileSchemaVersion);
            
            if(rtkBaseStation.Item is IOTConnection)
                ret.Item = _rtkBaseStationIotConnectionMapper.Map(rtkBaseStation.Item as IOTConnection);

            return ret;
        }
    }
}
