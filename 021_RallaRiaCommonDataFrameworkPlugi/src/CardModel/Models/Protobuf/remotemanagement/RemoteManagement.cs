/*
 * Defines protobuf-net message contracts that map class members to numbered protobuf fields, so
 * these objects can be encoded to and decoded from the binary format. Recommendation nests a
 * RecommendationDescription. SetPointValue nests a SetPointProperty, which carries bounds, step,
 * units, mode and state. SetPoint and SetPointAdjust each hold a list of SetPointValue, while
 * SetPointRequest holds a list of bare SetPointProperty. The feedback and acknowledgement messages
 * carry mostly enum fields plus version numbers. Every class keeps an IExtensible backing object,
 * and nearly every scalar member is nullable, so a field that was never set is left out of the
 * encoded message.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.remotemanagement
{
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    /// A message of up to three optional fields: a nested description (tag 1), an action (tag 2)
    /// and an unsigned value (tag 3). Its backing fields are not declared in tag order; _action
    /// sits above the nested class, but serialization follows the ProtoMember numbers, not
    /// declaration order.
    /// </summary>
    [ProtoContract(Name = @"Recommendation")]
    public class Recommendation : IExtensible
    {
        /// <summary>
        /// The Value in each ProtoEnum is the integer written to the stream. Renaming a member or
        /// its Name string leaves encoded bytes unchanged, but changing a Value changes what
        /// already stored or sent messages decode to.
        /// </summary>
        [ProtoContract(Name = @"RecommendationAction")]
        public enum RecommendationAction
        {
            [ProtoEnum(Name = @"NONE", Value = 0)]
            NONE = 0,
            [ProtoEnum(Name = @"INSTALL", Value = 1)]
            INSTALL = 1,
            [ProtoEnum(Name = @"REMOVE", Value = 2)]
            REMOVE = 2,
            [ProtoEnum(Name = @"SWITCH", Value = 3)]
            SWITCH = 3,
            [ProtoEnum(Name = @"SET_FOR_EVEN_SHOE_DISTRIBUTION", Value = 4)]
            SET_FOR_EVEN_SHOE_DISTRIBUTION = 4,
            [ProtoEnum(Name = @"OPEN", Value = 5)]
            OPEN = 5,
            [ProtoEnum(Name = @"CLOSE", Value = 6)]
            CLOSE = 6,
            [ProtoEnum(Name = @"SLOW", Value = 7)]
            SLOW = 7,
            [ProtoEnum(Name = @"SWING_OUT_TWO_ROWS", Value = 8)]
            SWING_OUT_TWO_ROWS = 8,
            [ProtoEnum(Name = @"STANDARD", Value = 9)]
            STANDARD = 9,
            [ProtoEnum(Name = @"ADVANCED", Value = 10)]
            ADVANCED = 10,
        }


        /// <summary>
        /// Unlike the other nullable backing fields in this file, this one starts as NONE rather
        /// than null. An instance built through its constructor therefore reports action NONE until
        /// it is assigned, including after decoding a message that had no tag 2.
        /// </summary>
        private Recommendation.RecommendationAction? _action = Recommendation.RecommendationAction.NONE;
        /// <summary>
        /// Nested message describing one recommendation: which setting is meant (tag 1), which way
        /// to move it (tag 2) and an unsigned index (tag 3). All three are optional and start as
        /// null.
        /// </summary>
        [ProtoContract(Name = @"RecommendationDescription")]
        public class RecommendationDescription : IExtensible
        {
            /// <summary>
            /// Numbered 0 through 19 with no gaps. NO_ADJUSTMENT holds 0, the value an integer
            /// field has when nothing else is given.
            /// </summary>
            [ProtoContract(Name = @"RecommendationType")]
            public enum RecommendationType
            {
                [ProtoEnum(Name = @"NO_ADJUSTMENT", Value = 0)]
                NO_ADJUSTMENT = 0,
                [ProtoEnum(Name = @"FORWARD_SPEED", Value = 1)]
                FORWARD_SPEED = 1,
                [ProtoEnum(Name = @"ROTOR_SPEED", Value = 2)]
                ROTOR_SPEED = 2,
                [ProtoEnum(Name = @"THRESHING_CLEARANCE", Value = 3)]
                THRESHING_CLEARANCE = 3,
                [ProtoEnum(Name = @"SEPERATOR_VANE", Value = 4)]
                SEPERATOR_VANE = 4,
                [ProtoEnum(Name = @"CHAFFER_OPENING", Value = 5)]
                CHAFFER_OPENING = 5,
                [ProtoEnum(Name = @"SIEVE_OPENING", Value = 6)]
                SIEVE_OPENING = 6,
                [ProtoEnum(Name = @"FAN_SPEED", Value = 7)]
                FAN_SPEED = 7,
                [ProtoEnum(Name = @"PRECLEANER", Value = 8)]
                PRECLEANER = 8,
                [ProtoEnum(Name = @"TAILINGS_RETURN_TUBE", Value = 9)]
                TAILINGS_RETURN_TUBE = 9,
                [ProtoEnum(Name = @"CONCAVE_INSERTS", Value = 10)]
                CONCAVE_INSERTS = 10,
                [ProtoEnum(Name = @"GRATE_INSERTS", Value = 11)]
                GRATE_INSERTS = 11,
                [ProtoEnum(Name = @"CONCAVE_COVERS", Value = 12)]
                CONCAVE_COVERS = 12,
                [ProtoEnum(Name = @"FEED_ACCELERATOR_SPEED", Value = 13)]
                FEED_ACCELERATOR_SPEED = 13,
                [ProtoEnum(Name = @"SEPARATOR_GRATE_SPACERS", Value = 14)]
                SEPARATOR_GRATE_SPACERS = 14,
                [ProtoEnum(Name = @"DEAWNING_PLATES", Value = 15)]
                DEAWNING_PLATES = 15,
                [ProtoEnum(Name = @"BOOSTER_BAR", Value = 16)]
                BOOSTER_BAR = 16,
                [ProtoEnum(Name = @"SEPARATOR_GRATE", Value = 17)]
                SEPARATOR_GRATE = 17,
                [ProtoEnum(Name = @"SEPARATOR_SPEED_RANGE", Value = 18)]
                SEPARATOR_SPEED_RANGE = 18,
                [ProtoEnum(Name = @"BEATER_GRATE", Value = 19)]
                BEATER_GRATE = 19,
            }

            /// <summary>
            /// Numbered 0 through 6. Each value is encoded as its plain integer, like every other
            /// enum in this file.
            /// </summary>
            [ProtoContract(Name = @"Direction")]
            public enum Direction
            {
                [ProtoEnum(Name = @"MANUAL", Value = 0)]
                MANUAL = 0,
                [ProtoEnum(Name = @"DECREASE", Value = 1)]
                DECREASE = 1,
                [ProtoEnum(Name = @"INCREASE", Value = 2)]
                INCREASE = 2,
                [ProtoEnum(Name = @"UNDO_MANUAL", Value = 3)]
                UNDO_MANUAL = 3,
                [ProtoEnum(Name = @"UNDO_DECREASE", Value = 4)]
                UNDO_DECREASE = 4,
                [ProtoEnum(Name = @"UNDO_INCREASE", Value = 5)]
                UNDO_INCREASE = 5,
                [ProtoEnum(Name = @"MAX_ADJUSTMENT_DIRECTION", Value = 6)]
                MAX_ADJUSTMENT_DIRECTION = 6,
            }

            /// <summary>
            /// Null means the field was never set, and it is then left out of the encoded message.
            /// </summary>
            private Recommendation.RecommendationDescription.RecommendationType? _recommendation_type;
            /// <summary>
            /// TwosComplement selects plain varint encoding for the enum's integer value, as
            /// opposed to zigzag or fixed-width encoding.
            /// </summary>
            [ProtoMember(1, IsRequired = false, Name = @"recommendation_type", DataFormat = DataFormat.TwosComplement)]
            public Recommendation.RecommendationDescription.RecommendationType? recommendation_type
            {
                get { return _recommendation_type; }
                set { _recommendation_type = value; }
            }

            private Recommendation.RecommendationDescription.Direction? _direction;
            [ProtoMember(2, IsRequired = false, Name = @"direction", DataFormat = DataFormat.TwosComplement)]
            public Recommendation.RecommendationDescription.Direction? direction
            {
                get { return _direction; }
                set { _direction = value; }
            }

            /// <summary>
            /// Because the type is nullable, a reader can tell an index of 0 that was sent apart
            /// from an index that was never sent, which a plain uint could not show.
            /// </summary>
            private uint? _index;
            [ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
            public uint? index
            {
                get { return _index; }
                set { _index = value; }
            }

            /// <summary>
            /// Holds any fields from an incoming message whose tag numbers this class does not
            /// declare. They are kept so that decoding and re-encoding an object passes them along
            /// instead of dropping them.
            /// </summary>
            private IExtension extensionObject;
            /// <summary>
            /// Explicit interface implementation, so it is reached only through IExtensible.
            /// Extensible.GetExtensionObject creates the store on first need when createIfMissing
            /// is true, and writes it back through the ref to the field.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }

        /// <summary>
        /// Stays null until assigned; when null, tag 1 is left out of the encoded message.
        /// </summary>
        private Recommendation.RecommendationDescription _recommendation_description;
        /// <summary>
        /// DataFormat.Default for a class-typed member encodes it as a nested, length-prefixed
        /// message under tag 1.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"recommendation_description", DataFormat = DataFormat.Default)]
        public Recommendation.RecommendationDescription recommendation_description
        {
            get { return _recommendation_description; }
            set { _recommendation_description = value; }
        }

        /// <summary>
        /// Backed by _action, which is declared near the top of the class with a NONE initializer
        /// rather than next to this property.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Recommendation.RecommendationAction? action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Unsigned, so negative amounts cannot be stored here. The unit and meaning come from
        /// whatever reads it together with action and the description.
        /// </summary>
        private uint? _value;
        [ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public uint? value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Same unknown-field store as in the nested description, but kept separately for this
        /// outer message's own tags.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs one issue (tag 1) with a rating (tag 2). Either can be null, and a null member is left
    /// out of the encoded message.
    /// </summary>
    [ProtoContract(Name = @"CurrentIssueFeedback")]
    public class CurrentIssueFeedback : IExtensible
    {
        /// <summary>
        /// FIXED is 0, so a sender that writes the default integer here produces FIXED rather than
        /// a neutral value.
        /// </summary>
        [ProtoContract(Name = @"Feedback")]
        public enum Feedback
        {
            [ProtoEnum(Name = @"FIXED", Value = 0)]
            FIXED = 0,
            [ProtoEnum(Name = @"IMPROVED", Value = 1)]
            IMPROVED = 1,
            [ProtoEnum(Name = @"UNCHANGED", Value = 2)]
            UNCHANGED = 2,
            [ProtoEnum(Name = @"WORSE", Value = 3)]
            WORSE = 3,
        }

        /// <summary>
        /// Encoded as a varint like the local enums. Its values are defined by the Issues type, not
        /// in this class.
        /// </summary>
        private Issues.Issue? _issue;
        [ProtoMember(1, IsRequired = false, Name = @"issue", DataFormat = DataFormat.TwosComplement)]
        public Issues.Issue? issue
        {
            get { return _issue; }
            set { _issue = value; }
        }

        private CurrentIssueFeedback.Feedback? _feedback;
        [ProtoMember(2, IsRequired = false, Name = @"feedback", DataFormat = DataFormat.TwosComplement)]
        public CurrentIssueFeedback.Feedback? feedback
        {
            get { return _feedback; }
            set { _feedback = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wrapper message whose only content is a repeated list of per-issue feedback under tag 1.
    /// </summary>
    [ProtoContract(Name = @"CurrentIssuesFeedback")]
    public class CurrentIssuesFeedback : IExtensible
    {
        /// <summary>
        /// Read-only, with a getter and no setter. protobuf-net adds decoded entries to this
        /// existing list in the order they appear, and an empty list writes nothing. Callers fill
        /// it through the getter instead of replacing it.
        /// </summary>
        private readonly List<CurrentIssueFeedback> _current_issue_feedback = new List<CurrentIssueFeedback>();
        [ProtoMember(1, Name = @"current_issue_feedback", DataFormat = DataFormat.Default)]
        public List<CurrentIssueFeedback> current_issue_feedback
        {
            get { return _current_issue_feedback; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one optional choice, under tag 1, about what to do after new issues appear.
    /// </summary>
    [ProtoContract(Name = @"NewIssuesFeedback")]
    public class NewIssuesFeedback : IExtensible
    {
        /// <summary>
        /// A separate type from CurrentIssueFeedback.Feedback despite the same contract name, so
        /// the two cannot be assigned to each other without a cast. Here 0 means NO_NEW_ISSUES.
        /// </summary>
        [ProtoContract(Name = @"Feedback")]
        public enum Feedback
        {
            [ProtoEnum(Name = @"NO_NEW_ISSUES", Value = 0)]
            NO_NEW_ISSUES = 0,
            [ProtoEnum(Name = @"KEEP_SETTINGS_AND_REPORT_NEW_ISSUE", Value = 1)]
            KEEP_SETTINGS_AND_REPORT_NEW_ISSUE = 1,
            [ProtoEnum(Name = @"UNDO_ADJUSTMENT_AND_GET_NEW_SOLUTION", Value = 2)]
            UNDO_ADJUSTMENT_AND_GET_NEW_SOLUTION = 2,
            [ProtoEnum(Name = @"UNDO_ALL_CHANGES_AND_START_OVER", Value = 3)]
            UNDO_ALL_CHANGES_AND_START_OVER = 3,
        }

        private NewIssuesFeedback.Feedback? _feedback;
        [ProtoMember(1, IsRequired = false, Name = @"feedback", DataFormat = DataFormat.TwosComplement)]
        public NewIssuesFeedback.Feedback? feedback
        {
            get { return _feedback; }
            set { _feedback = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Describes one adjustable setting: an embedded property record, two unsigned ids, minimum and
    /// maximum with their own unit strings, a step size with its unit, and the current mode and
    /// state. All eleven members are optional.
    /// </summary>
    [ProtoContract(Name = @"SetPointProperty")]
    public class SetPointProperty : IExtensible
    {
        /// <summary>
        /// Members carry an SM_ prefix, and 0 is SM_UNKNOWN. A decoded message that leaves tag 10
        /// out keeps mode null, not SM_UNKNOWN.
        /// </summary>
        [ProtoContract(Name = @"ESystemMode")]
        public enum ESystemMode
        {
            [ProtoEnum(Name = @"SM_UNKNOWN", Value = 0)]
            SM_UNKNOWN = 0,
            [ProtoEnum(Name = @"SM_DISABLED", Value = 1)]
            SM_DISABLED = 1,
            [ProtoEnum(Name = @"SM_MANUAL", Value = 2)]
            SM_MANUAL = 2,
            [ProtoEnum(Name = @"SM_DIRECT", Value = 3)]
            SM_DIRECT = 3,
            [ProtoEnum(Name = @"SM_DIRECT_REDUCED_SPEED", Value = 4)]
            SM_DIRECT_REDUCED_SPEED = 4,
            [ProtoEnum(Name = @"SM_ERROR", Value = 5)]
            SM_ERROR = 5,
            [ProtoEnum(Name = @"SM_NOT_AVAILABLE", Value = 6)]
            SM_NOT_AVAILABLE = 6,
        }

        /// <summary>
        /// Members carry an SS_ prefix and run from 0 to 8. As with mode, a missing tag 11 leaves
        /// state null rather than SS_UNKNOWN.
        /// </summary>
        [ProtoContract(Name = @"ESystemState")]
        public enum ESystemState
        {
            [ProtoEnum(Name = @"SS_UNKNOWN", Value = 0)]
            SS_UNKNOWN = 0,
            [ProtoEnum(Name = @"SS_STEADY_STATE", Value = 1)]
            SS_STEADY_STATE = 1,
            [ProtoEnum(Name = @"SS_IN_PROGRESS", Value = 2)]
            SS_IN_PROGRESS = 2,
            [ProtoEnum(Name = @"SS_NOT_REACHED", Value = 3)]
            SS_NOT_REACHED = 3,
            [ProtoEnum(Name = @"SS_FAULTED", Value = 4)]
            SS_FAULTED = 4,
            [ProtoEnum(Name = @"SS_MANUAL_ADJUSTMENT", Value = 5)]
            SS_MANUAL_ADJUSTMENT = 5,
            [ProtoEnum(Name = @"SS_IN_CALIBRATION", Value = 6)]
            SS_IN_CALIBRATION = 6,
            [ProtoEnum(Name = @"SS_ERROR", Value = 7)]
            SS_ERROR = 7,
            [ProtoEnum(Name = @"SS_NOT_AVAILABLE", Value = 8)]
            SS_NOT_AVAILABLE = 8,
        }

        /// <summary>
        /// Embedded message type from the session namespace, written under tag 1 when not null.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoPropertyData _property_data;
        [ProtoMember(1, IsRequired = false, Name = @"property_data", DataFormat = DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoPropertyData property_data
        {
            get { return this._property_data; }
            set { this._property_data = value; }
        }

        /// <summary>
        /// Two independent unsigned ids under tags 2 and 3. Null means the id was not sent, and 0
        /// is a real value.
        /// </summary>
        private uint? _data_id;
        [ProtoMember(2, IsRequired = false, Name = @"data_id", DataFormat = DataFormat.TwosComplement)]
        public uint? data_id
        {
            get { return _data_id; }
            set { _data_id = value; }
        }

        private uint? _rep_domain_id;
        [ProtoMember(3, IsRequired = false, Name = @"rep_domain_id", DataFormat = DataFormat.TwosComplement)]
        public uint? rep_domain_id
        {
            get { return _rep_domain_id; }
            set { _rep_domain_id = value; }
        }

        /// <summary>
        /// Each bound has its own unit string (tags 5 and 7), so min and max are not required to
        /// share a unit within one message.
        /// </summary>
        private double? _min_value;
        [ProtoMember(4, IsRequired = false, Name = @"min_value", DataFormat = DataFormat.TwosComplement)]
        public double? min_value
        {
            get { return _min_value; }
            set { _min_value = value; }
        }

        /// <summary>
        /// Strings are reference types, so null already means absent. No nullable wrapper is
        /// needed, and null leaves tag 5 off the stream.
        /// </summary>
        private string _min_value_uom;
        [ProtoMember(5, IsRequired = false, Name = @"min_value_uom", DataFormat = DataFormat.Default)]
        public string min_value_uom
        {
            get { return _min_value_uom; }
            set { _min_value_uom = value; }
        }

        private double? _max_value;
        [ProtoMember(6, IsRequired = false, Name = @"max_value", DataFormat = DataFormat.TwosComplement)]
        public double? max_value
        {
            get { return _max_value; }
            set { _max_value = value; }
        }

        private string _max_value_uom;
        [ProtoMember(7, IsRequired = false, Name = @"max_value_uom", DataFormat = DataFormat.Default)]
        public string max_value_uom
        {
            get { return _max_value_uom; }
            set { _max_value_uom = value; }
        }

        /// <summary>
        /// The bounds are doubles while step_size is an unsigned integer, so a step can only be a
        /// whole number in step_size_uom. For example, a step of 0.5 cannot be stored here
        /// directly.
        /// </summary>
        private uint? _step_size;
        [ProtoMember(8, IsRequired = false, Name = @"step_size", DataFormat = DataFormat.TwosComplement)]
        public uint? step_size
        {
            get { return _step_size; }
            set { _step_size = value; }
        }

        private string _step_size_uom;
        [ProtoMember(9, IsRequired = false, Name = @"step_size_uom", DataFormat = DataFormat.Default)]
        public string step_size_uom
        {
            get { return _step_size_uom; }
            set { _step_size_uom = value; }
        }

        /// <summary>
        /// Current mode of the setting. Tag 10 follows after the nine value fields above.
        /// </summary>
        private SetPointProperty.ESystemMode? _mode;
        [ProtoMember(10, IsRequired = false, Name = @"mode", DataFormat = DataFormat.TwosComplement)]
        public SetPointProperty.ESystemMode? mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Current state, kept separate from mode under tag 11, so a message may carry either one,
        /// both or neither.
        /// </summary>
        private SetPointProperty.ESystemState? _state;
        [ProtoMember(11, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        public SetPointProperty.ESystemState? state
        {
            get { return _state; }
            set { _state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One concrete value for a setting: the embedded property (tag 1), the number itself (tag 2)
    /// and its unit (tag 3).
    /// </summary>
    [ProtoContract(Name = @"SetPointValue")]
    public class SetPointValue : IExtensible
    {
        private SetPointProperty _set_point_property;
        [ProtoMember(1, IsRequired = false, Name = @"set_point_property", DataFormat = DataFormat.Default)]
        public SetPointProperty set_point_property
        {
            get { return _set_point_property; }
            set { _set_point_property = value; }
        }

        /// <summary>
        /// This value has its own unit string in uom, apart from the units inside
        /// set_point_property. A consumer comparing it with min_value or max_value has to take both
        /// units into account.
        /// </summary>
        private double? _set_point_value;
        [ProtoMember(2, IsRequired = false, Name = @"set_point_value", DataFormat = DataFormat.TwosComplement)]
        public double? set_point_value
        {
            get { return _set_point_value; }
            set { _set_point_value = value; }
        }

        private string _uom;
        [ProtoMember(3, IsRequired = false, Name = @"uom", DataFormat = DataFormat.Default)]
        public string uom
        {
            get { return _uom; }
            set { _uom = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A list of setting values together with protocol version numbers and a time stamp.
    /// </summary>
    [ProtoContract(Name = @"SetPoint")]
    public class SetPoint : IExtensible
    {
        /// <summary>
        /// Repeated tag 1, read-only and filled through the getter. Decoding adds each
        /// SetPointValue in stream order, so duplicates stay as separate entries.
        /// </summary>
        private readonly List<SetPointValue> _set_point_value = new List<SetPointValue>();
        [ProtoMember(1, Name = @"set_point_value", DataFormat = DataFormat.Default)]
        public List<SetPointValue> set_point_value
        {
            get { return _set_point_value; }
        }

        /// <summary>
        /// Major and minor numbers are two separate optional fields (tags 2 and 3), and either can
        /// be absent without the other.
        /// </summary>
        private uint? _proto_major_version;
        [ProtoMember(2, IsRequired = false, Name = @"proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version;
        [ProtoMember(3, IsRequired = false, Name = @"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        /// <summary>
        /// Signed 64-bit varint. Non-negative values take as few bytes as they need, but a negative
        /// value such as -1 always takes ten bytes, because TwosComplement does not zigzag-encode.
        /// </summary>
        private long? _time_stamp;
        [ProtoMember(4, IsRequired = false, Name = @"time_stamp", DataFormat = DataFormat.TwosComplement)]
        public long? time_stamp
        {
            get { return _time_stamp; }
            set { _time_stamp = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds only property descriptions (repeated tag 1) and no values, plus version numbers and an
    /// optional embedded RemoteUser under tag 4.
    /// </summary>
    [ProtoContract(Name = @"SetPointRequest")]
    public class SetPointRequest : IExtensible
    {
        /// <summary>
        /// Read-only list, as in the other repeated fields. An empty list writes no tag 1 entries
        /// at all.
        /// </summary>
        private readonly List<SetPointProperty> _set_point_property = new List<SetPointProperty>();
        [ProtoMember(1, Name = @"set_point_property", DataFormat = DataFormat.Default)]
        public List<SetPointProperty> set_point_property
        {
            get { return _set_point_property; }
        }

        private uint? _proto_major_version;
        [ProtoMember(2, IsRequired = false, Name = @"proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version;
        [ProtoMember(3, IsRequired = false, Name = @"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        /// <summary>
        /// Embedded message under tag 4. It is left out when null.
        /// </summary>
        private RemoteUser _remote_manager;
        [ProtoMember(4, IsRequired = false, Name = @"remote_manager", DataFormat = DataFormat.Default)]
        public RemoteUser remote_manager
        {
            get { return _remote_manager; }
            set { _remote_manager = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A list of setting values plus a machine identifier string, version numbers, an identifier
    /// string, a time stamp and an optional RemoteUser.
    /// </summary>
    [ProtoContract(Name = @"SetPointAdjust")]
    public class SetPointAdjust : IExtensible
    {
        /// <summary>
        /// Repeated tag 1 of the same SetPointValue type that SetPoint uses, so values built for
        /// one can be added to the other's list.
        /// </summary>
        private readonly List<SetPointValue> _set_point_value = new List<SetPointValue>();
        [ProtoMember(1, Name = @"set_point_value", DataFormat = DataFormat.Default)]
        public List<SetPointValue> set_point_value
        {
            get { return _set_point_value; }
        }

        private string _machine_VIN;
        /// <summary>
        /// Tags in this class go 1, 3, 4 and so on. Number 2 is not assigned to any member here, so
        /// an incoming tag 2 lands in the extension object.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"machine_VIN", DataFormat = DataFormat.Default)]
        public string machine_VIN
        {
            get { return _machine_VIN; }
            set { _machine_VIN = value; }
        }

        private uint? _proto_major_version;
        [ProtoMember(4, IsRequired = false, Name = @"proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version;
        [ProtoMember(5, IsRequired = false, Name = @"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        private string _set_point_adjust_guid;
        /// <summary>
        /// Held as a plain string. Its format is not checked in this class.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"set_point_adjust_guid", DataFormat = DataFormat.Default)]
        public string set_point_adjust_guid
        {
            get { return _set_point_adjust_guid; }
            set { _set_point_adjust_guid = value; }
        }

        private long? _time_stamp;
        /// <summary>
        /// Same varint encoding as SetPoint.time_stamp, but here it is tag 7 instead of tag 4. Tag
        /// numbers for similar fields differ between the two messages.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"time_stamp", DataFormat = DataFormat.TwosComplement)]
        public long? time_stamp
        {
            get { return _time_stamp; }
            set { _time_stamp = value; }
        }

        private RemoteUser _remote_manager;
        [ProtoMember(8, IsRequired = false, Name = @"remote_manager", DataFormat = DataFormat.Default)]
        public RemoteUser remote_manager
        {
            get { return _remote_manager; }
            set { _remote_manager = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A reply carrying a status under tag 1 and the same pair of version numbers under tags 2 and
    /// 3.
    /// </summary>
    [ProtoContract(Name = @"SetPointAdjustAcknowledgement")]
    public class SetPointAdjustAcknowledgement : IExtensible
    {
        /// <summary>
        /// UNKNOWN is 0, and both FAIL and FAIL_AUTO_MODE_INACTIVE count as failure outcomes. Code
        /// that checks only for FAIL will miss value 3.
        /// </summary>
        [ProtoContract(Name = @"Status")]
        public enum Status
        {
            [ProtoEnum(Name = @"UNKNOWN", Value = 0)]
            UNKNOWN = 0,
            [ProtoEnum(Name = @"SUCCESS", Value = 1)]
            SUCCESS = 1,
            [ProtoEnum(Name = @"FAIL", Value = 2)]
            FAIL = 2,
            [ProtoEnum(Name = @"FAIL_AUTO_MODE_INACTIVE", Value = 3)]
            FAIL_AUTO_MODE_INACTIVE = 3,
        }

        /// <summary>
        /// Null means no status was sent, which is a different case from an explicit UNKNOWN (0).
        /// </summary>
        private SetPointAdjustAcknowledgement.Status? _status;
        [ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public SetPointAdjustAcknowledgement.Status? status
        {
            get { return _status; }
            set { _status = value; }
        }

        private uint? _proto_major_version;
        [ProtoMember(2, IsRequired = false, Name = @"proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version;
        [ProtoMember(3, IsRequired = false, Name = @"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

    }
}
