/*
 * Bundles two IPMCalibValues sets, values and offsets, as embedded messages under tags 3 and 4.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.imagesetarchive {
  [global::ProtoBuf.ProtoContract(Name=@"IPMCalibMessage")]
  public class IPMCalibMessage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tags 1 and 2 are not declared here, so data a sender writes under them lands in the
    /// extension object, not in a property.
    /// </summary>
    private IPMCalibValues _values;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public IPMCalibValues values
    {
      get { return _values; }
      set { _values = value; }
    }
    /// <summary>
    /// Same type as values but decoded independently; either one may be null when its tag is
    /// absent.
    /// </summary>
    private IPMCalibValues _offsets;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"offsets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public IPMCalibValues offsets
    {
      get { return _offsets; }
      set { _offsets = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
