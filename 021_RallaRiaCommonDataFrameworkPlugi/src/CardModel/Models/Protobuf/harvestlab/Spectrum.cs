/*
 * Represents a spectrum as an ordered, repeated list of SpectrumDataPoint messages under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"Spectrum")]
  public class Spectrum : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Points keep the order in which they were written; the type neither sorts them by
    /// wavelength_nm nor rejects duplicates, and an empty list encodes to an empty message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SpectrumDataPoint> _data_points = new global::System.Collections.Generic.List<SpectrumDataPoint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data_points", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SpectrumDataPoint> data_points
    {
      get { return _data_points; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
