/*
 * Describes a search keyed by a session identifier, with optional bounds given both as epoch
 * sequence numbers and as signed 64-bit times. Nothing here ties start to stop, or the sequence
 * bounds to the time bounds.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.initdataflows
{
  [global::ProtoBuf.ProtoContract(Name = @"ProtoDataEpochSearch")]
  public class ProtoDataEpochSearch : global::ProtoBuf.IExtensible
  {
    private string _session_guid;
    private uint? _start_data_epoch_seq;
    private uint? _stop_data_epoch_seq;
    private long? _epochs_after_time;
    private long? _epochs_before_time;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The only member marked IsRequired in this contract. It is a reference type with no
    /// initializer, so a new instance holds null until it is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get { return _session_guid; }
      set { _session_guid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"start_data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? start_data_epoch_seq
    {
      get { return _start_data_epoch_seq; }
      set { _start_data_epoch_seq = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"stop_data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? stop_data_epoch_seq
    {
      get { return _stop_data_epoch_seq; }
      set { _stop_data_epoch_seq = value; }
    }
    /// <summary>
    /// TwosComplement on a long writes a plain varint, so any negative time takes ten bytes on the
    /// wire; a null bound writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"epochs_after_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? epochs_after_time
    {
      get { return _epochs_after_time; }
      set { _epochs_after_time = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"epochs_before_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? epochs_before_time
    {
      get { return _epochs_before_time; }
      set { _epochs_before_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
