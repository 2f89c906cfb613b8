/*
 * Represents a time of day as the protobuf message Time, with hour, minute and second on fields 1
 * to 3. Each is an optional unsigned integer handled separately by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"Time")]
    public partial class Time : global::ProtoBuf.IExtensible
    {
        private uint? _hour;
        /// <summary>
        /// No range checks are made: minute 75 or hour 30 is kept and serialized as given. Any part
        /// may be null while the others are set.
        /// </summary>
        private uint? _minute;
        private uint? _second;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? hour
        {
            get { return _hour; }
            set { _hour = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? minute
        {
            get { return _minute; }
            set { _minute = value; }
        }

        /// <summary>
        /// Field 3 uses tag byte 0x18, so second 5 on its own encodes as 18 05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? second
        {
            get { return _second; }
            set { _second = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
