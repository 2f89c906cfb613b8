/*
 * Defines a versioned container of time intervals, where each interval holds start and end
 * timestamps as text plus a list of values of the common ProtoValueType. ProtoIntervalMeasurements
 * owns a list of IntervalMeasurement, which in turn owns a list of ProtoValueType, so repeated
 * sub-messages nest two levels deep. A separate defaults contract starts both version numbers at 1
 * on a new instance. Nothing here copies those defaults into the container, so callers set its
 * version fields themselves.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.intervalmeasurements
{
  [global::ProtoBuf.ProtoContract(Name = @"IntervalMeasurementsSchemaVersionDefaults")]
  public class IntervalMeasurementsSchemaVersionDefaults : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    /// <summary>
    /// Both start at 1 on a newly constructed instance. They stay nullable, so assigning null
    /// removes them from the output.
    /// </summary>
    private uint? _proto_major_version = 1U;
    private uint? _proto_minor_version = 1U;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  [global::ProtoBuf.ProtoContract(Name = @"ProtoIntervalMeasurements")]
  public class ProtoIntervalMeasurements : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and created inline, so it is never null. The property has no setter, so
    /// deserialization and callers add to this same list instance rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IntervalMeasurement> _interval_measurements = new global::System.Collections.Generic.List<IntervalMeasurement>();
    private uint _proto_major_version;
    private uint _proto_minor_version;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A plain uint with IsRequired, so the value is written even when it is 0. A new instance
    /// holds 0, not the value from the defaults class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    /// <summary>
    /// Each element is written as its own length-delimited sub-message under tag 3, in list order;
    /// an empty list writes nothing for this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"interval_measurements", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IntervalMeasurement> interval_measurements
    {
      get { return _interval_measurements; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::ProtoBuf.ProtoContract(Name = @"IntervalMeasurement")]
  public class IntervalMeasurement : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType> _measurements = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType>();
    /// <summary>
    /// Both timestamps are kept as strings. Nothing here checks their format or that the start
    /// comes before the end.
    /// </summary>
    private string _interval_start_timestamp;
    private string _interval_end_timestamp;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"interval_start_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string interval_start_timestamp
    {
      get { return _interval_start_timestamp; }
      set { _interval_start_timestamp = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"interval_end_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string interval_end_timestamp
    {
      get { return _interval_end_timestamp; }
      set { _interval_end_timestamp = value; }
    }
    /// <summary>
    /// Same pattern as the outer list: a getter-only, never-null list whose item order is kept on
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"measurements", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType> measurements
    {
      get { return _measurements; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
