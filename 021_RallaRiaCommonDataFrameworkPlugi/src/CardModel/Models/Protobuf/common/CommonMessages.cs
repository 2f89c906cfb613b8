// Gen4 protobuf messages that the tree uses but does not hold, written in the style of the generated
// files beside them; the field numbers are this source's own (writer and reader share them).
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common
{
  [global::ProtoBuf.ProtoContract(Name=@"ProtoValueType")]
  public partial class ProtoValueType : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This message declares no fields. Whatever it carries is kept in the extension object and
    /// written back unchanged.
    /// </summary>
    public ProtoValueType() {}

    /// <summary>
    /// This holds fields not declared in the class, so they survive a read and a later write. Each
    /// message keeps its own.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoGPSPosition")]
  public partial class ProtoGPSPosition : global::ProtoBuf.IExtensible
  {
    public ProtoGPSPosition() {}

    /// <summary>
    /// A null nullable scalar is left off the wire, so an absent coordinate reads back as null, not
    /// 0.
    /// </summary>
    private double? _latitude_arcdeg;
    /// <summary>
    /// Field numbers are the wire contract that writer and reader share. Renumbering one makes
    /// existing data land in the wrong member or be dropped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"latitude_arcdeg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? latitude_arcdeg
    {
      get { return _latitude_arcdeg; }
      set { _latitude_arcdeg = value; }
    }

    private double? _longitude_arcdeg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"longitude_arcdeg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? longitude_arcdeg
    {
      get { return _longitude_arcdeg; }
      set { _longitude_arcdeg = value; }
    }

    private double? _altitude_m;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"altitude_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? altitude_m
    {
      get { return _altitude_m; }
      set { _altitude_m = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoGenericEvent")]
  public partial class ProtoGenericEvent : global::ProtoBuf.IExtensible
  {
    public ProtoGenericEvent() {}

    /// <summary>
    /// Nullable, so an unset event type stays distinct from every enum value.
    /// </summary>
    private EEventType? _event_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EEventType? event_type
    {
      get { return _event_type; }
      set { _event_type = value; }
    }

    /// <summary>
    /// An event type may come as the enum at 1, as this string at 2, or as both. Nothing here
    /// reconciles the two.
    /// </summary>
    private string _event_type_guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"event_type_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string event_type_guid
    {
      get { return _event_type_guid; }
      set { _event_type_guid = value; }
    }

    /// <summary>
    /// These are two independent timestamps, and either may be absent. This class does not fix
    /// their units.
    /// </summary>
    private ulong? _timestamp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong? timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }

    private ulong? _GPS_timestamp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"GPS_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong? GPS_timestamp
    {
      get { return _GPS_timestamp; }
      set { _GPS_timestamp = value; }
    }

    /// <summary>
    /// A nested message that is null when the event has no position. Its own fields may each be
    /// null as well.
    /// </summary>
    private ProtoGPSPosition _location;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoGPSPosition location
    {
      get { return _location; }
      set { _location = value; }
    }

    /// <summary>
    /// Repeated field: the list is created with the message and has no setter, so it is never null
    /// and reading appends to it. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoEventIdentifier> _identifiers = new global::System.Collections.Generic.List<ProtoEventIdentifier>();
    [global::ProtoBuf.ProtoMember(6, Name=@"identifiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoEventIdentifier> identifiers
    {
      get { return _identifiers; }
    }

    /// <summary>
    /// Opaque bytes, and null means the field is absent.
    /// </summary>
    private byte[] _blob_data;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"blob_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] blob_data
    {
      get { return _blob_data; }
      set { _blob_data = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoEventIdentifier")]
  public partial class ProtoEventIdentifier : global::ProtoBuf.IExtensible
  {
    public ProtoEventIdentifier() {}

    /// <summary>
    /// Each identifier pairs a type with a string value, and either may be missing.
    /// </summary>
    private EEventIdentifierType? _identifier_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"identifier_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EEventIdentifierType? identifier_type
    {
      get { return _identifier_type; }
      set { _identifier_type = value; }
    }

    private string _identifier_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"identifier_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string identifier_value
    {
      get { return _identifier_value; }
      set { _identifier_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
