/*
 * Stores two parallel tracks of positions, a left and a right, as protobuf-net fields. Each
 * coordinate has an optional start value and a packed list of signed deltas, alongside packed time
 * deltas, a last sample time and epoch reasons. Tag numbers, not member order, fix each field on
 * the wire, so tags 1 to 4, 11, 12 and 15 to 20 appear out of sequence. The class only stores
 * these values: it neither relates starts to deltas nor checks that the lists have equal lengths.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks {
  [global::ProtoBuf.ProtoContract(Name=@"LatLonPairStream")]
  public class LatLonPairStream : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private long? _last_sample_time;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"last_sample_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? last_sample_time
    {
      get { return _last_sample_time; }
      set { _last_sample_time = value; }
    }
  
    /// <summary>
    /// Packed means all values share one length-delimited tag-15 entry instead of one tag per
    /// value. ZigZag maps n to 2n for n &gt;= 0 and to -2n-1 for n &lt; 0, so -1 becomes 1 and 1
    /// becomes 2, and any delta from -64 to 63 fits in one byte.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _time_delta_ms = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(15, Name=@"time_delta_ms", IsPacked=true, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public global::System.Collections.Generic.List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }
  
    /// <summary>
    /// The start value is nullable, so an unset start is left out of the written message and reads
    /// back as null.
    /// </summary>
    private double? _start_latitude_left_arcdeg_scale1E9;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_latitude_left_arcdeg_scale1E9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? start_latitude_left_arcdeg_scale1E9
    {
      get { return _start_latitude_left_arcdeg_scale1E9; }
      set { _start_latitude_left_arcdeg_scale1E9 = value; }
    }
  
    /// <summary>
    /// This list uses the same packed ZigZag encoding with 64-bit values. A step of -3 becomes 5
    /// and takes one byte, while a step of 1,000,000 becomes 2,000,000 and takes 3 bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _latitude_left_delta_arcdeg_scale1E9 = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(17, Name=@"latitude_left_delta_arcdeg_scale1E9", IsPacked=true, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public global::System.Collections.Generic.List<long> latitude_left_delta_arcdeg_scale1E9
    {
      get { return _latitude_left_delta_arcdeg_scale1E9; }
    }
  
    private double? _start_longitude_left_arcdeg_scale1E9;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_longitude_left_arcdeg_scale1E9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? start_longitude_left_arcdeg_scale1E9
    {
      get { return _start_longitude_left_arcdeg_scale1E9; }
      set { _start_longitude_left_arcdeg_scale1E9 = value; }
    }
  
    private readonly global::System.Collections.Generic.List<long> _longitude_left_delta_arcdeg_scale1E9 = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(18, Name=@"longitude_left_delta_arcdeg_scale1E9", IsPacked=true, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public global::System.Collections.Generic.List<long> longitude_left_delta_arcdeg_scale1E9
    {
      get { return _longitude_left_delta_arcdeg_scale1E9; }
    }
  
    /// <summary>
    /// The right-side start values and delta lists at tags 3, 4, 19 and 20 follow the same pattern
    /// as the left side at tags 1, 2, 17 and 18.
    /// </summary>
    private double? _start_latitude_right_arcdeg_scale1E9;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"start_latitude_right_arcdeg_scale1E9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? start_latitude_right_arcdeg_scale1E9
    {
      get { return _start_latitude_right_arcdeg_scale1E9; }
      set { _start_latitude_right_arcdeg_scale1E9 = value; }
    }
  
    private readonly global::System.Collections.Generic.List<long> _latitude_right_delta_arcdeg_scale1E9 = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(19, Name=@"latitude_right_delta_arcdeg_scale1E9", IsPacked=true, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public global::System.Collections.Generic.List<long> latitude_right_delta_arcdeg_scale1E9
    {
      get { return _latitude_right_delta_arcdeg_scale1E9; }
    }
  
    private double? _start_longitude_right_arcdeg_scale1E9;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_longitude_right_arcdeg_scale1E9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? start_longitude_right_arcdeg_scale1E9
    {
      get { return _start_longitude_right_arcdeg_scale1E9; }
      set { _start_longitude_right_arcdeg_scale1E9 = value; }
    }
  
    private readonly global::System.Collections.Generic.List<long> _longitude_right_delta_arcdeg_scale1E9 = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(20, Name=@"longitude_right_delta_arcdeg_scale1E9", IsPacked=true, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public global::System.Collections.Generic.List<long> longitude_right_delta_arcdeg_scale1E9
    {
      get { return _longitude_right_delta_arcdeg_scale1E9; }
    }
  
    /// <summary>
    /// Tag 11 holds a single optional reason, kept apart from the repeated epoch_reason list at tag
    /// 16.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason? _start_epoch_reason;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"start_epoch_reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason? start_epoch_reason
    {
      get { return _start_epoch_reason; }
      set { _start_epoch_reason = value; }
    }
  
    /// <summary>
    /// Enum members are written by their numeric values, packed into one tag-16 entry, and an empty
    /// list writes nothing. The list is readonly and get-only, so decoding appends to whatever it
    /// already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason> _epoch_reason = new global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason>();
    [global::ProtoBuf.ProtoMember(16, Name=@"epoch_reason", IsPacked=true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EDataEpochReason> epoch_reason
    {
      get { return _epoch_reason; }
    }
  
    /// <summary>
    /// Returns the holder for tags this class does not declare, creating it on first use only when
    /// createIfMissing is true. This lets unknown data read from a newer sender be written back
    /// out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
