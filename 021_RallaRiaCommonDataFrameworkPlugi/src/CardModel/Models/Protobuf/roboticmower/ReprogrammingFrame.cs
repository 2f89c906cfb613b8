/*
 * Defines protobuf-net message contracts that the serializer maps to and from the protobuf wire
 * format, with the number in each ProtoMember attribute fixing that field's tag on the wire. The
 * types nest. RmcpMessageWrapper, RmgRmcpH2T, RmgRmcpT2H and TelemetryWrapper hold repeated child
 * messages, Schedule holds seven ScheduleItem entries with four TimeSlot fields each, and
 * Telemetry holds GpsData and CellularData. Several messages carry inner content only as raw byte
 * arrays, which nothing here decodes. Every class is partial and keeps unread fields through
 * IExtensible, and no call order or shared state is involved.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower {

    [global::ProtoBuf.ProtoContract(Name = @"ReprogrammingFrame")]
    public partial class ReprogrammingFrame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nullable backing fields let protobuf-net tell an absent field from a zero. Null means
        /// the field is skipped on write, while an explicit 0 is written as a real value. seq_no
        /// goes out as a plain varint under tag 1.
        /// </summary>
        private uint? _seq_no;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"seq_no", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? seq_no
        {
            get { return _seq_no; }
            set { _seq_no = value; }
        }
        /// <summary>
        /// payload_bytes is written as one length-delimited field under tag 2. The setter stores
        /// the caller's array reference, so changing that array after assigning it changes what
        /// will be serialized.
        /// </summary>
        private byte[] _payload_bytes;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"payload_bytes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] payload_bytes
        {
            get { return _payload_bytes; }
            set { _payload_bytes = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare. protobuf-net
        /// keeps them here so that serializing the object again writes them back out. It stays null
        /// until something asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that hands the ref field to protobuf-net's helper.
        /// The helper creates the store on first use when createIfMissing is true, and otherwise
        /// can return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"RmcpFrame")]
    public partial class RmcpFrame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Fields 1 to 6 are nullable enums and integers sent as varints. An enum value goes on the
        /// wire as its underlying number, so renumbering members of Address_E or the other enums
        /// breaks exchange with existing data even if the names still match.
        /// </summary>
        private Address_E? _source;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Address_E? source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// source and destination share the Address_E type but use tags 1 and 2. Swapping the tags
        /// would silently exchange the two values when older data is decoded.
        /// </summary>
        private Address_E? _destination;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"destination", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Address_E? destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

        /// <summary>
        /// message_id is a uint? varint. Null leaves it off the wire, while an explicit 0 is sent
        /// and read back as 0 rather than null.
        /// </summary>
        private uint? _message_id;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"message_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? message_id
        {
            get { return _message_id; }
            set { _message_id = value; }
        }

        /// <summary>
        /// protobuf-net matches fields by tag, not by position, so the order of members in this
        /// class does not have to follow the order in which fields arrive on the wire.
        /// </summary>
        private ProtocolError_E? _protocol_error;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"protocol_error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ProtocolError_E? protocol_error
        {
            get { return _protocol_error; }
            set { _protocol_error = value; }
        }

        private MessageType_E? _message_type;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MessageType_E? message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        /// <summary>
        /// payload_type travels beside payload. This class only carries the two values and does not
        /// check them against each other.
        /// </summary>
        private PayloadType_E? _payload_type;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"payload_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PayloadType_E? payload_type
        {
            get { return _payload_type; }
            set { _payload_type = value; }
        }

        /// <summary>
        /// payload is opaque here: it is written as one length-delimited field at tag 7, whatever
        /// inner format the bytes hold.
        /// </summary>
        private byte[] _payload;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] payload
        {
            get { return _payload; }
            set { _payload = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"RmcpMessageWrapper")]
    public partial class RmcpMessageWrapper : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created with the object and has no setter, so protobuf-net fills this same
        /// instance on read by adding one element per tag-1 entry. Callers add to it instead of
        /// assigning a new list. An empty list writes nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<RmcpBytesFrame> _messages = new System.Collections.Generic.List<RmcpBytesFrame>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RmcpBytesFrame> messages
        {
            get { return _messages; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"RmcpBytesFrame")]
    public partial class RmcpBytesFrame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One element of RmcpMessageWrapper. rmcp_frame carries a frame as raw bytes rather than
        /// as a nested message, so any typed view of it needs a separate decode step by the caller.
        /// </summary>
        private byte[] _rmcp_frame;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"rmcp_frame", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] rmcp_frame
        {
            get { return _rmcp_frame; }
            set { _rmcp_frame = value; }
        }

        /// <summary>
        /// timestamp is a ulong? varint whose unit this class does not fix. Larger values take more
        /// bytes on the wire, up to ten for the full 64-bit range.
        /// </summary>
        private ulong? _timestamp;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// is_buffer is a bool? written as varint 0 or 1 at tag 3. Null is distinct from false,
        /// because false is still written once it has been set.
        /// </summary>
        private bool? _is_buffer;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"is_buffer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? is_buffer
        {
            get { return _is_buffer; }
            set { _is_buffer = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"RmcpPacketH2T")]
    public partial class RmcpPacketH2T : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Single-field message with the rmcp bytes at tag 1. RmgRmcpH2T repeats it, so each
        /// element on the wire is a nested message holding one length-delimited rmcp field.
        /// </summary>
        private byte[] _rmcp;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"rmcp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] rmcp
        {
            get { return _rmcp; }
            set { _rmcp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"RmgRmcpH2T")]
    public partial class RmgRmcpH2T : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated tag-1 list of RmcpPacketH2T with no other field. Unlike RmgRmcpT2H, the message
        /// carries nothing but the packets, in the order they were added.
        /// </summary>
        private readonly System.Collections.Generic.List<RmcpPacketH2T> _messages = new System.Collections.Generic.List<RmcpPacketH2T>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RmcpPacketH2T> messages
        {
            get { return _messages; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"RmcpPacketT2H")]
    public partial class RmcpPacketT2H : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries the same rmcp bytes as RmcpPacketH2T and adds is_buffer and timestamp. Here
        /// is_buffer is tag 2 and timestamp is tag 3, the reverse of RmcpBytesFrame, so the two
        /// messages share a wire layout only for field 1.
        /// </summary>
        private byte[] _rmcp;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"rmcp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] rmcp
        {
            get { return _rmcp; }
            set { _rmcp = value; }
        }
        private bool? _is_buffer;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"is_buffer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? is_buffer
        {
            get { return _is_buffer; }
            set { _is_buffer = value; }
        }
        /// <summary>
        /// Because the tags differ, code copying between RmcpPacketT2H and RmcpBytesFrame must
        /// match fields by property, not by tag number.
        /// </summary>
        private ulong? _timestamp;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"RmgRmcpT2H")]
    public partial class RmgRmcpT2H : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated packets at tag 1 plus sequence_no at tag 2. With no setter on the list, merging
        /// bytes into an existing instance appends to the packets it already holds instead of
        /// replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<RmcpPacketT2H> _messages = new System.Collections.Generic.List<RmcpPacketT2H>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RmcpPacketT2H> messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// sequence_no is a ulong? varint. The class neither generates nor checks it, so any
        /// numbering comes from whoever builds the message.
        /// </summary>
        private ulong? _sequence_no;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"sequence_no", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? sequence_no
        {
            get { return _sequence_no; }
            set { _sequence_no = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"ProtoRoboticMowerMessageFrame")]
    public partial class ProtoRoboticMowerMessageFrame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The major and minor versions are plain uint with IsRequired = true, so protobuf-net
        /// writes them on every serialize even when they are 0. Being non-nullable, they cannot
        /// show in memory whether they were ever set.
        /// </summary>
        private uint _proto_major_version;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        /// <summary>
        /// Both version numbers are varints, so values under 128 take a single byte each after
        /// their tag byte.
        /// </summary>
        private uint _proto_minor_version;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        /// <summary>
        /// device_serial_number is a string written as UTF-8 in a length-delimited field at tag 3.
        /// A null value leaves the field off the wire.
        /// </summary>
        private string _device_serial_number;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"device_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string device_serial_number
        {
            get { return _device_serial_number; }
            set { _device_serial_number = value; }
        }

        /// <summary>
        /// network_type and message_route use enum types from the common namespace rather than
        /// roboticmower, so changes to those shared enums also change how this frame encodes and
        /// decodes.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ENetworkType? _network_type;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"network_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ENetworkType? network_type
        {
            get { return _network_type; }
            set { _network_type = value; }
        }

        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.EMessageRouting? _message_route;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"message_route", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.EMessageRouting? message_route
        {
            get { return _message_route; }
            set { _message_route = value; }
        }

        /// <summary>
        /// message_type sits beside payload. As in RmcpFrame, nothing here ties its value to what
        /// the payload bytes contain.
        /// </summary>
        private roboticmower.ERoboticMowerMessageType? _message_type;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public roboticmower.ERoboticMowerMessageType? message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        /// <summary>
        /// payload at tag 7 holds the inner content as bytes. The frame fields above can be read
        /// without decoding it.
        /// </summary>
        private byte[] _payload;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] payload
        {
            get { return _payload; }
            set { _payload = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"Schedule")]
    public partial class Schedule : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// is_defined at tag 1 is a bool?, giving three states: null (not sent), false and true.
        /// The class does not clear or check the day entries based on it.
        /// </summary>
        private bool? _is_defined;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"is_defined", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? is_defined
        {
            get { return _is_defined; }
            set { _is_defined = value; }
        }

        /// <summary>
        /// name_string12_value is an ordinary protobuf string, and this class enforces no length
        /// limit on it.
        /// </summary>
        private string _name_string12_value;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"name_string12_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name_string12_value
        {
            get { return _name_string12_value; }
            set { _name_string12_value = value; }
        }

        private roboticmower.NumberOfCups_E? _num_of_cups;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"num_of_cups", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public roboticmower.NumberOfCups_E? num_of_cups
        {
            get { return _num_of_cups; }
            set { _num_of_cups = value; }
        }

        /// <summary>
        /// The seven days are separate fields at tags 4 to 10 rather than one repeated field, so
        /// schedule_day1 maps to tag 4 and schedule_day7 to tag 10. A day left null is omitted from
        /// the output.
        /// </summary>
        private ScheduleItem _schedule_day1;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"schedule_day1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ScheduleItem schedule_day1
        {
            get { return _schedule_day1; }
            set { _schedule_day1 = value; }
        }

        private ScheduleItem _schedule_day2;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"schedule_day2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ScheduleItem schedule_day2
        {
            get { return _schedule_day2; }
            set { _schedule_day2 = value; }
        }

        private ScheduleItem _schedule_day3;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"schedule_day3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ScheduleItem schedule_day3
        {
            get { return _schedule_day3; }
            set { _schedule_day3 = value; }
        }

        private ScheduleItem _schedule_day4;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"schedule_day4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ScheduleItem schedule_day4
        {
            get { return _schedule_day4; }
            set { _schedule_day4 = value; }
        }

        private ScheduleItem _schedule_day5;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"schedule_day5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ScheduleItem schedule_day5
        {
            get { return _schedule_day5; }
            set { _schedule_day5 = value; }
        }

        private ScheduleItem _schedule_day6;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"schedule_day6", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ScheduleItem schedule_day6
        {
            get { return _schedule_day6; }
            set { _schedule_day6 = value; }
        }

        private ScheduleItem _schedule_day7;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"schedule_day7", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ScheduleItem schedule_day7
        {
            get { return _schedule_day7; }
            set { _schedule_day7 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"ScheduleItem")]
    public partial class ScheduleItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// weekday at tag 1 is independent of which Schedule field holds the item. Nothing stops
        /// the same weekday from appearing in more than one day field.
        /// </summary>
        private roboticmower.WeekDays_E? _weekday;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"weekday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public roboticmower.WeekDays_E? weekday
        {
            get { return _weekday; }
            set { _weekday = value; }
        }

        /// <summary>
        /// Four fixed slots at tags 2 to 5, each a nested TimeSlot message. A null slot is not
        /// written, so a reader cannot tell a slot set to null from one that was never assigned.
        /// </summary>
        private TimeSlot _time_slot1;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"time_slot1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TimeSlot time_slot1
        {
            get { return _time_slot1; }
            set { _time_slot1 = value; }
        }

        private TimeSlot _time_slot2;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"time_slot2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TimeSlot time_slot2
        {
            get { return _time_slot2; }
            set { _time_slot2 = value; }
        }

        private TimeSlot _time_slot3;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"time_slot3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TimeSlot time_slot3
        {
            get { return _time_slot3; }
            set { _time_slot3 = value; }
        }

        private TimeSlot _time_slot4;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"time_slot4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TimeSlot time_slot4
        {
            get { return _time_slot4; }
            set { _time_slot4 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"TimeSlot")]
    public partial class TimeSlot : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags start at 2 in this message. Tag 1 is not mapped, so protobuf-net places a field 1
        /// found on the wire in the extension store rather than in any property.
        /// </summary>
        private roboticmower.LaunchPoint_E? _launch_point;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"launch_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public roboticmower.LaunchPoint_E? launch_point
        {
            get { return _launch_point; }
            set { _launch_point = value; }
        }

        /// <summary>
        /// Start and end are split into hour and minute uints with no range check, so a start_hour
        /// of 25 or a start_minute of 60 round-trips unchanged. For example, start_hour 8 is
        /// written as tag byte 0x18 ((3 &lt;&lt; 3) | 0) followed by the value byte 0x08.
        /// </summary>
        private uint? _start_hour;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"start_hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? start_hour
        {
            get { return _start_hour; }
            set { _start_hour = value; }
        }

        private uint? _start_minute;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"start_minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? start_minute
        {
            get { return _start_minute; }
            set { _start_minute = value; }
        }

        /// <summary>
        /// The end time is not compared with the start, so an end earlier than the start, such as
        /// 22:00 to 06:00, is stored exactly as given.
        /// </summary>
        private uint? _end_hour;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"end_hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? end_hour
        {
            get { return _end_hour; }
            set { _end_hour = value; }
        }

        private uint? _end_minute;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"end_minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? end_minute
        {
            get { return _end_minute; }
            set { _end_minute = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"Telemetry")]
    public partial class Telemetry : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// gps_data and cellular_data are nested messages at tags 1 and 2. Either may be null, and
        /// a null one is omitted.
        /// </summary>
        private GpsData _gps_data;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"gps_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GpsData gps_data
        {
            get { return _gps_data; }
            set { _gps_data = value; }
        }

        private CellularData _cellular_data;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"cellular_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CellularData cellular_data
        {
            get { return _cellular_data; }
            set { _cellular_data = value; }
        }

        /// <summary>
        /// sequence_id is the only required field here and uses tag 5, so fields tagged 3 or 4 land
        /// in the extension store. IsRequired makes protobuf-net write it even when it is 0. For
        /// example, 300 is written as tag byte 0x28 followed by the varint bytes 0xAC 0x02.
        /// </summary>
        private uint _sequence_id;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"sequence_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint sequence_id
        {
            get { return _sequence_id; }
            set { _sequence_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"CellularData")]
    public partial class CellularData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// CellularData declares no fields, so every field read into it ends up in this extension
        /// store and is written back only from there. Code that wants those values has to go
        /// through the IExtensible API.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"GpsData")]
    public partial class GpsData : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name = @"Satellites")]
        public partial class Satellites : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Satellites is a nested contract with its own tag space, so its tags 1 and 2 do not
            /// clash with tags 1 and 2 of GpsData. in_view and used are independent, and used is
            /// not checked against in_view.
            /// </summary>
            private uint? _in_view;
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"in_view", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? in_view
            {
                get { return _in_view; }
                set { _in_view = value; }
            }

            private uint? _used;
            [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"used", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? used
            {
                get { return _used; }
                set { _used = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// valid and mode are plain uint? numbers, not enums or bools, so any value round-trips
        /// unchanged. Their meaning is left to the code that reads them.
        /// </summary>
        private uint? _valid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"valid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        private uint? _mode;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// latitude, longitude and altitude are separate double? fields. Null keeps each one off
        /// the wire, so a message can carry a position without an altitude.
        /// </summary>
        private double? _latitude;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        private double? _longitude;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }

        private double? _altitude;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"altitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? altitude
        {
            get { return _altitude; }
            set { _altitude = value; }
        }

        private double? _speed;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// hdop, vdop and pdop are independent double? fields at tags 7 to 9, and none is derived
        /// from the others here.
        /// </summary>
        private double? _hdop;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"hdop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? hdop
        {
            get { return _hdop; }
            set { _hdop = value; }
        }

        private double? _vdop;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"vdop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? vdop
        {
            get { return _vdop; }
            set { _vdop = value; }
        }

        private double? _pdop;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"pdop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? pdop
        {
            get { return _pdop; }
            set { _pdop = value; }
        }

        /// <summary>
        /// satellites uses the nested GpsData.Satellites type and is written as a sub-message at
        /// tag 10.
        /// </summary>
        private GpsData.Satellites _satellites;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"satellites", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GpsData.Satellites satellites
        {
            get { return _satellites; }
            set { _satellites = value; }
        }

        /// <summary>
        /// time is a ulong? varint at tag 11, separate from the ulong timestamps in the wrapper
        /// messages. Nothing here relates the two.
        /// </summary>
        private ulong? _time;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"TelemetryWrapper")]
    public partial class TelemetryWrapper : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated BufferedTelemetry at tag 1, with each element encoded as its own sub-message.
        /// Element order is kept on the wire, and an empty list produces an empty message.
        /// </summary>
        private readonly System.Collections.Generic.List<BufferedTelemetry> _messages = new System.Collections.Generic.List<BufferedTelemetry>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BufferedTelemetry> messages
        {
            get { return _messages; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    [global::ProtoBuf.ProtoContract(Name = @"BufferedTelemetry")]
    public partial class BufferedTelemetry : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// telemetry is a byte array, not a nested Telemetry message, so any typed view of it needs
        /// a separate decode by the caller.
        /// </summary>
        private byte[] _telemetry;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"telemetry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] telemetry
        {
            get { return _telemetry; }
            set { _telemetry = value; }
        }

        /// <summary>
        /// The layout matches RmcpBytesFrame field for field: bytes at 1, ulong timestamp at 2,
        /// is_buffer at 3. The two messages therefore share a wire shape even though their C# types
        /// differ.
        /// </summary>
        private ulong? _timestamp;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        private bool? _is_buffer;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"is_buffer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? is_buffer
        {
            get { return _is_buffer; }
            set { _is_buffer = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
