/*
 * Creates setup Implement records from a protobuf session's equipment model. It keeps only frames
 * of type FT_IMPLEMENT that carry either a serial number or an equipment entry. Each implement's
 * Id comes from the same FrameExtensions.GetEquipmentId call that FrameMapper uses for a frame's
 * EquipmentId. Each implement's type comes from the equipment type helper.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using System.Collections.Generic;
    using System.Linq;
    using CardModel.Models.Protobuf.session;
    using ObjectModel.Setup;
    using Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
    using Extensions;

    /// <summary>
    /// Class to map along frames found in sessions to implements
    /// </summary>
    public class ImplementMapper : IImplementMapper
    {
        private readonly IEquipmentTypeHelper _equipmentTypeHelper;

        /// <summary>
        /// Constructor allocating dependencies
        /// </summary>
        public ImplementMapper()
            : this(new EquipmentTypeHelper())
        {
            // This body runs after the chained constructor has assigned the field, so the field
            // ends up holding this second EquipmentTypeHelper instance.
            _equipmentTypeHelper = new EquipmentTypeHelper();
        }

        /// <summary>
        /// Constructor accepting dependencies
        /// </summary>
        /// <param name="equipmentTypeHelper">Equipment Type Helper</param>
        public ImplementMapper(IEquipmentTypeHelper equipmentTypeHelper)
        {
            _equipmentTypeHelper = equipmentTypeHelper;
        }

        /// <summary>
        /// Map proto session context to implement list
        /// </summary>
        /// <param name="sessionContext">session context</param>
        /// <param name="sessionGuid">session guid</param>
        /// <returns>list of implements</returns>
        public List<Implement> Map(ProtoSessionContext sessionContext, System.Guid sessionGuid)
        {
            // equipment_model must be non-null. The null-conditional operator turns a missing
            // frames list into null, which the next check treats the same as having no implement
            // frames.
            var frames = sessionContext.equipment_model.frames?.Where(x => x.frame_type == EFrameType.FT_IMPLEMENT).ToList();
            if (frames == null || !frames.Any())
            {
                return new List<Implement>();
            }
            // Frames with neither a serial number nor equipment are dropped. For example, three
            // implement frames where one has both fields null produce two Implements.
            return frames.Where(i => i.serial_number != null || i.equipment != null).Select(x => Map(x, sessionGuid, sessionContext.source_serial_number)).ToList();
        }

        private Implement Map(ProtoFrame protoFrame, System.Guid sessionGuid, string sourceSerialNumber)
        {
            // Name falls back to an empty string when equipment or its entity is missing, and
            // every mapped implement is marked Active.
            var implement = new Implement
                            {
                                Id = FrameExtensions.GetEquipmentId(protoFrame, sessionGuid, sourceSerialNumber),
                                Name = protoFrame.equipment?.entity?.name ?? string.Empty,
                                Active = true,
                                SerialNumber = protoFrame.serial_number,
                                ImplementType = MapImplementType(protoFrame.equipment_type)
                            };
            return implement;
        }

        private ImplementType MapImplementType(EEquipmentType? protoFrameEquipmentType)
        {
            // The helper turns the nullable equipment type into an id, which is stored as a
            // string, and the same value is also passed to the helper to get the type's name.
            var id = _equipmentTypeHelper.GetImplementOutOfBoxId(protoFrameEquipmentType);
            var type = new ImplementType
                       {
                           StringGuid = id.ToString(),
                           Name = _equipmentTypeHelper.GetName(protoFrameEquipmentType),
                           Active = true
                       };

            return type;
        }
    }
}
