/*
 * Describes a launch point as a protobuf message: three signed distances, a run direction, a name
 * string and a launch-point enum, each optional and independent of the others. No code here ties
 * the fields together, so nothing checks that distance_from_wire_min stays below
 * distance_from_wire_max or that any field is present. Incoming fields that are not mapped are
 * kept in the extension object.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"LaunchPoint")]
    public  class LaunchPoint : global::ProtoBuf.IExtensible
    {
        private int? _distance;
        /// <summary>
        /// ZigZag keeps small negatives short: -1 becomes 1 and 2 becomes 4 before varint packing,
        /// so -1 takes one byte instead of ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"distance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? distance
        {
          get { return _distance; }
          set { _distance = value; }
        }
        private int? _distance_from_wire_max;
        /// <summary>
        /// Same ZigZag format as distance, so the max and min bounds may be negative without
        /// bloating the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"distance_from_wire_max", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? distance_from_wire_max
        {
          get { return _distance_from_wire_max; }
          set { _distance_from_wire_max = value; }
        }
        private int? _distance_from_wire_min;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"distance_from_wire_min", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? distance_from_wire_min
        {
          get { return _distance_from_wire_min; }
          set { _distance_from_wire_min = value; }
        }
        private RunDirection_E? _launch_direction;
        /// <summary>
        /// Enums use plain varints, so a negative enum member would cost ten bytes here, unlike the
        /// ZigZag distances above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"launch_direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RunDirection_E? launch_direction
        {
          get { return _launch_direction; }
          set { _launch_direction = value; }
        }
        private string _name_string14_value;
        /// <summary>
        /// Null strings are skipped; no length limit is enforced in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name_string14_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name_string14_value
        {
          get { return _name_string14_value; }
          set { _name_string14_value = value; }
        }
        private LaunchPoint_E? _lp_number;
        /// <summary>
        /// protobuf-net matches fields by number, so the order in which fields arrive does not
        /// matter on decode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lp_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public LaunchPoint_E? lp_number
        {
          get { return _lp_number; }
          set { _lp_number = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
