/*
 * One spectrum sample: an unsigned wavelength_nm integer and a reflection_percent float, each
 * optional.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"SpectrumDataPoint")]
  public class SpectrumDataPoint : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A wavelength_nm of 1000 is the two-byte varint 0xE8 0x07; values under 128 need one byte.
    /// </summary>
    private uint? _wavelength_nm;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wavelength_nm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? wavelength_nm
    {
      get { return _wavelength_nm; }
      set { _wavelength_nm = value; }
    }
    /// <summary>
    /// Stored as four fixed bytes; no range is enforced, so any float, including NaN, passes
    /// through unchanged.
    /// </summary>
    private float? _reflection_percent;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reflection_percent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float? reflection_percent
    {
      get { return _reflection_percent; }
      set { _reflection_percent = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
