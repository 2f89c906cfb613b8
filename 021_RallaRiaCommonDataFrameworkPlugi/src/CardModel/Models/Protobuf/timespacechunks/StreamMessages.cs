// Gen4 protobuf messages that the tree uses but does not hold, written in the style of the generated
// files beside them; the field numbers are this source's own (writer and reader share them).
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks
{
  [global::ProtoBuf.ProtoContract(Name=@"ProtoStreamsBlob")]
  public partial class ProtoStreamsBlob : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Nothing here forces stream_id, stream_type and data_byte_array to the same length. Any
    /// pairing by position depends on the code that fills and reads them.
    /// </summary>
    public ProtoStreamsBlob() {}

    /// <summary>
    /// The list is readonly with a getter only, so protobuf-net adds decoded items to the existing
    /// instance. Deserializing into an object that already holds items appends to them rather than
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _stream_id = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Writer and reader share these field numbers. Changing or reusing a number makes data already
    /// written decode into the wrong member or be set aside as unknown.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"stream_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> stream_id
    {
      get { return _stream_id; }
    }

    private readonly global::System.Collections.Generic.List<E_STREAM_TYPE> _stream_type = new global::System.Collections.Generic.List<E_STREAM_TYPE>();
    [global::ProtoBuf.ProtoMember(2, Name=@"stream_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<E_STREAM_TYPE> stream_type
    {
      get { return _stream_type; }
    }

    private readonly global::System.Collections.Generic.List<byte[]> _data_byte_array = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(3, Name=@"data_byte_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> data_byte_array
    {
      get { return _data_byte_array; }
    }

    /// <summary>
    /// protobuf-net stores fields it does not recognise here and writes them out again. Data from a
    /// newer writer survives a read and re-write through this class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"LatLonStream")]
  public partial class LatLonStream : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Most quantities come as a pair: a nullable start value and a list of deltas. Going by the
    /// names, each later sample is the start plus the deltas so far. Each list is independent, and
    /// nothing here checks their lengths against time_delta_ms.
    /// </summary>
    public LatLonStream() {}

    /// <summary>
    /// TwosComplement writes a plain varint, so a negative int costs ten bytes on the wire. These
    /// repeated members are not marked packed, so each element is written with its own tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _time_delta_ms = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"time_delta_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    /// <summary>
    /// The value is degrees times 1e9. For example, 52.5 degrees is carried as 52500000000, which
    /// does not fit in an int; that is why this value and its deltas are long.
    /// </summary>
    private long? _start_latitude_arcdeg_scale1E9;
    /// <summary>
    /// With IsRequired false, a null value is not written, and an absent field stays null on read.
    /// Null therefore means "not sent", which is distinct from zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_latitude_arcdeg_scale1E9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? start_latitude_arcdeg_scale1E9
    {
      get { return _start_latitude_arcdeg_scale1E9; }
      set { _start_latitude_arcdeg_scale1E9 = value; }
    }

    private readonly global::System.Collections.Generic.List<long> _latitude_delta_arcdeg_scale1E9 = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"latitude_delta_arcdeg_scale1E9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> latitude_delta_arcdeg_scale1E9
    {
      get { return _latitude_delta_arcdeg_scale1E9; }
    }

    /// <summary>
    /// Uses the same scale as latitude: -1.25 degrees is carried as -1250000000.
    /// </summary>
    private long? _start_longitude_arcdeg_scale1E9;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_longitude_arcdeg_scale1E9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? start_longitude_arcdeg_scale1E9
    {
      get { return _start_longitude_arcdeg_scale1E9; }
      set { _start_longitude_arcdeg_scale1E9 = value; }
    }

    private readonly global::System.Collections.Generic.List<long> _longitude_delta_arcdeg_scale1E9 = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(5, Name=@"longitude_delta_arcdeg_scale1E9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> longitude_delta_arcdeg_scale1E9
    {
      get { return _longitude_delta_arcdeg_scale1E9; }
    }

    /// <summary>
    /// In millimetres, 1234.5 m is carried as 1234500. The int range covers about ±2147 km.
    /// </summary>
    private int? _start_elevation_mm;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"start_elevation_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_elevation_mm
    {
      get { return _start_elevation_mm; }
      set { _start_elevation_mm = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _elevation_delta_mm = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"elevation_delta_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> elevation_delta_mm
    {
      get { return _elevation_delta_mm; }
    }

    /// <summary>
    /// The value is degrees times 10. For example, 123.4 degrees is carried as 1234, and a delta of
    /// -0.5 degrees as -5.
    /// </summary>
    private int? _start_heading_arcdeg_scale10;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"start_heading_arcdeg_scale10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_heading_arcdeg_scale10
    {
      get { return _start_heading_arcdeg_scale10; }
      set { _start_heading_arcdeg_scale10 = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _heading_delta_arcdeg_scale10 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"heading_delta_arcdeg_scale10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> heading_delta_arcdeg_scale10
    {
      get { return _heading_delta_arcdeg_scale10; }
    }

    /// <summary>
    /// The value is metres per second times 1000. For example, 12.345 m/s is carried as 12345.
    /// </summary>
    private int? _start_speed_m_per_sec_scale1E3;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"start_speed_m_per_sec_scale1E3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_speed_m_per_sec_scale1E3
    {
      get { return _start_speed_m_per_sec_scale1E3; }
      set { _start_speed_m_per_sec_scale1E3 = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _speed_delta_m_per_sec_scale1E3 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"speed_delta_m_per_sec_scale1E3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> speed_delta_m_per_sec_scale1E3
    {
      get { return _speed_delta_m_per_sec_scale1E3; }
    }

    private int? _start_pitch_arcdeg_scale10;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"start_pitch_arcdeg_scale10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_pitch_arcdeg_scale10
    {
      get { return _start_pitch_arcdeg_scale10; }
      set { _start_pitch_arcdeg_scale10 = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _pitch_delta_arcdeg_scale10 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(13, Name=@"pitch_delta_arcdeg_scale10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> pitch_delta_arcdeg_scale10
    {
      get { return _pitch_delta_arcdeg_scale10; }
    }

    private int? _start_roll_arcdeg_scale10;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"start_roll_arcdeg_scale10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_roll_arcdeg_scale10
    {
      get { return _start_roll_arcdeg_scale10; }
      set { _start_roll_arcdeg_scale10 = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _roll_delta_arcdeg_scale10 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(15, Name=@"roll_delta_arcdeg_scale10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> roll_delta_arcdeg_scale10
    {
      get { return _roll_delta_arcdeg_scale10; }
    }

    /// <summary>
    /// The value is degrees per second times 10. For example, 3.2 deg/s is carried as 32.
    /// </summary>
    private int? _start_yaw_rate_arcdeg_per_sec_scale10;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"start_yaw_rate_arcdeg_per_sec_scale10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_yaw_rate_arcdeg_per_sec_scale10
    {
      get { return _start_yaw_rate_arcdeg_per_sec_scale10; }
      set { _start_yaw_rate_arcdeg_per_sec_scale10 = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _yaw_rate_delta_arcdeg_per_sec_scale10 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(17, Name=@"yaw_rate_delta_arcdeg_per_sec_scale10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> yaw_rate_delta_arcdeg_per_sec_scale10
    {
      get { return _yaw_rate_delta_arcdeg_per_sec_scale10; }
    }

    private int? _start_accuracy;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"start_accuracy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_accuracy
    {
      get { return _start_accuracy; }
      set { _start_accuracy = value; }
    }

    /// <summary>
    /// Unlike its neighbours, this list carries no "delta" in its name, even though a
    /// start_accuracy sits beside it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _accuracy = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(19, Name=@"accuracy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> accuracy
    {
      get { return _accuracy; }
    }

    private int? _start_vertical_accuracy_mm;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"start_vertical_accuracy_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_vertical_accuracy_mm
    {
      get { return _start_vertical_accuracy_mm; }
      set { _start_vertical_accuracy_mm = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _vertical_accuracy_delta_mm = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(21, Name=@"vertical_accuracy_delta_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> vertical_accuracy_delta_mm
    {
      get { return _vertical_accuracy_delta_mm; }
    }

    /// <summary>
    /// Enums travel as their integer values. Renumbering a member of EDifferentialType changes how
    /// stored data is read back.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDifferentialType? _start_differential_type;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"start_differential_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDifferentialType? start_differential_type
    {
      get { return _start_differential_type; }
      set { _start_differential_type = value; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDifferentialType> _differential_type = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDifferentialType>();
    /// <summary>
    /// DataFormat.Default on an enum list still writes each value as its integer varint, the same
    /// as the nullable start field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, Name=@"differential_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDifferentialType> differential_type
    {
      get { return _differential_type; }
    }

    /// <summary>
    /// As with the differential type, stored data depends on the integer values of EDataEpochReason
    /// members.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason? _start_epoch_reason;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"start_epoch_reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason? start_epoch_reason
    {
      get { return _start_epoch_reason; }
      set { _start_epoch_reason = value; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason> _epoch_reason = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason>();
    [global::ProtoBuf.ProtoMember(25, Name=@"epoch_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason> epoch_reason
    {
      get { return _epoch_reason; }
    }

    /// <summary>
    /// A null value is omitted, so a reader can tell "not sent" apart from false.
    /// </summary>
    private bool? _start_in_reverse;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"start_in_reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? start_in_reverse
    {
      get { return _start_in_reverse; }
      set { _start_in_reverse = value; }
    }

    private readonly global::System.Collections.Generic.List<bool> _in_reverse = new global::System.Collections.Generic.List<bool>();
    [global::ProtoBuf.ProtoMember(27, Name=@"in_reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> in_reverse
    {
      get { return _in_reverse; }
    }

    /// <summary>
    /// In millimetres, the start value and each delta use the same unit.
    /// </summary>
    private int? _start_delta_distance_mm;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"start_delta_distance_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? start_delta_distance_mm
    {
      get { return _start_delta_distance_mm; }
      set { _start_delta_distance_mm = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _delta_distance_delta_mm = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(29, Name=@"delta_distance_delta_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> delta_distance_delta_mm
    {
      get { return _delta_distance_delta_mm; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"StatusStream")]
  public partial class StatusStream : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The start state is a nested message and not a scalar. Each later entry in workstate is a
    /// full ProtoWorkStateStatus, not a difference.
    /// </summary>
    public StatusStream() {}

    private readonly global::System.Collections.Generic.List<int> _time_delta_ms = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"time_delta_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    /// <summary>
    /// A null reference is not written, and an absent field leaves this null after decoding.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoWorkStateStatus _start_workstate;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_workstate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoWorkStateStatus start_workstate
    {
      get { return _start_workstate; }
      set { _start_workstate = value; }
    }

    /// <summary>
    /// Each element is written as its own length-delimited nested message, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoWorkStateStatus> _workstate = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoWorkStateStatus>();
    [global::ProtoBuf.ProtoMember(3, Name=@"workstate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoWorkStateStatus> workstate
    {
      get { return _workstate; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ValueStream")]
  public partial class ValueStream : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null long? is simply left off the wire, so it cannot say "the value is null" explicitly.
    /// The separate is_null flags carry that state, next to start_value and value_delta.
    /// </summary>
    public ValueStream() {}

    private readonly global::System.Collections.Generic.List<int> _time_delta_ms = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"time_delta_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    private long? _start_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? start_value
    {
      get { return _start_value; }
      set { _start_value = value; }
    }

    /// <summary>
    /// When this is true, start_value may be absent or carry a placeholder. Readers should check
    /// this flag first.
    /// </summary>
    private bool? _start_value_is_null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"start_value_is_null", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? start_value_is_null
    {
      get { return _start_value_is_null; }
      set { _start_value_is_null = value; }
    }

    private readonly global::System.Collections.Generic.List<long> _value_delta = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(4, Name=@"value_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> value_delta
    {
      get { return _value_delta; }
    }

    /// <summary>
    /// This list is kept independently of value_delta. Any pairing between the two by position
    /// depends on the code that fills and reads them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _value_delta_is_null = new global::System.Collections.Generic.List<bool>();
    [global::ProtoBuf.ProtoMember(5, Name=@"value_delta_is_null", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> value_delta_is_null
    {
      get { return _value_delta_is_null; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"EventStream")]
  public partial class EventStream : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each event is a full ProtoGenericEvent and not a delta. time_delta_ms gives the timing, and
    /// the two lists are separate on the wire.
    /// </summary>
    public EventStream() {}

    private readonly global::System.Collections.Generic.List<int> _time_delta_ms = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"time_delta_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGenericEvent> _event_data = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGenericEvent>();
    [global::ProtoBuf.ProtoMember(2, Name=@"event_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGenericEvent> event_data
    {
      get { return _event_data; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"TimeSpaceChunkStatistics")]
  public partial class TimeSpaceChunkStatistics : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This type has no members of its own, so an instance serializes to zero bytes. Any fields in
    /// incoming data land in the extension object and are written back unchanged.
    /// </summary>
    public TimeSpaceChunkStatistics() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoStringParam")]
  public partial class ProtoStringParam : global::ProtoBuf.IExtensible
  {
    public ProtoStringParam() {}

    /// <summary>
    /// A null key is not written. Decoding a message without field 1 leaves key null.
    /// </summary>
    private string _key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    /// <summary>
    /// Strings are written as UTF-8, length-delimited. A null text is omitted just like a null key.
    /// </summary>
    private string _text;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoBinaryParam")]
  public partial class ProtoBinaryParam : global::ProtoBuf.IExtensible
  {
    public ProtoBinaryParam() {}

    private string _key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    /// <summary>
    /// A null blob is not written. A present blob is written length-delimited with its bytes as
    /// they are.
    /// </summary>
    private byte[] _blob;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"blob", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] blob
    {
      get { return _blob; }
      set { _blob = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
