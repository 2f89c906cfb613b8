/*
 * Holds one record of mower, gateway and related readings or settings as a protobuf-net contract,
 * where each property wraps its own nested type and owns a fixed wire tag. Data enters and leaves
 * only through protobuf-net. The serializer reads the ProtoMember attributes to map tags to
 * properties, writes each member that holds a value and skips those that are null. On reading, it
 * fills only the properties whose tags appear in the input. Every accessor is a plain pass-through
 * to its backing field, so no member depends on another and no call order is needed. Fields whose
 * tags the class does not declare are kept in the extension store, so a read-then-write cycle
 * carries them through.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  using ProtoBuf;

  /// <summary>
  /// protobuf-net uses this Name only as the message name when it writes a .proto schema for the
  /// type. Encoded bytes carry tag numbers alone, so renaming the class or changing this string
  /// leaves existing payloads readable, while changing any ProtoMember tag below does not.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ParameterRWPItem")]
  public class ParameterRWPItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1 is the lowest declared tag, and protobuf-net writes set members in ascending tag
    /// order, so this member leads the output when present. Its field key is tag × 8 plus the wire
    /// type, at most 1 × 8 + 7 = 15, which fits in a single varint byte.
    /// </summary>
    private MowerSerialNumber _mower_serial_number;
    /// <summary>
    /// IsRequired = false means a payload without tag 1 still decodes without error.
    /// mower_serial_number then keeps its default, so code reading it has to handle the unset case
    /// rather than assume every record carries this value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mower_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerSerialNumber mower_serial_number
    {
      get { return _mower_serial_number; }
      // The setter stores the value as given, with no check, copy or merge, so an assignment
      // replaces the whole nested value. Decoding into an existing instance, by contrast, merges
      // incoming data into what is already there under protobuf rules.
      set { _mower_serial_number = value; }
    }
    /// <summary>
    /// Tags 2 through 5 run without a gap, and the next declared tag is 10. Input carrying any of
    /// tags 6 to 9 binds to no property here and is held in the extension store instead, so it is
    /// not lost on a read-then-write cycle.
    /// </summary>
    private VcuBbSwVersion _vcu_bb_sw_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"vcu_bb_sw_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public VcuBbSwVersion vcu_bb_sw_version
    {
      get { return _vcu_bb_sw_version; }
      set { _vcu_bb_sw_version = value; }
    }
    private VcuAppSWVersion _vcu_app_sw_version;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"vcu_app_sw_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public VcuAppSWVersion vcu_app_sw_version
    {
      get { return _vcu_app_sw_version; }
      set { _vcu_app_sw_version = value; }
    }
    /// <summary>
    /// The Name strings in these attributes copy the property names exactly, including
    /// t_3afsbbb_version here. They matter for schema output and for anything that matches fields
    /// by name, while the wire keys on tag 4 alone.
    /// </summary>
    private T_3AFSBBBVersion _t_3afsbbb_version;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"t_3afsbbb_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public T_3AFSBBBVersion t_3afsbbb_version
    {
      get { return _t_3afsbbb_version; }
      set { _t_3afsbbb_version = value; }
    }
    private T_3AFSBAppVersion _t_3afsb_app_version;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"t_3afsb_app_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public T_3AFSBAppVersion t_3afsb_app_version
    {
      get { return _t_3afsb_app_version; }
      set { _t_3afsb_app_version = value; }
    }
    /// <summary>
    /// Tag 10 is the last declared tag whose key fits in one byte: 10 × 8 + 7 = 87. Tags 11 to 16
    /// have no member. The next tag, 17, gives 17 × 8 = 136 before the wire type is added, which is
    /// past 127 and so takes two varint bytes.
    /// </summary>
    private HardwareID _hardware_id;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"hardware_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public HardwareID hardware_id
    {
      get { return _hardware_id; }
      set { _hardware_id = value; }
    }
    private HandleSensor _handle_sensor;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"handle_sensor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public HandleSensor handle_sensor
    {
      get { return _handle_sensor; }
      set { _handle_sensor = value; }
    }
    /// <summary>
    /// lift_left and lift_right are independent members at tags 18 and 19. Decoding may fill either
    /// one without the other, and nothing here compares or pairs them.
    /// </summary>
    private LiftLeft _lift_left;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"lift_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public LiftLeft lift_left
    {
      get { return _lift_left; }
      set { _lift_left = value; }
    }
    private LiftRight _lift_right;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"lift_right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public LiftRight lift_right
    {
      get { return _lift_right; }
      set { _lift_right = value; }
    }
    /// <summary>
    /// pitch and roll, like the lift pair above, are separate optional members, so a record
    /// carrying only one of them is a valid decoded state.
    /// </summary>
    private Pitch _pitch;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"pitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Pitch pitch
    {
      get { return _pitch; }
      set { _pitch = value; }
    }
    private Roll _roll;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"roll", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Roll roll
    {
      get { return _roll; }
      set { _roll = value; }
    }
    private Language _language;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Language language
    {
      get { return _language; }
      set { _language = value; }
    }
    /// <summary>
    /// pin_code passes through the accessors unchanged and is serialized at tag 23 like any other
    /// set member. The class gives it no masking or other special treatment.
    /// </summary>
    private PinCode _pin_code;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"pin_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PinCode pin_code
    {
      get { return _pin_code; }
      set { _pin_code = value; }
    }
    private DemoBeep _demo_beep;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"demo_beep", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DemoBeep demo_beep
    {
      get { return _demo_beep; }
      set { _demo_beep = value; }
    }
    private SpiralEnabled _spiral_enabled;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"spiral_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SpiralEnabled spiral_enabled
    {
      get { return _spiral_enabled; }
      set { _spiral_enabled = value; }
    }
    /// <summary>
    /// boundary_follow_distance_min and boundary_follow_distance_max at tags 26 and 27 are never
    /// compared here. A record may hold either, both, or a minimum greater than the maximum,
    /// because this class enforces no ordering between them.
    /// </summary>
    private BoundaryFollowDistanceMin _boundary_follow_distance_min;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"boundary_follow_distance_min", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BoundaryFollowDistanceMin boundary_follow_distance_min
    {
      get { return _boundary_follow_distance_min; }
      set { _boundary_follow_distance_min = value; }
    }
    private BoundaryFollowDistanceMax _boundary_follow_distance_max;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"boundary_follow_distance_max", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BoundaryFollowDistanceMax boundary_follow_distance_max
    {
      get { return _boundary_follow_distance_max; }
      set { _boundary_follow_distance_max = value; }
    }
    /// <summary>
    /// homing_direction and homing_maneuver are distinct members with distinct types, and setting
    /// one leaves the other untouched.
    /// </summary>
    private HomingDirection _homing_direction;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"homing_direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public HomingDirection homing_direction
    {
      get { return _homing_direction; }
      set { _homing_direction = value; }
    }
    private HomingManeuver _homing_maneuver;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"homing_maneuver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public HomingManeuver homing_maneuver
    {
      get { return _homing_maneuver; }
      set { _homing_maneuver = value; }
    }
    /// <summary>
    /// The pair at tags 30 and 31 has the same shape as the boundary pair: two optional members
    /// with no cross-check between minimum and maximum.
    /// </summary>
    private CupBoundaryFollowDistanceMin _cup_boundary_follow_distance_min;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"cup_boundary_follow_distance_min", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CupBoundaryFollowDistanceMin cup_boundary_follow_distance_min
    {
      get { return _cup_boundary_follow_distance_min; }
      set { _cup_boundary_follow_distance_min = value; }
    }
    private CupBoundaryFollowDistanceMax _cup_boundary_follow_distance_max;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"cup_boundary_follow_distance_max", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CupBoundaryFollowDistanceMax cup_boundary_follow_distance_max
    {
      get { return _cup_boundary_follow_distance_max; }
      set { _cup_boundary_follow_distance_max = value; }
    }
    /// <summary>
    /// date and time travel as separate members at tags 32 and 33. Decoding can fill one and leave
    /// the other at its default, so code that joins them into a single moment must cope with a
    /// record that has only one.
    /// </summary>
    private Date _date;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Date date
    {
      get { return _date; }
      set { _date = value; }
    }
    private Time _time;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Time time
    {
      get { return _time; }
      set { _time = value; }
    }
    private CupDirection _cup_direction;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"cup_direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CupDirection cup_direction
    {
      get { return _cup_direction; }
      set { _cup_direction = value; }
    }
    /// <summary>
    /// yard_perimeter sits at tag 35, and the next member is at 37. A field with tag 36 in the
    /// input matches nothing here and goes to the extension store.
    /// </summary>
    private YardPerimeter _yard_perimeter;
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"yard_perimeter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public YardPerimeter yard_perimeter
    {
      get { return _yard_perimeter; }
      set { _yard_perimeter = value; }
    }
    /// <summary>
    /// corridor_dock_enabled and corridor_dock_backup are separate members. This class does not
    /// make one depend on the other, so either may be set while the other is absent.
    /// </summary>
    private CorridorDockEnabled _corridor_dock_enabled;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"corridor_dock_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CorridorDockEnabled corridor_dock_enabled
    {
      get { return _corridor_dock_enabled; }
      set { _corridor_dock_enabled = value; }
    }
    private CorridorDockBackup _corridor_dock_backup;
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"corridor_dock_backup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CorridorDockBackup corridor_dock_backup
    {
      get { return _corridor_dock_backup; }
      set { _corridor_dock_backup = value; }
    }
    private UiLockTime _ui_lock_time;
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"ui_lock_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UiLockTime ui_lock_time
    {
      get { return _ui_lock_time; }
      set { _ui_lock_time = value; }
    }
    private LedEnabled _led_enabled;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name = @"led_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public LedEnabled led_enabled
    {
      get { return _led_enabled; }
      set { _led_enabled = value; }
    }
    private BatteryPercentageVisible _battery_percentage_visible;
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name = @"battery_percentage_visible", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryPercentageVisible battery_percentage_visible
    {
      get { return _battery_percentage_visible; }
      set { _battery_percentage_visible = value; }
    }
    /// <summary>
    /// schedule_selection is a member in its own right at tag 42. No code here links it to
    /// schedule1, schedule2 or schedule3 further down, so any mapping between them is made outside
    /// this class.
    /// </summary>
    private ScheduleSelection _schedule_selection;
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name = @"schedule_selection", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ScheduleSelection schedule_selection
    {
      get { return _schedule_selection; }
      set { _schedule_selection = value; }
    }
    private MowerSpeedMax _mower_speed_max;
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name = @"mower_speed_max", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerSpeedMax mower_speed_max
    {
      get { return _mower_speed_max; }
      set { _mower_speed_max = value; }
    }
    private DisplayContrast _display_contrast;
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name = @"display_contrast", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DisplayContrast display_contrast
    {
      get { return _display_contrast; }
      set { _display_contrast = value; }
    }
    /// <summary>
    /// The property, backing field and schema name all use boundary_wire_guide_loop_id, while the
    /// type is BoundaryWireGuideLoopID. The differing capitalisation has no effect on the wire,
    /// which uses tag 45.
    /// </summary>
    private BoundaryWireGuideLoopID _boundary_wire_guide_loop_id;
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name = @"boundary_wire_guide_loop_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BoundaryWireGuideLoopID boundary_wire_guide_loop_id
    {
      get { return _boundary_wire_guide_loop_id; }
      set { _boundary_wire_guide_loop_id = value; }
    }
    private FreshFromFactory _fresh_from_factory;
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name = @"fresh_from_factory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FreshFromFactory fresh_from_factory
    {
      get { return _fresh_from_factory; }
      set { _fresh_from_factory = value; }
    }
    private BehaviorMessageEnabled _behavior_message_enabled;
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name = @"behavior_message_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BehaviorMessageEnabled behavior_message_enabled
    {
      get { return _behavior_message_enabled; }
      set { _behavior_message_enabled = value; }
    }
    private TransportCorridorDetectionEnabled _transport_corridor_detection_enabled;
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name = @"transport_corridor_detection_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TransportCorridorDetectionEnabled transport_corridor_detection_enabled
    {
      get { return _transport_corridor_detection_enabled; }
      set { _transport_corridor_detection_enabled = value; }
    }
    private EngineeringModeEnabled _engineering_mode_enabled;
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name = @"engineering_mode_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EngineeringModeEnabled engineering_mode_enabled
    {
      get { return _engineering_mode_enabled; }
      set { _engineering_mode_enabled = value; }
    }
    private BoundaryOffset _boundary_offset;
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name = @"boundary_offset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BoundaryOffset boundary_offset
    {
      get { return _boundary_offset; }
      set { _boundary_offset = value; }
    }
    /// <summary>
    /// mower_is_commanded_stop (tag 51), mower_in_stop_mode (tag 71) and stop_button_status (tag
    /// 91) are three distinct members with three types, and writing one does not update the others.
    /// </summary>
    private MowerIsCommandedStop _mower_is_commanded_stop;
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name = @"mower_is_commanded_stop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerIsCommandedStop mower_is_commanded_stop
    {
      get { return _mower_is_commanded_stop; }
      set { _mower_is_commanded_stop = value; }
    }
    /// <summary>
    /// The outer boundary group runs from tag 52 to 56: xy, yz, distance, then one distance per
    /// wheel. Each member is optional on its own, so a partial group is a normal decoded result.
    /// </summary>
    private OuterBoundaryXY _outer_boundary_xy;
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name = @"outer_boundary_xy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OuterBoundaryXY outer_boundary_xy
    {
      get { return _outer_boundary_xy; }
      set { _outer_boundary_xy = value; }
    }
    private OuterBoundaryYZ _outer_boundary_yz;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name = @"outer_boundary_yz", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OuterBoundaryYZ outer_boundary_yz
    {
      get { return _outer_boundary_yz; }
      set { _outer_boundary_yz = value; }
    }
    private OuterBoundaryDistance _outer_boundary_distance;
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name = @"outer_boundary_distance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OuterBoundaryDistance outer_boundary_distance
    {
      get { return _outer_boundary_distance; }
      set { _outer_boundary_distance = value; }
    }
    /// <summary>
    /// The schema name here is outerboundary_distance_left_wheel, without the underscore used by
    /// the outer_boundary_ members just above, and the right-wheel member at tag 56 is spelled the
    /// same way. Anything that looks up fields by name must use these spellings as written.
    /// </summary>
    private OuterBoundaryDistanceLeftWheel _outerboundary_distance_left_wheel;
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name = @"outerboundary_distance_left_wheel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OuterBoundaryDistanceLeftWheel outerboundary_distance_left_wheel
    {
      get { return _outerboundary_distance_left_wheel; }
      set { _outerboundary_distance_left_wheel = value; }
    }
    private OuterBoundaryDistanceRightWheel _outerboundary_distance_right_wheel;
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name = @"outerboundary_distance_right_wheel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OuterBoundaryDistanceRightWheel outerboundary_distance_right_wheel
    {
      get { return _outerboundary_distance_right_wheel; }
      set { _outerboundary_distance_right_wheel = value; }
    }
    /// <summary>
    /// The inner boundary group at tags 57 to 59 has xy, yz and distance members but, unlike the
    /// outer group, no per-wheel members.
    /// </summary>
    private InnerBoundaryXY _inner_boundary_xy;
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name = @"inner_boundary_xy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public InnerBoundaryXY inner_boundary_xy
    {
      get { return _inner_boundary_xy; }
      set { _inner_boundary_xy = value; }
    }
    private InnerBoundaryYZ _inner_boundary_yz;
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name = @"inner_boundary_yz", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public InnerBoundaryYZ inner_boundary_yz
    {
      get { return _inner_boundary_yz; }
      set { _inner_boundary_yz = value; }
    }
    private InnerBoundaryDistance _inner_boundary_distance;
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name = @"inner_boundary_distance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public InnerBoundaryDistance inner_boundary_distance
    {
      get { return _inner_boundary_distance; }
      set { _inner_boundary_distance = value; }
    }
    private DstEnabled _dst_enabled;
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name = @"dst_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DstEnabled dst_enabled
    {
      get { return _dst_enabled; }
      set { _dst_enabled = value; }
    }
    /// <summary>
    /// mow_hours and total_hours are stored side by side with no relation checked between them, so
    /// a record may carry one, both or neither.
    /// </summary>
    private MowHours _mow_hours;
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name = @"mow_hours", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowHours mow_hours
    {
      get { return _mow_hours; }
      set { _mow_hours = value; }
    }
    private TotalHours _total_hours;
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name = @"total_hours", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TotalHours total_hours
    {
      get { return _total_hours; }
      set { _total_hours = value; }
    }
    private MowerID _mower_id;
    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name = @"mower_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerID mower_id
    {
      get { return _mower_id; }
      set { _mower_id = value; }
    }
    private LogCountRecord _log_count_record;
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name = @"log_count_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public LogCountRecord log_count_record
    {
      get { return _log_count_record; }
      set { _log_count_record = value; }
    }
    /// <summary>
    /// battery_percentage at tag 65 and battery_absolute_charge_percent at tag 89 are separate
    /// members of different types, and neither is derived from the other here.
    /// </summary>
    private BatteryPercentage _battery_percentage;
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name = @"battery_percentage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryPercentage battery_percentage
    {
      get { return _battery_percentage; }
      set { _battery_percentage = value; }
    }
    private BootHoldStatus _boot_hold_status;
    [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name = @"boot_hold_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BootHoldStatus boot_hold_status
    {
      get { return _boot_hold_status; }
      set { _boot_hold_status = value; }
    }
    /// <summary>
    /// Tag 68 has no member, so motor_disable at 67 is followed directly by ui_operation_volume at
    /// 69.
    /// </summary>
    private MotorDisable _motor_disable;
    [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name = @"motor_disable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MotorDisable motor_disable
    {
      get { return _motor_disable; }
      set { _motor_disable = value; }
    }
    /// <summary>
    /// ui_operation_volume and ui_keystroke_volume at tags 69 and 70 are independent, and no range
    /// is checked on either value here.
    /// </summary>
    private UIOperationVolume _ui_operation_volume;
    [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name = @"ui_operation_volume", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UIOperationVolume ui_operation_volume
    {
      get { return _ui_operation_volume; }
      set { _ui_operation_volume = value; }
    }
    private UIKeystrokeVolume _ui_keystroke_volume;
    [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name = @"ui_keystroke_volume", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UIKeystrokeVolume ui_keystroke_volume
    {
      get { return _ui_keystroke_volume; }
      set { _ui_keystroke_volume = value; }
    }
    private MowerInStopMode _mower_in_stop_mode;
    [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name = @"mower_in_stop_mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerInStopMode mower_in_stop_mode
    {
      get { return _mower_in_stop_mode; }
      set { _mower_in_stop_mode = value; }
    }
    /// <summary>
    /// Tag 73 has no member between separate_area_perimeter at 72 and actual_motor_direction at 74,
    /// so input with tag 73 is kept only in the extension store.
    /// </summary>
    private SeparateAreaPerimeter _separate_area_perimeter;
    [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name = @"separate_area_perimeter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SeparateAreaPerimeter separate_area_perimeter
    {
      get { return _separate_area_perimeter; }
      set { _separate_area_perimeter = value; }
    }
    private ActualMotorDirection _actual_motor_direction;
    [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name = @"actual_motor_direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ActualMotorDirection actual_motor_direction
    {
      get { return _actual_motor_direction; }
      set { _actual_motor_direction = value; }
    }
    private BatteryStatus _battery_status;
    [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name = @"battery_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryStatus battery_status
    {
      get { return _battery_status; }
      set { _battery_status = value; }
    }
    private BatteryFlexResponse _battery_flex_response;
    [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name = @"battery_flex_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryFlexResponse battery_flex_response
    {
      get { return _battery_flex_response; }
      set { _battery_flex_response = value; }
    }
    private BatteryFlexCommand _battery_flex_command;
    [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name = @"battery_flex_command", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryFlexCommand battery_flex_command
    {
      get { return _battery_flex_command; }
      set { _battery_flex_command = value; }
    }
    private BatteryCurrent _battery_current;
    [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name = @"battery_current", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryCurrent battery_current
    {
      get { return _battery_current; }
      set { _battery_current = value; }
    }
    /// <summary>
    /// calibration_acc_flag at tag 79 and acc_calibration_complete_flag at tag 85 are two members
    /// with two types. This class keeps them apart and sets neither from the other.
    /// </summary>
    private CalibrationAccFlag _calibration_acc_flag;
    [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name = @"calibration_acc_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CalibrationAccFlag calibration_acc_flag
    {
      get { return _calibration_acc_flag; }
      set { _calibration_acc_flag = value; }
    }
    /// <summary>
    /// battery_voltage at tag 80, system_voltage at 115 and battery_voltage_sensed at 117 are three
    /// independent members, and the class does no arithmetic or comparison between them.
    /// </summary>
    private BatteryVoltage _battery_voltage;
    [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name = @"battery_voltage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryVoltage battery_voltage
    {
      get { return _battery_voltage; }
      set { _battery_voltage = value; }
    }
    private BladeControllerTemperature _blade_controller_temperature;
    [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name = @"blade_controller_temperature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BladeControllerTemperature blade_controller_temperature
    {
      get { return _blade_controller_temperature; }
      set { _blade_controller_temperature = value; }
    }
    private BatterySleepPowerDown _battery_sleep_power_down;
    [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name = @"battery_sleep_power_down", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatterySleepPowerDown battery_sleep_power_down
    {
      get { return _battery_sleep_power_down; }
      set { _battery_sleep_power_down = value; }
    }
    private MowerDockStatus _mower_dock_status;
    [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name = @"mower_dock_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerDockStatus mower_dock_status
    {
      get { return _mower_dock_status; }
      set { _mower_dock_status = value; }
    }
    private MotorCurrent _motor_current;
    [global::ProtoBuf.ProtoMember(84, IsRequired = false, Name = @"motor_current", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MotorCurrent motor_current
    {
      get { return _motor_current; }
      set { _motor_current = value; }
    }
    private AccCalibrationCompleteFlag _acc_calibration_complete_flag;
    [global::ProtoBuf.ProtoMember(85, IsRequired = false, Name = @"acc_calibration_complete_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AccCalibrationCompleteFlag acc_calibration_complete_flag
    {
      get { return _acc_calibration_complete_flag; }
      set { _acc_calibration_complete_flag = value; }
    }
    private BatteryTemperature _battery_temperature;
    [global::ProtoBuf.ProtoMember(86, IsRequired = false, Name = @"battery_temperature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryTemperature battery_temperature
    {
      get { return _battery_temperature; }
      set { _battery_temperature = value; }
    }
    private BatteryCommunication _battery_communication;
    [global::ProtoBuf.ProtoMember(87, IsRequired = false, Name = @"battery_communication", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryCommunication battery_communication
    {
      get { return _battery_communication; }
      set { _battery_communication = value; }
    }
    private SignalPresence _signal_presence;
    [global::ProtoBuf.ProtoMember(88, IsRequired = false, Name = @"signal_presence", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SignalPresence signal_presence
    {
      get { return _signal_presence; }
      set { _signal_presence = value; }
    }
    private BatteryAbsoluteChargePercent _battery_absolute_charge_percent;
    [global::ProtoBuf.ProtoMember(89, IsRequired = false, Name = @"battery_absolute_charge_percent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryAbsoluteChargePercent battery_absolute_charge_percent
    {
      get { return _battery_absolute_charge_percent; }
      set { _battery_absolute_charge_percent = value; }
    }
    private ChargingStatus _charging_status;
    [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name = @"charging_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ChargingStatus charging_status
    {
      get { return _charging_status; }
      set { _charging_status = value; }
    }
    private StopButtonStatus _stop_button_status;
    [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name = @"stop_button_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public StopButtonStatus stop_button_status
    {
      get { return _stop_button_status; }
      set { _stop_button_status = value; }
    }
    private BladeRpm _blade_rpm;
    [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name = @"blade_rpm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BladeRpm blade_rpm
    {
      get { return _blade_rpm; }
      set { _blade_rpm = value; }
    }
    /// <summary>
    /// The left and right motor values come in pairs at tags 93 to 96 and 101 to 102, each side
    /// with its own type. A decoded record can hold one side without the other.
    /// </summary>
    private MotorSpeedLeft _motor_speed_left;
    [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name = @"motor_speed_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MotorSpeedLeft motor_speed_left
    {
      get { return _motor_speed_left; }
      set { _motor_speed_left = value; }
    }
    private MotorSpeedRight _motor_speed_right;
    [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name = @"motor_speed_right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MotorSpeedRight motor_speed_right
    {
      get { return _motor_speed_right; }
      set { _motor_speed_right = value; }
    }
    private MotorAngularSpeedLeft _motor_angular_speed_left;
    [global::ProtoBuf.ProtoMember(95, IsRequired = false, Name = @"motor_angular_speed_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MotorAngularSpeedLeft motor_angular_speed_left
    {
      get { return _motor_angular_speed_left; }
      set { _motor_angular_speed_left = value; }
    }
    private MotorAngularSpeedRight _motor_angular_speed_right;
    [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name = @"motor_angular_speed_right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MotorAngularSpeedRight motor_angular_speed_right
    {
      get { return _motor_angular_speed_right; }
      set { _motor_angular_speed_right = value; }
    }
    /// <summary>
    /// commanded_mower_speed (97), mower_speed (99) and mower_set_speed (107), together with the
    /// steering rates at 98, 100 and 108, are six separate members. No code here links any of them
    /// to another.
    /// </summary>
    private CommandedMowerSpeed _commanded_mower_speed;
    [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name = @"commanded_mower_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CommandedMowerSpeed commanded_mower_speed
    {
      get { return _commanded_mower_speed; }
      set { _commanded_mower_speed = value; }
    }
    private CommandedMowerSteeringRate _commanded_mower_steering_rate;
    [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name = @"commanded_mower_steering_rate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CommandedMowerSteeringRate commanded_mower_steering_rate
    {
      get { return _commanded_mower_steering_rate; }
      set { _commanded_mower_steering_rate = value; }
    }
    private MowerSpeed _mower_speed;
    [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name = @"mower_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerSpeed mower_speed
    {
      get { return _mower_speed; }
      set { _mower_speed = value; }
    }
    /// <summary>
    /// Tag 100 begins the three-digit tags, but the key stays two bytes: 100 × 8 + 7 = 807, which
    /// is below 16384, the first value that needs a third varint byte.
    /// </summary>
    private MowerSteeringRate _mower_steering_rate;
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name = @"mower_steering_rate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerSteeringRate mower_steering_rate
    {
      get { return _mower_steering_rate; }
      set { _mower_steering_rate = value; }
    }
    private MotorRpmLeft _motor_rpm_left;
    [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name = @"motor_rpm_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MotorRpmLeft motor_rpm_left
    {
      get { return _motor_rpm_left; }
      set { _motor_rpm_left = value; }
    }
    private MotorRpmRight _motor_rpm_right;
    [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name = @"motor_rpm_right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MotorRpmRight motor_rpm_right
    {
      get { return _motor_rpm_right; }
      set { _motor_rpm_right = value; }
    }
    /// <summary>
    /// The property and schema name are mow_mode while the type is ReadActualMowMode. Renaming the
    /// property changes schema output but not the wire, which keys on tag 103.
    /// </summary>
    private ReadActualMowMode _mow_mode;
    [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name = @"mow_mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ReadActualMowMode mow_mode
    {
      get { return _mow_mode; }
      set { _mow_mode = value; }
    }
    /// <summary>
    /// active_fault at tag 104 and mower_fault_status at tag 132 are separate members with separate
    /// types. Reading one tells nothing about whether the other was present in the input.
    /// </summary>
    private ActiveFault _active_fault;
    [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name = @"active_fault", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ActiveFault active_fault
    {
      get { return _active_fault; }
      set { _active_fault = value; }
    }
    private BusinessEnable _business_enable;
    [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name = @"business_enable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BusinessEnable business_enable
    {
      get { return _business_enable; }
      set { _business_enable = value; }
    }
    private Region _region;
    [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name = @"region", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Region region
    {
      get { return _region; }
      set { _region = value; }
    }
    private MowerSetSpeed _mower_set_speed;
    [global::ProtoBuf.ProtoMember(107, IsRequired = false, Name = @"mower_set_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerSetSpeed mower_set_speed
    {
      get { return _mower_set_speed; }
      set { _mower_set_speed = value; }
    }
    private MowerSetSteeringRate _mower_set_steering_rate;
    [global::ProtoBuf.ProtoMember(108, IsRequired = false, Name = @"mower_set_steering_rate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MowerSetSteeringRate mower_set_steering_rate
    {
      get { return _mower_set_steering_rate; }
      set { _mower_set_steering_rate = value; }
    }
    private TractiveDockingEnabled _tractive_docking_enabled;
    [global::ProtoBuf.ProtoMember(109, IsRequired = false, Name = @"tractive_docking_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TractiveDockingEnabled tractive_docking_enabled
    {
      get { return _tractive_docking_enabled; }
      set { _tractive_docking_enabled = value; }
    }
    private UltrasonicBehavior _ultrasonic_behavior;
    [global::ProtoBuf.ProtoMember(110, IsRequired = false, Name = @"ultrasonic_behavior", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UltrasonicBehavior ultrasonic_behavior
    {
      get { return _ultrasonic_behavior; }
      set { _ultrasonic_behavior = value; }
    }
    /// <summary>
    /// wheel_motor_ticks_left and wheel_motor_ticks_right at tags 111 and 112 each hold a single
    /// value per record. Each decode or assignment simply replaces the stored value, and the class
    /// keeps no sum across records.
    /// </summary>
    private WheelMotorTicksLeft _wheel_motor_ticks_left;
    [global::ProtoBuf.ProtoMember(111, IsRequired = false, Name = @"wheel_motor_ticks_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public WheelMotorTicksLeft wheel_motor_ticks_left
    {
      get { return _wheel_motor_ticks_left; }
      set { _wheel_motor_ticks_left = value; }
    }
    private WheelMotorTicksRight _wheel_motor_ticks_right;
    [global::ProtoBuf.ProtoMember(112, IsRequired = false, Name = @"wheel_motor_ticks_right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public WheelMotorTicksRight wheel_motor_ticks_right
    {
      get { return _wheel_motor_ticks_right; }
      set { _wheel_motor_ticks_right = value; }
    }
    private PowerUpPowerDownStatus _power_up_power_down_status;
    [global::ProtoBuf.ProtoMember(113, IsRequired = false, Name = @"power_up_power_down_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PowerUpPowerDownStatus power_up_power_down_status
    {
      get { return _power_up_power_down_status; }
      set { _power_up_power_down_status = value; }
    }
    private BatteryLearnCycle _battery_learn_cycle;
    [global::ProtoBuf.ProtoMember(114, IsRequired = false, Name = @"battery_learn_cycle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryLearnCycle battery_learn_cycle
    {
      get { return _battery_learn_cycle; }
      set { _battery_learn_cycle = value; }
    }
    /// <summary>
    /// Tag 116 has no member, so after system_voltage at 115 the next member is
    /// battery_voltage_sensed at 117.
    /// </summary>
    private SystemVoltage _system_voltage;
    [global::ProtoBuf.ProtoMember(115, IsRequired = false, Name = @"system_voltage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SystemVoltage system_voltage
    {
      get { return _system_voltage; }
      set { _system_voltage = value; }
    }
    private BatteryVoltageSensed _battery_voltage_sensed;
    [global::ProtoBuf.ProtoMember(117, IsRequired = false, Name = @"battery_voltage_sensed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BatteryVoltageSensed battery_voltage_sensed
    {
      get { return _battery_voltage_sensed; }
      set { _battery_voltage_sensed = value; }
    }
    private ChargingContactSupply _charging_contact_supply;
    [global::ProtoBuf.ProtoMember(118, IsRequired = false, Name = @"charging_contact_supply", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ChargingContactSupply charging_contact_supply
    {
      get { return _charging_contact_supply; }
      set { _charging_contact_supply = value; }
    }
    /// <summary>
    /// Tag 120 has no member, so bb_stay_in_boot_flag at 119 is followed by log_entries at 121.
    /// </summary>
    private BBStayInBootFlag _bb_stay_in_boot_flag;
    [global::ProtoBuf.ProtoMember(119, IsRequired = false, Name = @"bb_stay_in_boot_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BBStayInBootFlag bb_stay_in_boot_flag
    {
      get { return _bb_stay_in_boot_flag; }
      set { _bb_stay_in_boot_flag = value; }
    }
    /// <summary>
    /// From tag 121 through 135 the types carry a Bulk prefix that the property names drop, so
    /// log_entries holds a BulkLogEntries. Each property holds one value, not a list. If the input
    /// repeats one of these tags, protobuf merges repeated message fields and keeps the last value
    /// for a scalar.
    /// </summary>
    private BulkLogEntries _log_entries;
    [global::ProtoBuf.ProtoMember(121, IsRequired = false, Name = @"log_entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkLogEntries log_entries
    {
      get { return _log_entries; }
      set { _log_entries = value; }
    }
    private BulkAllSettings _all_settings;
    [global::ProtoBuf.ProtoMember(122, IsRequired = false, Name = @"all_settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkAllSettings all_settings
    {
      get { return _all_settings; }
      set { _all_settings = value; }
    }
    private BulkAllLaunchPoints _all_launch_points;
    [global::ProtoBuf.ProtoMember(123, IsRequired = false, Name = @"all_launch_points", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkAllLaunchPoints all_launch_points
    {
      get { return _all_launch_points; }
      set { _all_launch_points = value; }
    }
    /// <summary>
    /// schedule1, schedule2 and schedule3 are three members at tags 124 to 126 with three different
    /// types, not an indexed collection. Code that picks a schedule by number has to name the
    /// matching property.
    /// </summary>
    private BulkSchedule1 _schedule1;
    [global::ProtoBuf.ProtoMember(124, IsRequired = false, Name = @"schedule1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkSchedule1 schedule1
    {
      get { return _schedule1; }
      set { _schedule1 = value; }
    }
    private BulkSchedule2 _schedule2;
    [global::ProtoBuf.ProtoMember(125, IsRequired = false, Name = @"schedule2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkSchedule2 schedule2
    {
      get { return _schedule2; }
      set { _schedule2 = value; }
    }
    private BulkSchedule3 _schedule3;
    [global::ProtoBuf.ProtoMember(126, IsRequired = false, Name = @"schedule3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkSchedule3 schedule3
    {
      get { return _schedule3; }
      set { _schedule3 = value; }
    }
    private BulkSeasonalSchedule _seasonal_schedule;
    [global::ProtoBuf.ProtoMember(127, IsRequired = false, Name = @"seasonal_schedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkSeasonalSchedule seasonal_schedule
    {
      get { return _seasonal_schedule; }
      set { _seasonal_schedule = value; }
    }
    private BulkBoundaryWireVector _boundary_wire_vector;
    [global::ProtoBuf.ProtoMember(128, IsRequired = false, Name = @"boundary_wire_vector", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkBoundaryWireVector boundary_wire_vector
    {
      get { return _boundary_wire_vector; }
      set { _boundary_wire_vector = value; }
    }
    private BulkInnerWireVector _inner_wire_vector;
    [global::ProtoBuf.ProtoMember(129, IsRequired = false, Name = @"inner_wire_vector", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkInnerWireVector inner_wire_vector
    {
      get { return _inner_wire_vector; }
      set { _inner_wire_vector = value; }
    }
    private BulkActualMilliVolts _actual_milli_volts;
    [global::ProtoBuf.ProtoMember(130, IsRequired = false, Name = @"actual_milli_volts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkActualMilliVolts actual_milli_volts
    {
      get { return _actual_milli_volts; }
      set { _actual_milli_volts = value; }
    }
    private BulkMinuteMeter _minute_meter;
    [global::ProtoBuf.ProtoMember(131, IsRequired = false, Name = @"minute_meter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkMinuteMeter minute_meter
    {
      get { return _minute_meter; }
      set { _minute_meter = value; }
    }
    private BulkMowerFaultStatus _mower_fault_status;
    [global::ProtoBuf.ProtoMember(132, IsRequired = false, Name = @"mower_fault_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkMowerFaultStatus mower_fault_status
    {
      get { return _mower_fault_status; }
      set { _mower_fault_status = value; }
    }
    private BulkMowerStatus _mower_status;
    [global::ProtoBuf.ProtoMember(133, IsRequired = false, Name = @"mower_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkMowerStatus mower_status
    {
      get { return _mower_status; }
      set { _mower_status = value; }
    }
    /// <summary>
    /// ultra_sonics at tag 134 and ultrasonic_behavior at tag 110 are separate members of separate
    /// types. Note that the schema name here is ultra_sonics, with its inner underscore.
    /// </summary>
    private BulkUltrasonics _ultra_sonics;
    [global::ProtoBuf.ProtoMember(134, IsRequired = false, Name = @"ultra_sonics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkUltrasonics ultra_sonics
    {
      get { return _ultra_sonics; }
      set { _ultra_sonics = value; }
    }
    private BulkScreenshot _screen_shot;
    [global::ProtoBuf.ProtoMember(135, IsRequired = false, Name = @"screen_shot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BulkScreenshot screen_shot
    {
      get { return _screen_shot; }
      set { _screen_shot = value; }
    }
    /// <summary>
    /// Tags 136 to 149 have no member, so the rmg_ group starts at 150. The type is spelled
    /// RmgSerialnumber while the property and schema name are rmg_serial_number, and the wire sees
    /// only tag 150.
    /// </summary>
    private RmgSerialnumber _rmg_serial_number;
    [global::ProtoBuf.ProtoMember(150, IsRequired = false, Name = @"rmg_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RmgSerialnumber rmg_serial_number
    {
      get { return _rmg_serial_number; }
      set { _rmg_serial_number = value; }
    }
    private RmgPartNumber _rmg_part_number;
    [global::ProtoBuf.ProtoMember(151, IsRequired = false, Name = @"rmg_part_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RmgPartNumber rmg_part_number
    {
      get { return _rmg_part_number; }
      set { _rmg_part_number = value; }
    }
    private RmgHWRevision _rmg_hw_revision;
    [global::ProtoBuf.ProtoMember(152, IsRequired = false, Name = @"rmg_hw_revision", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RmgHWRevision rmg_hw_revision
    {
      get { return _rmg_hw_revision; }
      set { _rmg_hw_revision = value; }
    }
    private RmgSoftwareVersion _rmg_software_version;
    [global::ProtoBuf.ProtoMember(153, IsRequired = false, Name = @"rmg_software_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RmgSoftwareVersion rmg_software_version
    {
      get { return _rmg_software_version; }
      set { _rmg_software_version = value; }
    }
    private RmgBSPVersion _rmg_bsp_version;
    [global::ProtoBuf.ProtoMember(154, IsRequired = false, Name = @"rmg_bsp_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RmgBSPVersion rmg_bsp_version
    {
      get { return _rmg_bsp_version; }
      set { _rmg_bsp_version = value; }
    }
    private RmgCellularHardwareChip _rmg_cellular_hardware_chip;
    [global::ProtoBuf.ProtoMember(155, IsRequired = false, Name = @"rmg_cellular_hardware_chip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RmgCellularHardwareChip rmg_cellular_hardware_chip
    {
      get { return _rmg_cellular_hardware_chip; }
      set { _rmg_cellular_hardware_chip = value; }
    }
    /// <summary>
    /// gps_coordinates sits inside the rmg_ run of tags 150 to 158 but has no rmg_ prefix. It is
    /// read and written like every other optional member, at its own tag 156.
    /// </summary>
    private GpsCoordinates _gps_coordinates;
    [global::ProtoBuf.ProtoMember(156, IsRequired = false, Name = @"gps_coordinates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GpsCoordinates gps_coordinates
    {
      get { return _gps_coordinates; }
      set { _gps_coordinates = value; }
    }
    private RmgBoardTemperature _rmg_board_temperature;
    [global::ProtoBuf.ProtoMember(157, IsRequired = false, Name = @"rmg_board_temperature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RmgBoardTemperature rmg_board_temperature
    {
      get { return _rmg_board_temperature; }
      set { _rmg_board_temperature = value; }
    }
    private RmgOperatingVoltage _rmg_operating_voltage;
    [global::ProtoBuf.ProtoMember(158, IsRequired = false, Name = @"rmg_operating_voltage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RmgOperatingVoltage rmg_operating_voltage
    {
      get { return _rmg_operating_voltage; }
      set { _rmg_operating_voltage = value; }
    }
    /// <summary>
    /// telemetry at tag 159 and gateway_configuration at tag 160 close the contract. As with every
    /// member, a null value is left out when the object is serialized.
    /// </summary>
    private Telemetry _telemetry;
    [global::ProtoBuf.ProtoMember(159, IsRequired = false, Name = @"telemetry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Telemetry telemetry
    {
      get { return _telemetry; }
      set { _telemetry = value; }
    }
    /// <summary>
    /// Tag 160 is the highest declared tag, and its key is at most 160 × 8 + 7 = 1287, still two
    /// bytes. Any higher tag in the input binds to nothing and goes to the extension store.
    /// </summary>
    private GatewayConfiguration _gateway_configuration;
    [global::ProtoBuf.ProtoMember(160, IsRequired = false, Name = @"gateway_configuration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GatewayConfiguration gateway_configuration
    {
      get { return _gateway_configuration; }
      set { _gateway_configuration = value; }
    }
    /// <summary>
    /// This field starts null and stays null until protobuf-net asks for it with createIfMissing
    /// set, which it does when decoding meets a tag not declared above. Constructing the object or
    /// using its properties never allocates it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through IExtensible. The shared Extensible
    /// helper takes the field by ref so it can store what it creates: with createIfMissing false it
    /// returns the current value, possibly null, and with true it first creates and keeps an empty
    /// store. Serializing writes any stored unknown fields back out, so replacing this object drops
    /// them.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
