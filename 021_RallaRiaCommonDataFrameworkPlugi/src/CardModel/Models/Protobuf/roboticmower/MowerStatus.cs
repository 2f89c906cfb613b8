/*
 * Reports a mower's state as a protobuf message: current and next mode, current action, two flags,
 * and a minute count paired with a TimeMeaning_E value. Every field is nullable, so a reader must
 * treat null as not sent rather than as a default such as false or zero.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"MowerStatus")]
    public  class MowerStatus : global::ProtoBuf.IExtensible
    {
        private MowMode_E? _current_mode;
        /// <summary>
        /// Both modes share the MowMode_E type; fields 1 and 2 are told apart only by number, so
        /// swapping the numbers would silently exchange the values on decode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"current_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MowMode_E? current_mode
        {
          get { return _current_mode; }
          set { _current_mode = value; }
        }
        private MowMode_E? _next_mode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"next_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MowMode_E? next_mode
        {
          get { return _next_mode; }
          set { _next_mode = value; }
        }
        private MowAction_E? _current_action;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"current_action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MowAction_E? current_action
        {
          get { return _current_action; }
          set { _current_action = value; }
        }
        private bool? _active;
        /// <summary>
        /// A bool is one varint byte, 0 or 1; null leaves the field out, which is distinct from
        /// sending false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? active
        {
          get { return _active; }
          set { _active = value; }
        }
        private bool? _one_battery_charge;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"one_battery_charge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? one_battery_charge
        {
          get { return _one_battery_charge; }
          set { _one_battery_charge = value; }
        }
        private uint? _time_in_minutes;
        /// <summary>
        /// Unsigned varint: 90 minutes fits in one byte, while 200 needs two because values of 128
        /// and up spill into a second byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"time_in_minutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? time_in_minutes
        {
          get { return _time_in_minutes; }
          set { _time_in_minutes = value; }
        }
        private TimeMeaning_E? _time_meaning;
        /// <summary>
        /// Decoded independently of time_in_minutes, so either may be present without the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"time_meaning", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public TimeMeaning_E? time_meaning
        {
          get { return _time_meaning; }
          set { _time_meaning = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
