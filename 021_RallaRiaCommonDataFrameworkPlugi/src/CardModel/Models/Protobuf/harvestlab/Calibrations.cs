/*
 * Wraps a repeated Calibration field under tag 1, so a whole set of calibrations can be encoded as
 * a single message.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"Calibrations")]
  public class Calibrations : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and created with the object, so the property is never null;
    /// protobuf-net appends each decoded entry to it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Calibration> _calibrations = new global::System.Collections.Generic.List<Calibration>();
    [global::ProtoBuf.ProtoMember(1, Name=@"calibrations", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Calibration> calibrations
    {
      get { return _calibrations; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
