/*
 * Groups a list of ConstituentValue entries with one optional averaged Spectrum, both carried as
 * embedded messages.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"ConstituentValues")]
  public class ConstituentValues : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created once and exposed without a setter; decoding adds entries in wire order, and each
    /// occurrence of tag 1 adds one element rather than replacing earlier ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConstituentValue> _constituent_values = new global::System.Collections.Generic.List<ConstituentValue>();
    [global::ProtoBuf.ProtoMember(1, Name=@"constituent_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConstituentValue> constituent_values
    {
      get { return _constituent_values; }
    }

    /// <summary>
    /// Unlike the list, this reference starts null and stays null when tag 2 is absent, so callers
    /// must check it before reading data points.
    /// </summary>
    private Spectrum _average_spectrum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"average_spectrum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Spectrum average_spectrum
    {
      get { return _average_spectrum; }
      set { _average_spectrum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
