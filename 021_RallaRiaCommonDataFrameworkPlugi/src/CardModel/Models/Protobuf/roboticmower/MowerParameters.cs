// Gen4 protobuf messages that the tree uses but does not hold, written in the style of the generated
// files beside them; the field numbers are this source's own (writer and reader share them).
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContract(Name=@"ActiveFault")]
  public partial class ActiveFault : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates this instance through a parameterless constructor while reading, so the
    /// constructor must stay parameterless. No state is set here, so a new instance with no
    /// extension data serializes to an empty message.
    /// </summary>
    public ActiveFault() {}

    /// <summary>
    /// Every field read from the wire for this message is kept here. The class declares no mapped
    /// member, so a decoded message keeps its bytes only through this buffer when it is written
    /// again. The field stays null until a field arrives or a caller asks with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit implementation keeps the method off the class's public surface, so protobuf-net
    /// and other callers reach it through IExtensible. With createIfMissing false the result is
    /// null when nothing was stored, so callers must check it before reading. The field is passed
    /// by ref so that Extensible.GetExtensionObject can store a newly created buffer in it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BBStayInBootFlag")]
  public partial class BBStayInBootFlag : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This class has the same shape as ActiveFault. Because it has no mapped members, its whole
    /// payload goes to its own extension buffer.
    /// </summary>
    public BBStayInBootFlag() {}

    /// <summary>
    /// Each message type keeps a separate buffer field. Sharing one buffer across types would mix
    /// the fields of unrelated messages when they are written back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BatteryLearnCycle")]
  public partial class BatteryLearnCycle : global::ProtoBuf.IExtensible
  {
    public BatteryLearnCycle() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BatteryVoltageSensed")]
  public partial class BatteryVoltageSensed : global::ProtoBuf.IExtensible
  {
    public BatteryVoltageSensed() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkActualMilliVolts")]
  public partial class BulkActualMilliVolts : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This class has no typed members, so any value it carries is reachable only through the
    /// extension API, not through properties.
    /// </summary>
    public BulkActualMilliVolts() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkAllLaunchPoints")]
  public partial class BulkAllLaunchPoints : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A Bulk message can carry many repeated entries. Every entry ends up in the extension buffer,
    /// so the buffer's size grows with the payload.
    /// </summary>
    public BulkAllLaunchPoints() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkAllSettings")]
  public partial class BulkAllSettings : global::ProtoBuf.IExtensible
  {
    public BulkAllSettings() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkBoundaryWireVector")]
  public partial class BulkBoundaryWireVector : global::ProtoBuf.IExtensible
  {
    public BulkBoundaryWireVector() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkInnerWireVector")]
  public partial class BulkInnerWireVector : global::ProtoBuf.IExtensible
  {
    public BulkInnerWireVector() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkLogEntries")]
  public partial class BulkLogEntries : global::ProtoBuf.IExtensible
  {
    public BulkLogEntries() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkMinuteMeter")]
  public partial class BulkMinuteMeter : global::ProtoBuf.IExtensible
  {
    public BulkMinuteMeter() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkMowerFaultStatus")]
  public partial class BulkMowerFaultStatus : global::ProtoBuf.IExtensible
  {
    public BulkMowerFaultStatus() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkMowerStatus")]
  public partial class BulkMowerStatus : global::ProtoBuf.IExtensible
  {
    public BulkMowerStatus() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkSchedule1")]
  public partial class BulkSchedule1 : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BulkSchedule1, BulkSchedule2 and BulkSchedule3 are separate contracts with identical shapes.
    /// An instance of one is never read as another, because each has its own contract name and
    /// type.
    /// </summary>
    public BulkSchedule1() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkSchedule2")]
  public partial class BulkSchedule2 : global::ProtoBuf.IExtensible
  {
    public BulkSchedule2() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkSchedule3")]
  public partial class BulkSchedule3 : global::ProtoBuf.IExtensible
  {
    public BulkSchedule3() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkScreenshot")]
  public partial class BulkScreenshot : global::ProtoBuf.IExtensible
  {
    public BulkScreenshot() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkSeasonalSchedule")]
  public partial class BulkSeasonalSchedule : global::ProtoBuf.IExtensible
  {
    public BulkSeasonalSchedule() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BulkUltrasonics")]
  public partial class BulkUltrasonics : global::ProtoBuf.IExtensible
  {
    public BulkUltrasonics() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"BusinessEnable")]
  public partial class BusinessEnable : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A default instance writes nothing, so absence on the wire and an empty message decode the
    /// same way.
    /// </summary>
    public BusinessEnable() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ChargingContactSupply")]
  public partial class ChargingContactSupply : global::ProtoBuf.IExtensible
  {
    public ChargingContactSupply() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"GatewayConfiguration")]
  public partial class GatewayConfiguration : global::ProtoBuf.IExtensible
  {
    public GatewayConfiguration() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"GpsCoordinates")]
  public partial class GpsCoordinates : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The coordinates are not mapped to typed members here. They round-trip as raw fields in the
    /// extension buffer.
    /// </summary>
    public GpsCoordinates() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"MowerSetSpeed")]
  public partial class MowerSetSpeed : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This class has the same shape as the others: a parameterless constructor plus its own
    /// extension buffer, and no declared fields.
    /// </summary>
    public MowerSetSpeed() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"MowerSetSteeringRate")]
  public partial class MowerSetSteeringRate : global::ProtoBuf.IExtensible
  {
    public MowerSetSteeringRate() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"PowerUpPowerDownStatus")]
  public partial class PowerUpPowerDownStatus : global::ProtoBuf.IExtensible
  {
    public PowerUpPowerDownStatus() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ReadActualMowMode")]
  public partial class ReadActualMowMode : global::ProtoBuf.IExtensible
  {
    public ReadActualMowMode() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Region")]
  public partial class Region : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The contract name Region is given explicitly in the attribute. Renaming the class would
    /// leave that contract name unchanged.
    /// </summary>
    public Region() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SystemVoltage")]
  public partial class SystemVoltage : global::ProtoBuf.IExtensible
  {
    public SystemVoltage() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"TractiveDockingEnabled")]
  public partial class TractiveDockingEnabled : global::ProtoBuf.IExtensible
  {
    public TractiveDockingEnabled() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"UltrasonicBehavior")]
  public partial class UltrasonicBehavior : global::ProtoBuf.IExtensible
  {
    public UltrasonicBehavior() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"WheelMotorTicksLeft")]
  public partial class WheelMotorTicksLeft : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// WheelMotorTicksLeft and WheelMotorTicksRight are distinct contracts. Swapping the types at a
    /// call site would not fail at runtime, because both accept any field.
    /// </summary>
    public WheelMotorTicksLeft() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"WheelMotorTicksRight")]
  public partial class WheelMotorTicksRight : global::ProtoBuf.IExtensible
  {
    public WheelMotorTicksRight() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"RmgBSPVersion")]
  public partial class RmgBSPVersion : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The attribute fixes the contract name, so a class rename leaves the schema name unchanged.
    /// The wire form carries field numbers only, never this name.
    /// </summary>
    public RmgBSPVersion() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"RmgCellularHardwareChip")]
  public partial class RmgCellularHardwareChip : global::ProtoBuf.IExtensible
  {
    public RmgCellularHardwareChip() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"RmgHWRevision")]
  public partial class RmgHWRevision : global::ProtoBuf.IExtensible
  {
    public RmgHWRevision() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"RmgPartNumber")]
  public partial class RmgPartNumber : global::ProtoBuf.IExtensible
  {
    public RmgPartNumber() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"RmgSerialnumber")]
  public partial class RmgSerialnumber : global::ProtoBuf.IExtensible
  {
    public RmgSerialnumber() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"RmgSoftwareVersion")]
  public partial class RmgSoftwareVersion : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is the last message in the namespace. It follows the same pattern: a parameterless
    /// constructor, its own extension buffer, and an explicit IExtensible hook.
    /// </summary>
    public RmgSoftwareVersion() {}

    /// <summary>
    /// Clearing this field to null drops every stored field. The next serialization would then
    /// write an empty message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A call with createIfMissing true allocates the buffer even when nothing is later written
    /// into it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
