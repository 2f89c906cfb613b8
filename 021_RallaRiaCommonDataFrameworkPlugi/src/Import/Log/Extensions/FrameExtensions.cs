using System;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions
{
    public static class FrameExtensions
    {
        private static IdGenerator _idGenerator = new IdGenerator();

        /// <summary>
        /// Resolves an equipment id in priority order: explicit reference id, frame serial, source
        /// serial for machine frames only, then frame id plus session. Earlier sources win even
        /// when later ones are also present.
        /// </summary>
        public static Guid GetEquipmentId(this ProtoFrame protoFrame, Guid sessionGuid, string sourceSerialNumber)
        {
            // First check if the EquipmentReference's id is set on the frame
            if (protoFrame.equipment?.entity?.erid != null)
            {
                // Guid.Parse throws on a non-null id that is not a valid GUID, including an empty
                // string.
                return Guid.Parse(protoFrame.equipment.entity.erid);
            }

            // Second check if our frame has a serial number and generate an id based off of that
            if (!string.IsNullOrEmpty(protoFrame.serial_number?.Trim()))
            {
                // Whitespace-only serials are skipped by the check above, but a serial that passes
                // is hashed untrimmed, so surrounding spaces change the generated id.
                return _idGenerator.Generate(protoFrame.serial_number);
            }

            // If nothing else works, check if the frame type is machine and generate an id based off of the input file serial number
            if (protoFrame.frame_type == EFrameType.FT_MACHINE)
            {
                if (!string.IsNullOrEmpty(sourceSerialNumber?.Trim()))
                {
                    return _idGenerator.Generate(sourceSerialNumber);
                }
            }

            // Finally, if all else fails generate an id based off of the frame id and session's id itself (last effort)
            return _idGenerator.Generate(protoFrame.frame_id, sessionGuid);
        }
    }
}
