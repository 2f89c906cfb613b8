/*
 * Defines the protobuf-net message for a frame. It holds a required numeric frame id, type and
 * equipment enums, identity strings, dimensions and offsets, and child lists of working functions,
 * connections and property data. Equipment, the offset and the working functions are embedded
 * messages, while gps_id is only a number that this type does not resolve. Tag numbers are sparse,
 * and any tag not declared here is kept in the extension object so it survives a read-then-write
 * cycle.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session 
{
  
  [global::ProtoBuf.ProtoContract(Name=@"ProtoFrame")]
  public partial class ProtoFrame : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required and non-nullable, so it is always written, 0 included.
    /// </summary>
    private uint _frame_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint frame_id
    {
      get { return _frame_id; }
      set { _frame_id = value; }
    }

    /// <summary>
    /// The initializer makes a fresh frame report FT_UNDEFINED, not null. A message read without
    /// tag 2 keeps that value.
    /// </summary>
    private EFrameType? _frame_type = EFrameType.FT_UNDEFINED;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"frame_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EFrameType? frame_type
    {
      get { return _frame_type; }
      set { _frame_type = value; }
    }

    /// <summary>
    /// Behaves like frame_type: a frame starts as ET_UNDEFINED_EQUIPMENT unless tag 3 is read or a
    /// value is assigned.
    /// </summary>
    private EEquipmentType? _equipment_type = EEquipmentType.ET_UNDEFINED_EQUIPMENT;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equipment_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EEquipmentType? equipment_type
    {
      get { return _equipment_type; }
      set { _equipment_type = value; }
    }

    private string _serial_number;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string serial_number
    {
      get { return _serial_number; }
      set { _serial_number = value; }
    }

    private string _model;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string model
    {
      get { return _model; }
      set { _model = value; }
    }

    /// <summary>
    /// Width properties here are in metres, while turn_radius_mm and wheel_base_amount_mm are in
    /// millimetres. Combining them needs a factor of 1000; for example, 3.5 m is 3500 mm.
    /// implement_width_m and physical_width_m are separate fields under tags 6 and 33.
    /// </summary>
    private double? _implement_width_m;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"implement_width_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? implement_width_m
    {
      get { return _implement_width_m; }
      set { _implement_width_m = value; }
    }

    /// <summary>
    /// Each entry embeds a whole working function with its own nested lists. They are written as
    /// repeated tag-7 entries, and reading appends to the read-only list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoWorkingFunction> _working_functions = new global::System.Collections.Generic.List<ProtoWorkingFunction>();
    [global::ProtoBuf.ProtoMember(7, Name=@"working_functions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoWorkingFunction> working_functions
    {
      get { return _working_functions; }
    }

    /// <summary>
    /// Repeated under tag 11, with the same in-place append behaviour as working_functions.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoConnection> _connections = new global::System.Collections.Generic.List<ProtoConnection>();
    [global::ProtoBuf.ProtoMember(11, Name=@"connections", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoConnection> connections
    {
      get { return _connections; }
    }

    /// <summary>
    /// A bare number. Null means no GPS is given, and 0 is a real value that is written.
    /// </summary>
    private uint? _gps_id;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"gps_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? gps_id
    {
      get { return _gps_id; }
      set { _gps_id = value; }
    }

    /// <summary>
    /// In millimetres, unlike the metre-based widths and lengths. See the factor noted on
    /// implement_width_m.
    /// </summary>
    private double? _turn_radius_mm;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"turn_radius_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? turn_radius_mm
    {
      get { return _turn_radius_mm; }
      set { _turn_radius_mm = value; }
    }

    private double? _physical_width_m;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"physical_width_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? physical_width_m
    {
      get { return _physical_width_m; }
      set { _physical_width_m = value; }
    }

    private double? _physical_length_m;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"physical_length_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? physical_length_m
    {
      get { return _physical_length_m; }
      set { _physical_length_m = value; }
    }

    private double? _wheel_base_amount_mm;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"wheel_base_amount_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? wheel_base_amount_mm
    {
      get { return _wheel_base_amount_mm; }
      set { _wheel_base_amount_mm = value; }
    }

    /// <summary>
    /// An embedded message that stays null until it is assigned or until tag 41 is read.
    /// </summary>
    private Equipment _equipment;
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Equipment equipment
    {
      get { return _equipment; }
      set { _equipment = value; }
    }

    private readonly global::System.Collections.Generic.List<ProtoPropertyData> _property_data = new global::System.Collections.Generic.List<ProtoPropertyData>();
    [global::ProtoBuf.ProtoMember(42, Name=@"property_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoPropertyData> property_data
    {
      get { return _property_data; }
    }

    /// <summary>
    /// A null offset leaves tag 43 off the wire. This is not the same as an offset object whose
    /// values are zero.
    /// </summary>
    private ProtoOffset _physical_center_offset_m;
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"physical_center_offset_m", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoOffset physical_center_offset_m
    {
      get { return _physical_center_offset_m; }
      set { _physical_center_offset_m = value; }
    }

    private double? _rotation_point_to_ground_m;
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"rotation_point_to_ground_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? rotation_point_to_ground_m
    {
      get { return _rotation_point_to_ground_m; }
      set { _rotation_point_to_ground_m = value; }
    }

    /// <summary>
    /// Preserves undeclared tags, such as 8 to 10 or 12 to 25, across reading and writing.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
