/*
 * Defines protobuf-net contracts for a signed license envelope and for a report of activation
 * state. File wraps a License payload together with a signature byte array and a list of
 * certificate strings. License holds identifying strings, a confirmation key, a list of
 * confirmation_cert_skis byte arrays and a list of Sublicense entries, each listing machine pins
 * and numeric feature codes. ProtoSmartActivationInfo is a separate tree: a list of per-sublicense
 * elements, each carrying dates and a list of pairs of feature code and boolean state. No signing
 * or verification happens in these types; they hold bytes and strings as given.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.smartactivation
{
  [global::ProtoBuf.ProtoContract(Name = @"SmartActivationSchemaVersionDefaults")]
  public class SmartActivationSchemaVersionDefaults : global::ProtoBuf.IExtensible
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
    /// A new instance reports major 1 and minor 4. File and ProtoSmartActivationInfo declare their
    /// own version fields with no initializer, and nothing here applies these values to them.
    /// </summary>
    private uint? _proto_major_version = 1U;
    private uint? _proto_minor_version = 4U;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  [global::ProtoBuf.ProtoContract(Name = @"License")]
  public class License : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both lists are readonly and never null; an empty list adds nothing to the encoded License.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sublicense> _sublicenses = new global::System.Collections.Generic.List<Sublicense>();
    /// <summary>
    /// Each byte array element is written as its own length-delimited entry under tag 7, in list
    /// order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _confirmation_cert_skis = new global::System.Collections.Generic.List<byte[]>();
    /// <summary>
    /// Algorithm, timestamp and the other identifying strings are free text; these types neither
    /// parse nor validate them.
    /// </summary>
    private string _algorithm;
    private string _timestamp;
    private string _lsf_id;
    private string _device_serial_number;
    /// <summary>
    /// The array is held by reference, so changing its contents after assignment changes what a
    /// later serialization writes.
    /// </summary>
    private byte[] _confirmation_public_key;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"algorithm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string algorithm
    {
      get { return _algorithm; }
      set { _algorithm = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"lsf_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string lsf_id
    {
      get { return _lsf_id; }
      set { _lsf_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"device_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string device_serial_number
    {
      get { return _device_serial_number; }
      set { _device_serial_number = value; }
    }
    /// <summary>
    /// A getter-only property: callers fill sublicenses by adding to the returned list, and the
    /// list reference cannot be swapped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name = @"sublicenses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sublicense> sublicenses
    {
      get { return _sublicenses; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"confirmation_public_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] confirmation_public_key
    {
      get { return _confirmation_public_key; }
      set { _confirmation_public_key = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name = @"confirmation_cert_skis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> confirmation_cert_skis
    {
      get { return _confirmation_cert_skis; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::ProtoBuf.ProtoContract(Name = @"Sublicense")]
  public class Sublicense : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Machine pins are strings and features are uint codes. Both are plain lists, so duplicates
    /// are kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _machine_pins = new global::System.Collections.Generic.List<string>();
    private readonly global::System.Collections.Generic.List<uint> _features = new global::System.Collections.Generic.List<uint>();
    private string _sublicense_id;
    private string _sublicense_name;
    private string _start_date;
    private string _end_date;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sublicense_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sublicense_id
    {
      get { return _sublicense_id; }
      set { _sublicense_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sublicense_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sublicense_name
    {
      get { return _sublicense_name; }
      set { _sublicense_name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name = @"machine_pins", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> machine_pins
    {
      get { return _machine_pins; }
    }

    /// <summary>
    /// TwosComplement on a uint writes each feature code as a plain varint. No IsPacked option is
    /// set, so each element carries its own tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"features", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> features
    {
      get { return _features; }
    }

    /// <summary>
    /// Start and end dates are stored as given; nothing here compares them or checks that the start
    /// comes before the end.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"start_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string start_date
    {
      get { return _start_date; }
      set { _start_date = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"end_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string end_date
    {
      get { return _end_date; }
      set { _end_date = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Named File, so inside this namespace the bare name refers to this contract rather than
  /// System.IO.File, and code here that needs the file-system type must qualify it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"File")]
  public class File : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<string> _certificates = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// The payload is a nested License message under tag 1 and is omitted when null. The signature
    /// and certificates sit beside it in the envelope, not inside it.
    /// </summary>
    private License _payload;
    /// <summary>
    /// Opaque signature bytes; nothing in this class computes them or checks them against the
    /// payload.
    /// </summary>
    private byte[] _signature;
    private uint? _proto_major_version;
    private uint? _proto_minor_version;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public License payload
    {
      get { return _payload; }
      set { _payload = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] signature
    {
      get { return _signature; }
      set { _signature = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name = @"certificates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> certificates
    {
      get { return _certificates; }
    }

    /// <summary>
    /// The version fields here use tags 4 and 5, after the content fields, and start as null, so a
    /// File whose versions are never set carries no version on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::ProtoBuf.ProtoContract(Name = @"ProtoSmartActivationInfo")]
  public class ProtoSmartActivationInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The property is named sublicenses but holds ProtoSmartActivationInfoElement items, not
    /// Sublicense. The two types share id, name and date fields, but differ in how they hold
    /// features, and only this element has installed_date.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoSmartActivationInfoElement> _sublicenses = new global::System.Collections.Generic.List<ProtoSmartActivationInfoElement>();
    private uint? _proto_major_version;
    private uint? _proto_minor_version;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name = @"sublicenses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoSmartActivationInfoElement> sublicenses
    {
      get { return _sublicenses; }
    }

    /// <summary>
    /// This message carries its own versions at tags 2 and 3, and both are null on a new instance.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::ProtoBuf.ProtoContract(Name = @"ProtoSmartActivationInfoElement")]
  public class ProtoSmartActivationInfoElement : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each entry pairs a feature code with its boolean state, in place of the bare uint codes used
    /// in Sublicense.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoSmartActivationFeatureState> _features = new global::System.Collections.Generic.List<ProtoSmartActivationFeatureState>();
    private string _sublicense_id;
    private string _sublicense_name;
    private string _start_date;
    private string _end_date;
    /// <summary>
    /// Like the other dates here, installed_date is unparsed text.
    /// </summary>
    private string _installed_date;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sublicense_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sublicense_id
    {
      get { return _sublicense_id; }
      set { _sublicense_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sublicense_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sublicense_name
    {
      get { return _sublicense_name; }
      set { _sublicense_name = value; }
    }
    /// <summary>
    /// Tag 3 here is features, whereas in Sublicense tag 3 is machine_pins. Tags are scoped to each
    /// message, so the two layouts cannot be read as each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"features", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoSmartActivationFeatureState> features
    {
      get { return _features; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"start_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string start_date
    {
      get { return _start_date; }
      set { _start_date = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"end_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string end_date
    {
      get { return _end_date; }
      set { _end_date = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"installed_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string installed_date
    {
      get { return _installed_date; }
      set { _installed_date = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::ProtoBuf.ProtoContract(Name = @"ProtoSmartActivationFeatureState")]
  public class ProtoSmartActivationFeatureState : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields are nullable, so a state can be sent with a code but no state, or the reverse.
    /// Null means the tag is absent, not false or 0.
    /// </summary>
    private uint? _feature;
    private bool? _feature_state;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"feature", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? feature
    {
      get { return _feature; }
      set { _feature = value; }
    }
    /// <summary>
    /// A bool with the Default format is written as a varint of 0 or 1. A false that has been set
    /// is still written, because the nullable holds a value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"feature_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? feature_state
    {
      get { return _feature_state; }
      set { _feature_state = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
