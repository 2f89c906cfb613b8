/*
 * Stores a flat set of 31 optional double parameters for a left side, a right side and a shared
 * group, one property per tag from 1 to 31. The left_ properties take tags 1 to 12, the right_
 * properties repeat the same suffixes in the same order at tags 13 to 24, and rx through tz plus
 * fl_scale follow at 25 to 31. IPMCalibMessage embeds two instances, values and offsets, so both
 * use this one layout. Decoding fills only the tags present and leaves the rest null.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.imagesetarchive {
  [global::ProtoBuf.ProtoContract(Name=@"IPMCalibValues")]
  public class IPMCalibValues : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// left_fx at tag 1 and right_fx at tag 13 sit twelve tags apart, as does every left_/right_
    /// pair; code that maps one side to the other by offset relies on that spacing.
    /// </summary>
    private double? _left_fx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_fx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_fx
    {
      get { return _left_fx; }
      set { _left_fx = value; }
    }
    /// <summary>
    /// A set value of 0.0 differs from null: the former is written to the message, the latter is
    /// omitted, and a reader can tell them apart after decoding.
    /// </summary>
    private double? _left_fy;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_fy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_fy
    {
      get { return _left_fy; }
      set { _left_fy = value; }
    }
    private double? _left_cx;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_cx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_cx
    {
      get { return _left_cx; }
      set { _left_cx = value; }
    }
    private double? _left_cy;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_cy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_cy
    {
      get { return _left_cy; }
      set { _left_cy = value; }
    }
    /// <summary>
    /// The left block runs k0, k1, p2, p3, k4, k5, k6, k7 across tags 5 to 12; the property name,
    /// not a k index, decides which tag each value uses.
    /// </summary>
    private double? _left_k0;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_k0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_k0
    {
      get { return _left_k0; }
      set { _left_k0 = value; }
    }
    private double? _left_k1;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"left_k1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_k1
    {
      get { return _left_k1; }
      set { _left_k1 = value; }
    }
    private double? _left_p2;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"left_p2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_p2
    {
      get { return _left_p2; }
      set { _left_p2 = value; }
    }
    private double? _left_p3;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"left_p3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_p3
    {
      get { return _left_p3; }
      set { _left_p3 = value; }
    }
    private double? _left_k4;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"left_k4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_k4
    {
      get { return _left_k4; }
      set { _left_k4 = value; }
    }
    private double? _left_k5;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"left_k5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_k5
    {
      get { return _left_k5; }
      set { _left_k5 = value; }
    }
    private double? _left_k6;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"left_k6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_k6
    {
      get { return _left_k6; }
      set { _left_k6 = value; }
    }
    private double? _left_k7;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"left_k7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_k7
    {
      get { return _left_k7; }
      set { _left_k7 = value; }
    }
    /// <summary>
    /// The right_ block copies the left layout one for one, including the p2 and p3 names in its
    /// seventh and eighth places, tags 19 and 20.
    /// </summary>
    private double? _right_fx;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"right_fx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_fx
    {
      get { return _right_fx; }
      set { _right_fx = value; }
    }
    private double? _right_fy;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"right_fy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_fy
    {
      get { return _right_fy; }
      set { _right_fy = value; }
    }
    private double? _right_cx;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"right_cx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_cx
    {
      get { return _right_cx; }
      set { _right_cx = value; }
    }
    /// <summary>
    /// From tag 16 the field keys get longer: a key is the tag shifted left three bits plus a wire
    /// type below 8, so tag 15 gives at most 127 and fits in one byte, while tag 16 gives at least
    /// 128 and needs two.
    /// </summary>
    private double? _right_cy;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"right_cy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_cy
    {
      get { return _right_cy; }
      set { _right_cy = value; }
    }
    /// <summary>
    /// right_k0 to right_k7 with right_p2 and right_p3 match the left set by suffix; a value set on
    /// only one side encodes only that side's tag.
    /// </summary>
    private double? _right_k0;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"right_k0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_k0
    {
      get { return _right_k0; }
      set { _right_k0 = value; }
    }
    private double? _right_k1;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"right_k1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_k1
    {
      get { return _right_k1; }
      set { _right_k1 = value; }
    }
    private double? _right_p2;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"right_p2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_p2
    {
      get { return _right_p2; }
      set { _right_p2 = value; }
    }
    private double? _right_p3;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"right_p3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_p3
    {
      get { return _right_p3; }
      set { _right_p3 = value; }
    }
    private double? _right_k4;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"right_k4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_k4
    {
      get { return _right_k4; }
      set { _right_k4 = value; }
    }
    private double? _right_k5;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"right_k5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_k5
    {
      get { return _right_k5; }
      set { _right_k5 = value; }
    }
    private double? _right_k6;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"right_k6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_k6
    {
      get { return _right_k6; }
      set { _right_k6 = value; }
    }
    private double? _right_k7;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"right_k7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_k7
    {
      get { return _right_k7; }
      set { _right_k7 = value; }
    }
    /// <summary>
    /// rx, ry and rz at tags 25 to 27 carry neither side prefix; each is a single value for the
    /// whole message.
    /// </summary>
    private double? _rx;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"rx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? rx
    {
      get { return _rx; }
      set { _rx = value; }
    }
    private double? _ry;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"ry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? ry
    {
      get { return _ry; }
      set { _ry = value; }
    }
    private double? _rz;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"rz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? rz
    {
      get { return _rz; }
      set { _rz = value; }
    }
    /// <summary>
    /// tx, ty and tz at tags 28 to 30 parallel rx, ry and rz, each three tags after its
    /// counterpart.
    /// </summary>
    private double? _tx;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"tx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? tx
    {
      get { return _tx; }
      set { _tx = value; }
    }
    private double? _ty;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"ty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? ty
    {
      get { return _ty; }
      set { _ty = value; }
    }
    private double? _tz;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"tz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? tz
    {
      get { return _tz; }
      set { _tz = value; }
    }
    /// <summary>
    /// fl_scale takes the last tag, 31; a new parameter needs a number no earlier field has used,
    /// since reusing a tag makes old data decode into the new property.
    /// </summary>
    private double? _fl_scale;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"fl_scale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? fl_scale
    {
      get { return _fl_scale; }
      set { _fl_scale = value; }
    }
    /// <summary>
    /// Tags outside 1 to 31 found while decoding are kept here and written out again, so values
    /// from senders that encode more fields than this class declares are preserved.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
