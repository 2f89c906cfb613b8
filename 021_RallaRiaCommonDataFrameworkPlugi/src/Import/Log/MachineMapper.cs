using System;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions;
using pspb = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Maps the session's lead frame (the machine that logged it) to a setup machine; none without a lead frame.
    /// </summary>
    public class MachineMapper : IMachineMapper
    {
        public Machine Map(pspb::ProtoSessionContext sessionContext, Guid sessionGuid)
        {
            var equipmentModel = sessionContext?.equipment_model;
            // The lead frame is the first frame whose frame_id equals lead_frame_id; with no
            // model, no frames or no match there is no machine.
            var leadFrame = equipmentModel?.frames?.FirstOrDefault(f => f.frame_id == equipmentModel.lead_frame_id);
            if (leadFrame == null)
            {
                return null;
            }
            return new Machine
            {
                Id = leadFrame.GetEquipmentId(sessionGuid, sessionContext.source_serial_number),
                Name = leadFrame.equipment?.entity?.name ?? string.Empty,
                SerialNumber = leadFrame.serial_number
            };
        }
    }
}
