/*
 * Declares protobuf-net message contracts: a nested tree rooted at TeleOpMowMode, then
 * single-field wrapper messages and one six-field sensor message. Every class only holds data.
 * protobuf-net reads the ProtoContract and ProtoMember attributes by reflection to map each
 * property to a numbered wire field, so nothing here encodes anything itself. Data in the tree
 * flows downward: TeleOpMowMode points to a mode message, the time-based modes hold a MowConfig,
 * MowConfig splits into WhereToMow and WhatsNext, and WhatsNext may hold a BackToSchedule.
 * Instances share no state and need no call order beyond setting properties before serializing.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    /// <summary>
    /// The contract Name is the message name protobuf-net uses for this type. The four properties
    /// are independent optional sub-messages. Nothing here limits them to one at a time, so if
    /// several are set, all of them are written, in field-number order. A reader must null-check
    /// each one before walking deeper, for example
    /// mode.teleop_mow_for_time.mow_specified_time.time, because any absent level deserializes as
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"TeleOpMowMode")]
    public class TeleOpMowMode : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A null reference means field 1 is absent. Nothing is written for it, and after
        /// deserialization it stays null unless the stream carried a teleop_pause message.
        /// </summary>
        private TeleOpPause _teleop_pause;

        /// <summary>
        /// The tag number 1, not the property name, identifies this field on the wire. Renaming the
        /// property keeps old data readable, but changing or reusing the number breaks
        /// compatibility with data that was already serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"teleop_pause", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeleOpPause teleop_pause
        {
            get { return _teleop_pause; }
            set { _teleop_pause = value; }
        }
        private TeleOpMowForBatteryCharge _teleop_mow_battery_charge;

        /// <summary>
        /// DataFormat.Default for a class-typed member means a length-delimited nested message. Its
        /// key byte is (2 &lt;&lt; 3) | 2 = 18, followed by the byte length of the nested
        /// TeleOpMowForBatteryCharge and then its own fields.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"teleop_mow_battery_charge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeleOpMowForBatteryCharge teleop_mow_battery_charge
        {
            get { return _teleop_mow_battery_charge; }
            set { _teleop_mow_battery_charge = value; }
        }
        private TeleOpMowForTime _teleop_mow_for_time;

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"teleop_mow_for_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeleOpMowForTime teleop_mow_for_time
        {
            get { return _teleop_mow_for_time; }
            set { _teleop_mow_for_time = value; }
        }
        private TeleOpSchedule _teleop_schedule;

        /// <summary>
        /// Worked key for this field: (4 &lt;&lt; 3) | 2 = 34 (0x22). If a stream carries tag 4
        /// twice, standard protobuf merging combines both into one TeleOpSchedule rather than
        /// keeping only the last.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"teleop_schedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeleOpSchedule teleop_schedule
        {
            get { return _teleop_schedule; }
            set { _teleop_schedule = value; }
        }
        /// <summary>
        /// Created lazily by protobuf-net. During deserialization it stores any field numbers this
        /// contract does not declare, and on serialization it writes them back out. This lets a
        /// newer sender's extra fields survive a round trip through this class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through the IExtensible interface. With
        /// createIfMissing false it can return null when no unknown fields were ever stored, and
        /// with true it allocates the holder in extensionObject on first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only a WhatsNext. The same WhatsNext type is also used by TeleOpMowForBatteryCharge
    /// and MowConfig, so a change to WhatsNext affects all three paths.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"TeleOpPause")]
    public class TeleOpPause : global::ProtoBuf.IExtensible
    {

        private WhatsNext _whats_next;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"whats_next", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WhatsNext whats_next
        {
            get { return _whats_next; }
            set { _whats_next = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same single-field shape as TeleOpPause. The two stay wire-compatible with each other
    /// only while both keep whats_next at tag 1 with the same type.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"TeleOpMowForBatteryCharge")]
    public class TeleOpMowForBatteryCharge : global::ProtoBuf.IExtensible
    {

        private WhatsNext _whats_next;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"whats_next", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WhatsNext whats_next
        {
            get { return _whats_next; }
            set { _whats_next = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds two alternatives, mow_specified_time at tag 1 and mow_forever at tag 2, each with its
    /// own MowConfig. Nothing here stops both from being set or both from being null, so a consumer
    /// decides which one wins.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"TeleOpMowForTime")]
    public class TeleOpMowForTime : global::ProtoBuf.IExtensible
    {

        private MowSpecifiedTime _mow_specified_time;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"mow_specified_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MowSpecifiedTime mow_specified_time
        {
            get { return _mow_specified_time; }
            set { _mow_specified_time = value; }
        }
        private MowForever _mow_forever;

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"mow_forever", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MowForever mow_forever
        {
            get { return _mow_forever; }
            set { _mow_forever = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike the other mode messages, this one holds a nullable enum directly instead of a nested
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"TeleOpSchedule")]
    public class TeleOpSchedule : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The nullable type lets "not sent" (null) be told apart from the enum's zero value. A
        /// value that has been set, even zero, is written to the wire.
        /// </summary>
        private ScheduleSelection_E? _schedule_selection_value = default(ScheduleSelection_E?);

        /// <summary>
        /// TwosComplement writes the enum's integer value as a plain varint. A non-negative value
        /// under 128 takes one byte after the key, while a negative value would be sign-extended to
        /// 64 bits and take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"schedule_selection_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ScheduleSelection_E? schedule_selection_value
        {
            get { return _schedule_selection_value; }
            set { _schedule_selection_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a duration with the MowConfig that applies while it runs. MowForever carries the same
    /// MowConfig at tag 1 but has no time.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"MowSpecifiedTime")]
    public class MowSpecifiedTime : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A null value omits the field. Zero is a real value and is written as a single 0x00 byte
        /// after the key 0x08.
        /// </summary>
        private uint? _time = default(uint?);

        /// <summary>
        /// Unsigned varint encoding, worked example: 300 is binary 1 0010 1100. The low seven bits
        /// 010 1100 go first with the continuation bit set (0xAC), then the remaining bits as 0x02.
        /// So the field is written as 08 AC 02.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? time
        {
            get { return _time; }
            set { _time = value; }
        }

        private MowConfig _mow_config;

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"mow_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MowConfig mow_config
        {
            get { return _mow_config; }
            set { _mow_config = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Without a time field this message is distinguished from MowSpecifiedTime only by its
    /// position at tag 2 inside TeleOpMowForTime. Its own mow_config sits at tag 1, not tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"MowForever")]
    public class MowForever : global::ProtoBuf.IExtensible
    {

        private MowConfig _mow_config;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"mow_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MowConfig mow_config
        {
            get { return _mow_config; }
            set { _mow_config = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Joins the two halves of a mowing run. where_to_mow at tag 1 describes the start, and
    /// whats_next at tag 2 describes what follows. Either may be null after deserialization.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"MowConfig")]
    public class MowConfig : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A null reference drops the whole WhereToMow subtree from the wire, including any cleanup
        /// path settings under it.
        /// </summary>
        private WhereToMow _where_to_mow;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"where_to_mow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WhereToMow where_to_mow
        {
            get { return _where_to_mow; }
            set { _where_to_mow = value; }
        }
        private WhatsNext _whats_next;

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"whats_next", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WhatsNext whats_next
        {
            get { return _whats_next; }
            set { _whats_next = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes a flag, an enum and a nested message as three separate optional fields. The contract
    /// leaves it to the consumer how they combine when more than one is present.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"WhereToMow")]
    public class WhereToMow : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The three states matter: null means absent, while false and true are both written, as
        /// varint 0 or 1 after the key 0x08. Code that treats null as false loses that distinction.
        /// </summary>
        private bool? _mow_from_here = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"mow_from_here", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? mow_from_here
        {
            get { return _mow_from_here; }
            set { _mow_from_here = value; }
        }
        private LaunchPoint_E? _launch_point_value = default(LaunchPoint_E?);

        /// <summary>
        /// The key byte is (2 &lt;&lt; 3) | 0 = 16 (0x10), since an enum uses the varint wire type.
        /// The same negative-value cost as other TwosComplement enums applies.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"launch_point_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public LaunchPoint_E? launch_point_value
        {
            get { return _launch_point_value; }
            set { _launch_point_value = value; }
        }
        /// <summary>
        /// The member name is kept exactly as written because the Name in the attribute matches it.
        /// Only tag 3 is used for the wire format.
        /// </summary>
        private MowCleanupPath _mow_CUP;

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"mow_CUP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MowCleanupPath mow_CUP
        {
            get { return _mow_CUP; }
            set { _mow_CUP = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// regular_CUP and special_cup_type are separate fields at tags 1 and 2. Both can be present
    /// together, and the type enforces no precedence.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"MowCleanupPath")]
    public class MowCleanupPath : global::ProtoBuf.IExtensible
    {

        private bool? _regular_CUP = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"regular_CUP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? regular_CUP
        {
            get { return _regular_CUP; }
            set { _regular_CUP = value; }
        }
        private SpecialCupType _special_cup_type;

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"special_cup_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SpecialCupType special_cup_type
        {
            get { return _special_cup_type; }
            set { _special_cup_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs an enum selector with an unsigned distance. Either may be null independently, so a
    /// consumer cannot assume distance exists just because the selector does.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"SpecialCupType")]
    public class SpecialCupType : global::ProtoBuf.IExtensible
    {

        private SpecialCupType_E? _special_cup_type_value = default(SpecialCupType_E?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"special_cup_type_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SpecialCupType_E? special_cup_type_value
        {
            get { return _special_cup_type_value; }
            set { _special_cup_type_value = value; }
        }

        /// <summary>
        /// The unsigned type means a negative distance cannot be stored. Values up to 127 encode in
        /// one byte after the key 0x10, and the full uint range needs at most five bytes.
        /// </summary>
        private uint? _distance = default(uint?);

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? distance
        {
            get { return _distance; }
            set { _distance = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Used by three parents: TeleOpPause, TeleOpMowForBatteryCharge and MowConfig. Any change to
    /// its tags or types alters all of those messages at once.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"WhatsNext")]
    public class WhatsNext : global::ProtoBuf.IExtensible
    {

        private BackToSchedule _back_to_schedule;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"back_to_schedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BackToSchedule back_to_schedule
        {
            get { return _back_to_schedule; }
            set { _back_to_schedule = value; }
        }
        /// <summary>
        /// An absent value stays null rather than defaulting to the enum's first member. Callers
        /// must handle HasValue == false on their own.
        /// </summary>
        private WhereToWait_E? _where_to_wait_value = default(WhereToWait_E?);

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"where_to_wait_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WhereToWait_E? where_to_wait_value
        {
            get { return _where_to_wait_value; }
            set { _where_to_wait_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single optional unsigned counter wrapped in its own message. Because of this wrapper, an
    /// empty BackToSchedule (present, with no TimeInDays) differs on the wire from an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"BackToSchedule")]
    public class BackToSchedule : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Written as a plain varint. For example, 7 becomes the key 0x08 followed by 0x07, and
        /// null writes nothing.
        /// </summary>
        private uint? _TimeInDays = default(uint?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"TimeInDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? TimeInDays
        {
            get { return _TimeInDays; }
            set { _TimeInDays = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Four signed readings at tags 1 to 4 and two flags at tags 5 and 6, each optional on its own.
    /// The flags are separate fields and never change or hide the readings, so a consumer decides
    /// how to treat a reading whose flag is false.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"UltraSonicData")]
    public class UltraSonicData : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Each reading defaults to null, so a missing sensor value can be told apart from a
        /// reading of zero.
        /// </summary>
        private int? _SensorLeft0 = default(int?);

        /// <summary>
        /// ZigZag maps signed to unsigned before the varint step: 0 becomes 0, -1 becomes 1, 1
        /// becomes 2, and -3 becomes 5. That makes -3 one byte instead of the ten a TwosComplement
        /// negative would need. Switching the format would make old data decode to wrong values.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"SensorLeft0", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? SensorLeft0
        {
            get { return _SensorLeft0; }
            set { _SensorLeft0 = value; }
        }

        private int? _SensorLeft1 = default(int?);

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"SensorLeft1", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? SensorLeft1
        {
            get { return _SensorLeft1; }
            set { _SensorLeft1 = value; }
        }

        private int? _SensorRight0 = default(int?);

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"SensorRight0", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? SensorRight0
        {
            get { return _SensorRight0; }
            set { _SensorRight0 = value; }
        }

        private int? _SensorRight1 = default(int?);

        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"SensorRight1", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? SensorRight1
        {
            get { return _SensorRight1; }
            set { _SensorRight1 = value; }
        }

        /// <summary>
        /// Written as varint 0 or 1 when set. A null flag is simply not sent and carries no OK or
        /// not-OK meaning.
        /// </summary>
        private bool? _SensorLeftOK = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"SensorLeftOK", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? SensorLeftOK
        {
            get { return _SensorLeftOK; }
            set { _SensorLeftOK = value; }
        }

        private bool? _SensorRightOK = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"SensorRightOK", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? SensorRightOK
        {
            get { return _SensorRightOK; }
            set { _SensorRightOK = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a string that protobuf-net writes as UTF-8 with a length prefix. Nothing here checks
    /// or trims its length, so any size given is serialized as is.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"MowerSerialNumber")]
    public class MowerSerialNumber : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A null reference means the field is absent and nothing is written.
        /// </summary>
        private string _string20_value;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"string20_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string string20_value
        {
            get { return _string20_value; }
            set { _string20_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-string shape as MowerSerialNumber, VcuAppSWVersion and the two T_3AFSB types.
    /// They differ only in contract name, so they are not interchangeable as types even though
    /// their bytes match.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"VcuBbSwVersion")]
    public class VcuBbSwVersion : global::ProtoBuf.IExtensible
    {

        private string _string20_value;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"string20_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string string20_value
        {
            get { return _string20_value; }
            set { _string20_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its wire bytes match VcuBbSwVersion for the same string value, since only the field layout
    /// and not the contract name appears in the encoded data.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"VcuAppSWVersion")]
    public class VcuAppSWVersion : global::ProtoBuf.IExtensible
    {

        private string _string20_value;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"string20_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string string20_value
        {
            get { return _string20_value; }
            set { _string20_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The string member sits at tag 1 like the other string wrappers, and its property name
    /// differs from theirs. No length rule is enforced on assignment.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"T_3AFSBBBVersion")]
    public class T_3AFSBBBVersion : global::ProtoBuf.IExtensible
    {

        private string _string14_value;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"string14_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string string14_value
        {
            get { return _string14_value; }
            set { _string14_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as T_3AFSBBBVersion, one optional UTF-8 string at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"T_3AFSBAppVersion")]
    public class T_3AFSBAppVersion : global::ProtoBuf.IExtensible
    {

        private string _string14_value;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"string14_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string string14_value
        {
            get { return _string14_value; }
            set { _string14_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single optional unsigned 32-bit value written as a plain varint. A full 32-bit value such
    /// as 4294967295 takes five bytes after the key 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"HardwareID")]
    public class HardwareID : global::ProtoBuf.IExtensible
    {

        private uint? _uint32_value = default(uint?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? uint32_value
        {
            get { return _uint32_value; }
            set { _uint32_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One of several single-flag wrappers, along with LiftLeft, LiftRight, DemoBeep and
    /// SpiralEnabled. Each keeps the three states null, false and true.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"HandleSensor")]
    public class HandleSensor : global::ProtoBuf.IExtensible
    {

        private bool? _bool_value = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same shape as LiftRight. The contract name is the only thing that tells them apart
    /// in code.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"LiftLeft")]
    public class LiftLeft : global::ProtoBuf.IExtensible
    {

        private bool? _bool_value = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A null bool_value omits the field, so a consumer receiving an empty LiftRight sees HasValue
    /// == false rather than false.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"LiftRight")]
    public class LiftRight : global::ProtoBuf.IExtensible
    {

        private bool? _bool_value = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one signed value using ZigZag, so small negative values stay short. For example, -2
    /// becomes 3, a single byte after the key 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"Pitch")]
    public class Pitch : global::ProtoBuf.IExtensible
    {

        private int? _sint32_value = default(int?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? sint32_value
        {
            get { return _sint32_value; }
            set { _sint32_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same encoding as Pitch. The two remain separate contracts, so one cannot stand in
    /// for the other when typed deserialization is used.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"Roll")]
    public class Roll : global::ProtoBuf.IExtensible
    {

        private int? _sint32_value = default(int?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? sint32_value
        {
            get { return _sint32_value; }
            set { _sint32_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a nullable enum written with TwosComplement. Null omits the field, and any set value,
    /// including zero, is sent.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"Language")]
    public class Language : global::ProtoBuf.IExtensible
    {

        private Language_E? _Language_value = default(Language_E?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"Language_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Language_E? Language_value
        {
            get { return _Language_value; }
            set { _Language_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a single string at tag 1 with no format or length check on assignment. Like the other
    /// strings here, it is written as length-prefixed UTF-8.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"PinCode")]
    public class PinCode : global::ProtoBuf.IExtensible
    {

        private string _string4_value;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"string4_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string string4_value
        {
            get { return _string4_value; }
            set { _string4_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single optional flag. Null, false and true are three distinct states on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"DemoBeep")]
    public class DemoBeep : global::ProtoBuf.IExtensible
    {

        private bool? _bool_value = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as DemoBeep, with bool_value at tag 1, and an unset value omitted.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"SpiralEnabled")]
    public class SpiralEnabled : global::ProtoBuf.IExtensible
    {

        private bool? _bool_value = default(bool?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Signed and ZigZag-encoded, so negative values stay compact. Nothing ties it to
    /// BoundaryFollowDistanceMax, so an ordering between the two must be checked by the caller.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"BoundaryFollowDistanceMin")]
    public class BoundaryFollowDistanceMin : global::ProtoBuf.IExtensible
    {

        private int? _sint32_value = default(int?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? sint32_value
        {
            get { return _sint32_value; }
            set { _sint32_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Independent of BoundaryFollowDistanceMin. Each is its own message and may be present or
    /// absent separately.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"BoundaryFollowDistanceMax")]
    public class BoundaryFollowDistanceMax : global::ProtoBuf.IExtensible
    {

        private int? _sint32_value = default(int?);

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? sint32_value
        {
            get { return _sint32_value; }
            set { _sint32_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"HomingDirection")]
    public class HomingDirection : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Uses the RunDirection_E enum type while keeping its own property and wire name. Null
        /// leaves the direction unsent.
        /// </summary>
        private RunDirection_E? _HomingDirection_value = default(RunDirection_E?);

        /// <summary>
        /// Written as a plain varint of the enum's integer value. Renumbering enum members would
        /// change what existing serialized data decodes to.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"HomingDirection_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RunDirection_E? HomingDirection_value
        {
            get { return _HomingDirection_value; }
            set { _HomingDirection_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
