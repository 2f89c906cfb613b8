/*
 * Defines two protobuf-net contract types: a small message holding one optional int, and a message
 * that nests it while covering enum, int, string and message fields in required, optional and
 * defaulted forms. Each property wraps a private backing field, and its ProtoMember tag fixes the
 * field number used on the wire. TwosComplement makes ints and enums plain varints. Both types
 * implement IExtensible, keeping fields that have no matching tag in a lazily created extension
 * object.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReferencedMessage")]
  public class ReferencedMessage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Nullable, so a message with number unset can be told apart from one holding 0.
    /// </summary>
    private int? _number;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? number
    {
      get { return _number; }
      set { _number = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject takes the field by ref, so a store it creates when
    /// createIfMissing is true is kept on this instance; with false it hands back whatever is
    /// already there.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SampleMessage")]
  public class SampleMessage : global::ProtoBuf.IExtensible
  {
    private EEnumeration _enumReq;
    /// <summary>
    /// IsRequired makes protobuf-net write this tag even when the value is the enum's default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"enumReq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EEnumeration enumReq
    {
      get { return _enumReq; }
      set { _enumReq = value; }
    }
    private EEnumeration? _enumOpt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enumOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EEnumeration? enumOpt
    {
      get { return _enumOpt; }
      set { _enumOpt = value; }
    }
    /// <summary>
    /// The initializer is what enumOptDef holds when the input has no tag 3, and it matches the
    /// DefaultValue attribute; change both together, or the value seen after reading and the
    /// default protobuf-net compares against will drift apart.
    /// </summary>
    private EEnumeration? _enumOptDef = EEnumeration.SECOND_VALUE;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enumOptDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(EEnumeration.SECOND_VALUE)]
    public EEnumeration? enumOptDef
    {
      get { return _enumOptDef; }
      set { _enumOptDef = value; }
    }
    /// <summary>
    /// Required with an initializer but no DefaultValue: a new instance starts at SECOND_VALUE, and
    /// IsRequired makes the value go out on every write.
    /// </summary>
    private EEnumeration _enumReqDef = EEnumeration.SECOND_VALUE;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"enumReqDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EEnumeration enumReqDef
    {
      get { return _enumReqDef; }
      set { _enumReqDef = value; }
    }
    private int _intReq;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"intReq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int intReq
    {
      get { return _intReq; }
      set { _intReq = value; }
    }
    private int? _intOpt;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"intOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? intOpt
    {
      get { return _intOpt; }
      set { _intOpt = value; }
    }
    /// <summary>
    /// Same pattern as enumOptDef: an unset tag 7 leaves 10 here, matching DefaultValue(10).
    /// </summary>
    private int? _intOptDef = 10;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"intOptDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(10)]
    public int? intOptDef
    {
      get { return _intOptDef; }
      set { _intOptDef = value; }
    }
    private int _intReqDef = 10;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"intReqDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int intReqDef
    {
      get { return _intReqDef; }
      set { _intReqDef = value; }
    }
    /// <summary>
    /// Unlike strReqDef, this starts null, so callers set it before writing a message that is meant
    /// to carry tag 9.
    /// </summary>
    private string _strReq;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"strReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string strReq
    {
      get { return _strReq; }
      set { _strReq = value; }
    }
    private string _strOpt;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"strOpt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string strOpt
    {
      get { return _strOpt; }
      set { _strOpt = value; }
    }
    private string _strOptDef = "test";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"strOptDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("test")]
    public string strOptDef
    {
      get { return _strOptDef; }
      set { _strOptDef = value; }
    }
    private string _strReqDef = "test";
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"strReqDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string strReqDef
    {
      get { return _strReqDef; }
      set { _strReqDef = value; }
    }
    /// <summary>
    /// A nested ReferencedMessage is carried under tag 13; it stays null until assigned.
    /// </summary>
    private ReferencedMessage _msgReq;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"msgReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ReferencedMessage msgReq
    {
      get { return _msgReq; }
      set { _msgReq = value; }
    }
    private ReferencedMessage _msgOpt;
    /// <summary>
    /// DefaultValue(null) matches the field's initial state, so an unset msgOpt and a missing tag
    /// 14 look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"msgOpt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ReferencedMessage msgOpt
    {
      get { return _msgOpt; }
      set { _msgOpt = value; }
    }
    /// <summary>
    /// Each SampleMessage keeps its own unknown-field store, separate from those of any nested
    /// ReferencedMessage.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
