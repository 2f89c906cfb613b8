// Gen4 protobuf messages that the tree uses but does not hold, written in the style of the generated
// files beside them; the field numbers are this source's own (writer and reader share them).
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common
{
  [global::ProtoBuf.ProtoContract(Name=@"ProtoValueType")]
  public partial class ProtoValueType : global::ProtoBuf.IExtensible
  {
    public ProtoValueType() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoGPSPosition")]
  public partial class ProtoGPSPosition : global::ProtoBuf.IExtensible
  {
    public ProtoGPSPosition() {}

    private double? _latitude_arcdeg;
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
}
