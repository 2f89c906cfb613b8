/*
 * Represents a calendar date as the protobuf message Date, with year, month and day on fields 1 to
 * 3. Each is an optional unsigned integer that protobuf-net reads and writes independently.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"Date")]
    public partial class Date : global::ProtoBuf.IExtensible
    {
        private uint? _year;
        /// <summary>
        /// No range checks apply: month 13 or day 0 is stored and serialized as given. Any part may
        /// be null while the others are set.
        /// </summary>
        private uint? _month;
        private uint? _day;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? year
        {
            get { return _year; }
            set { _year = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? month
        {
            get { return _month; }
            set { _month = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? day
        {
            get { return _day; }
            set { _day = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
