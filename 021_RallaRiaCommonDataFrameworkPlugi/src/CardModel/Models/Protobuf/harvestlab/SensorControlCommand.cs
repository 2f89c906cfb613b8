/*
 * Wraps one optional command code as a protobuf message, so the command can be sent or left out on
 * its own.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"SensorControlCommand")]
    public class SensorControlCommand : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A raw uint, so the code is not checked against any set of values here. Null omits tag 1.
        /// </summary>
        private uint? _dt_sensor_control_command;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_sensor_control_command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dt_sensor_control_command
        {
            get { return _dt_sensor_control_command; }
            set { _dt_sensor_control_command = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
