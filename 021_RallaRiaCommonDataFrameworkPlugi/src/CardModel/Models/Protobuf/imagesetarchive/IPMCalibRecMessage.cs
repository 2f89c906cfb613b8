/*
 * Holds six optional double fields, fx, fy, cx, cy, tx and ty, under tags 3 to 8 of one protobuf
 * message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.imagesetarchive {
  [global::ProtoBuf.ProtoContract(Name=@"IPMCalibRecMessage")]
  public class IPMCalibRecMessage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Numbering starts at tag 3; data at tags 1 or 2 is not mapped to a property, but it is kept
    /// in the extension object and written back on serialize.
    /// </summary>
    private double? _fx;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? fx
    {
      get { return _fx; }
      set { _fx = value; }
    }
    private double? _fy;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? fy
    {
      get { return _fy; }
      set { _fy = value; }
    }
    /// <summary>
    /// Each value is stored separately, so a decoded message can have cx without cy; readers must
    /// check HasValue on each before using them together.
    /// </summary>
    private double? _cx;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? cx
    {
      get { return _cx; }
      set { _cx = value; }
    }
    private double? _cy;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? cy
    {
      get { return _cy; }
      set { _cy = value; }
    }
    /// <summary>
    /// Shares the names tx and ty with IPMCalibValues but sits at tags 7 and 8 here rather than 28
    /// and 29, so bytes of one type decoded as the other will not line these fields up.
    /// </summary>
    private double? _tx;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? tx
    {
      get { return _tx; }
      set { _tx = value; }
    }
    private double? _ty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? ty
    {
      get { return _ty; }
      set { _ty = value; }
    }
    /// <summary>
    /// Any tag outside 3 to 8 found while decoding is retained here and emitted again on write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
