/*
 * Converts a protobuf session context's equipment model into the object-model EquipmentModel,
 * handing GPS units, frames, device information and connection relationships to four injected
 * mappers. After the GPS and frame lists are built separately, two passes link them both ways
 * using ids from the protobuf data. Each frame then holds a GPS from the returned GPS list, and
 * each GPS holds a frame from the returned frame list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class EquipmentModelMapper : IEquipmentModelMapper
    {
        private readonly IGpsMapper _gpsMapper;
        private readonly IFrameMapper _frameMapper;
        private readonly IDeviceInformationMapper _deviceInformationMapper;
        private readonly IConnectionRelationshipMapper _connectionRelationshipMapper;

        /// <summary>
        /// The parameterless constructor supplies the concrete default mappers; the other
        /// constructor lets a caller substitute any of the four.
        /// </summary>
        public EquipmentModelMapper() : this(new GpsMapper(), new FrameMapper(), new DeviceInformationMapper(), new ConnectionRelationshipMapper())
        {   
        }

        public EquipmentModelMapper(IGpsMapper gpsMapper, IFrameMapper frameMapper, IDeviceInformationMapper deviceInformationMapper, IConnectionRelationshipMapper connectionRelationshipMapper)
        {
            _gpsMapper = gpsMapper;
            _frameMapper = frameMapper;
            _deviceInformationMapper = deviceInformationMapper;
            _connectionRelationshipMapper = connectionRelationshipMapper;
        }

        public ObjectModel.Log.EquipmentModel Map(CardModel.Models.Protobuf.session.ProtoSessionContext sessionContext, IStreamFactory streamFactory,
           List<CardModel.Models.Protobuf.session.ProductAllocation> productAllocations, Guid sessionGuid)
        {
            var eqModel = sessionContext.equipment_model;
            // A session without an equipment model yields null rather than an empty model, so
            // callers must handle a null result.
            if (eqModel == null)
            {
                return null;
            }

            var gpsUnits = _gpsMapper.Map(eqModel.gps_units, streamFactory);
            // Unlike the other mappers, the frame mapper receives the whole session context plus
            // the product allocations and session guid.
            var frames = _frameMapper.Map(sessionContext, streamFactory, productAllocations, sessionGuid);

            var deviceInfos = _deviceInformationMapper.Map(eqModel.device_information_view);

            // Linking runs only after both lists exist, because each pass assigns objects taken
            // from the other list; the raw protobuf lists supply the gps_id and parent_frame_id
            // keys.
            MapFrameGps(frames, gpsUnits, eqModel.frames);
            MapGpsFrames(gpsUnits, frames, eqModel.gps_units);

            return new ObjectModel.Log.EquipmentModel
            {
                WorkingStateSource = eqModel.working_state_source.ToCdf(),
                GPSUnits = gpsUnits,
                Frames = frames,
                DeviceInformations = deviceInfos,
                LeadFrameID = eqModel.lead_frame_id,
                InstanceIdentifierUuid = eqModel.instance_identifier_uuid,
                ConnectionRelationships = _connectionRelationshipMapper.Map(eqModel.connection_relationships)
            };
        }

        private static void MapFrameGps(IEnumerable<ObjectModel.Log.Frame> frames, List<ObjectModel.Log.GPS> gpsUnits, List<CardModel.Models.Protobuf.session.ProtoFrame> protoFrames)
        {
            if (frames == null)
            {
                return;
            }

            foreach (var frame in frames)
            {
                // SingleOrDefault throws if two protobuf frames share a frame_id, so those ids
                // must be unique; a frame with no protobuf match keeps its GPS as the mapper left
                // it.
                var protoFrame = protoFrames.SingleOrDefault(f => f.frame_id == frame.Id);
                if (protoFrame == null)
                {
                    continue;
                }

                // Example: frame Id 3 whose protobuf frame has gps_id 7 gets the GPS with Id 7, or
                // null if no unit has that Id; duplicate GPS ids throw.
                frame.GPS = gpsUnits.SingleOrDefault(g => g.Id == protoFrame.gps_id);
            }
        }

        private static void MapGpsFrames(IEnumerable<ObjectModel.Log.GPS> gpsUnits, List<ObjectModel.Log.Frame> frames, List<CardModel.Models.Protobuf.session.ProtoGPS> protoGpses)
        {
            if (gpsUnits == null)
            {
                return;
            }

            foreach (var gpsUnit in gpsUnits)
            {
                // This pass mirrors the frame pass: a GPS with Id 7 whose protobuf entry has
                // parent_frame_id 3 is given frame 3, or null if that frame is absent, and
                // duplicate ids in either list throw.
                var protoGps = protoGpses.SingleOrDefault(g => g.id == gpsUnit.Id);
                if (protoGps == null)
                {
                    continue;
                }

                gpsUnit.Frame = frames.SingleOrDefault(f => f.Id == protoGps.parent_frame_id);
            }
        } 
   }
}
