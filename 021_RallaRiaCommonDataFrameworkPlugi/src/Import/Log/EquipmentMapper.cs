/*
 * Converts a protobuf Equipment message into an ObjectModel.Log.Equipment. The injected entity
 * mapper creates the object from the nested entity, and then the call sign, equipment id,
 * hex-formatted frame ISO name, model and serial number are copied onto it.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using Equipment = ObjectModel.Log.Equipment;
    using ProtoEquipment = CardModel.Models.Protobuf.session.Equipment;

    /// <seealso cref="RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.IEquipmentMapper" />
    public class EquipmentMapper : IEquipmentMapper
    {
        #region Private Fields

        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        #endregion Private Fields

        /// <summary>
        /// The parameterless constructor uses a default UniqueEntityMapper, and the other overload
        /// accepts a substitute.
        /// </summary>
        public EquipmentMapper()
            : this(new UniqueEntityMapper())
        {
        }

        public EquipmentMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        #region Public Methods

        public Equipment Map(ProtoEquipment protoEquipment)
        {
            // A missing message or a missing entity both yield null, so callers must check the
            // result before using it.
            if (protoEquipment?.entity == null)
            {
                return null;
            }

            var equipment = _uniqueEntityMapper.Map<Equipment>(protoEquipment.entity);

            equipment.CallSign = protoEquipment.call_sign;

            equipment.EquipmentId = protoEquipment.equipment_id;
            equipment.HexFormattedFrameIsoName = protoEquipment.hex_formatted_frame_iso_name;
            equipment.Model = protoEquipment.model;

            equipment.SerialNumber = protoEquipment.serial_number;

            return equipment;
        }

        #endregion Public Methods
    }
}
