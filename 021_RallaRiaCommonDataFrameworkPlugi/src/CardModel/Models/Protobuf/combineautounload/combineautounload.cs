/*
 * Defines protobuf-net contracts for auto-unload messages. A Disconnect carries an app id.
 * AugerCommand and AugerProfile each wrap one optional value of a nested enum.
 * GrainTankAndUnloadingSystemInfo is a status record of percentages and an engaged flag, and the
 * last type holds schema-version defaults. None of these messages references another. Every field
 * is optional, so an unset property is null and is left out of the encoded output, while any
 * assigned value, even 0 or false, is written.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
  [ProtoContract(Name=@"Disconnect")]
  public class Disconnect : IExtensible
  {
    /// <summary>
    /// A string here, unlike the uint app_id on LoggedDataItem in the analytics contracts.
    /// </summary>
    private string _app_id;
    [ProtoMember(1, IsRequired = false, Name=@"app_id", DataFormat = DataFormat.Default)]
    public string app_id
    {
      get { return _app_id;}
      set { _app_id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"AugerCommand")]
  public class AugerCommand : IExtensible
  {
    /// <summary>
    /// Null omits the field entirely, while AEC_NO_COMMAND is written as an explicit 0. A reader
    /// can tell "no field" from "no command".
    /// </summary>
    private ECAUAugerEngagementControl? _auger_engagement_control;
    [ProtoMember(1, IsRequired = false, Name=@"auger_engagement_control", DataFormat = DataFormat.TwosComplement)]
    public ECAUAugerEngagementControl? auger_engagement_control
    {
      get { return _auger_engagement_control;}
      set { _auger_engagement_control = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Nested in AugerCommand, so code outside refers to it as
    /// AugerCommand.ECAUAugerEngagementControl. Each ProtoEnum Value matches the member's number
    /// and is what goes on the wire.
    /// </summary>
    [ProtoContract(Name=@"ECAUAugerEngagementControl")]
    public enum ECAUAugerEngagementControl
    {
      [ProtoEnum(Name=@"AEC_NO_COMMAND", Value = 0)]
      AEC_NO_COMMAND = 0,
      [ProtoEnum(Name=@"AEC_AUGER_OFF_NORMAL", Value = 1)]
      AEC_AUGER_OFF_NORMAL = 1,
      [ProtoEnum(Name=@"AEC_AUGER_OFF_SPILL", Value = 2)]
      AEC_AUGER_OFF_SPILL = 2,
      [ProtoEnum(Name=@"AEC_AUGER_ON", Value = 3)]
      AEC_AUGER_ON = 3
    }

  }

  [ProtoContract(Name=@"GrainTankAndUnloadingSystemInfo")]
  public class GrainTankAndUnloadingSystemInfo : IExtensible
  {
    /// <summary>
    /// Percent values are not range-checked here, so anything above 100 passes through unchanged.
    /// </summary>
    private uint? _swing_position_percent;
    [ProtoMember(1, IsRequired = false, Name=@"swing_position_percent", DataFormat = DataFormat.TwosComplement)]
    public uint? swing_position_percent
    {
      get { return _swing_position_percent;}
      set { _swing_position_percent = value;}
    }
    private uint? _boot_position_percent;
    [ProtoMember(2, IsRequired = false, Name=@"boot_position_percent", DataFormat = DataFormat.TwosComplement)]
    public uint? boot_position_percent
    {
      get { return _boot_position_percent;}
      set { _boot_position_percent = value;}
    }
    private bool? _engaged_state;
    /// <summary>
    /// Nullable bool gives three states: unknown (null, not written), false and true.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"engaged_state", DataFormat = DataFormat.Default)]
    public bool? engaged_state
    {
      get { return _engaged_state;}
      set { _engaged_state = value;}
    }
    private uint? _grain_tank_level_percent;
    [ProtoMember(4, IsRequired = false, Name=@"grain_tank_level_percent", DataFormat = DataFormat.TwosComplement)]
    public uint? grain_tank_level_percent
    {
      get { return _grain_tank_level_percent;}
      set { _grain_tank_level_percent = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"AugerProfile")]
  public class AugerProfile : IExtensible
  {
    private ECAUAugerProfile? _auger_profile;
    /// <summary>
    /// As with the auger command, null means absent, while AP_NOT_POPULATED is a written 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"auger_profile", DataFormat = DataFormat.TwosComplement)]
    public ECAUAugerProfile? auger_profile
    {
      get { return _auger_profile;}
      set { _auger_profile = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// The ProtoEnum Names are the wire-schema names. Changing a Value, not a name, changes how
    /// stored data decodes.
    /// </summary>
    [ProtoContract(Name=@"ECAUAugerProfile")]
    public enum ECAUAugerProfile
    {
      [ProtoEnum(Name=@"AP_NOT_POPULATED", Value = 0)]
      AP_NOT_POPULATED = 0,
      [ProtoEnum(Name=@"AP_RIGID_S_SERIES22_5FT", Value = 1)]
      AP_RIGID_S_SERIES22_5FT = 1,
      [ProtoEnum(Name=@"AP_RIGID_S_SERIES26FT", Value = 2)]
      AP_RIGID_S_SERIES26FT = 2,
      [ProtoEnum(Name=@"AP_IGID_S_SERIES28FT", Value = 3)]
      AP_IGID_S_SERIES28FT = 3,
      [ProtoEnum(Name=@"AP_FOLDING_S_SERIES22_5FT", Value = 4)]
      AP_FOLDING_S_SERIES22_5FT = 4,
      [ProtoEnum(Name=@"AP_FOLDING_S_SERIES26FT", Value = 5)]
      AP_FOLDING_S_SERIES26FT = 5,
      [ProtoEnum(Name=@"AP_FOLDING_X_SERIES26FT", Value = 6)]
      AP_FOLDING_X_SERIES26FT = 6,
      [ProtoEnum(Name=@"AP_FOLDING_X_SERIES28_5FT", Value = 7)]
      AP_FOLDING_X_SERIES28_5FT = 7,
      [ProtoEnum(Name=@"AP_FOLDING_X_SERIES31FT", Value = 8)]
      AP_FOLDING_X_SERIES31FT = 8
    }

  }

  [ProtoContract(Name=@"AutoUnloadSchemaVersionDefaults")]
  public class AutoUnloadSchemaVersionDefaults : IExtensible
  {
    /// <summary>
    /// A new instance starts at major 1, minor 2. These are written unless the properties are set
    /// to null.
    /// </summary>
    private uint? _proto_major_version = (uint)1;
    [ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version;}
      set { _proto_major_version = value;}
    }
    private uint? _proto_minor_version = (uint)2;
    [ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version;}
      set { _proto_minor_version = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
