/*
 * Describes the material a calibration applies to: an unsigned type code, a string identifier and
 * an unsigned crop number, each optional and independent of the others.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"Material")]
  public class Material : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A set value of 0 is still written as a one-byte varint; only null leaves the field out.
    /// </summary>
    private uint? _dt_material_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_material_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? dt_material_type
    {
      get { return _dt_material_type; }
      set { _dt_material_type = value; }
    }
    private string _manure_type_erid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"manure_type_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string manure_type_erid
    {
      get { return _manure_type_erid; }
      set { _manure_type_erid = value; }
    }
    /// <summary>
    /// Tag 3; changing any tag number here would make existing encoded materials decode into the
    /// wrong property or into the extension object.
    /// </summary>
    private uint? _harvester_crop_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"harvester_crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? harvester_crop_id
    {
      get { return _harvester_crop_id; }
      set { _harvester_crop_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
