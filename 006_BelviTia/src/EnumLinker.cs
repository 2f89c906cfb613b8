using BelviTia;
using System;

/// <summary>
/// Enum linker
/// </summary>
internal class EnumLinker : BelviTia.ICNHV2EnumLinker
{
    /// <summary>
    /// Constructor
    /// </summary>
    public EnumLinker()
        : base()
    {
    }



    /// <summary>
    /// Returns a CNHV2IdleReason
    /// </summary>
    public BelviTia.CNHV2IdleReason UndefinedIdleReason
    {
        get
        {
            // Each property returns the undefined member of its enum, so callers can reach the
            // enum types through this linker.
            return BelviTia.CNHV2IdleReason.CNHV2IdleReasonUndefined;
        }
    }


    /// <summary>
    /// Returns a CNHV2UnloadAugerStatus
    /// </summary>
    public BelviTia.CNHV2UnloadAugerStatus LinkUnloadAugerStatus
    {
        get
        {
            return BelviTia.CNHV2UnloadAugerStatus.CNHV2UnloadAugerStatusUndefined;
        }
    }

    /// <summary>
    /// Returns a CNHV2ElevatorStatus
    /// </summary>
    public BelviTia.CNHV2ElevatorStatus LinkElevatorStatus
    {
        get
        {
            return BelviTia.CNHV2ElevatorStatus.CNHV2ElevatorStatusUndefined;
        }
    }


    /// <summary>
    /// Returns a CNHV2PowerSetting
    /// </summary>
    public BelviTia.CNHV2PowerSetting LinkPowerSetting
    {
        get
        {
            return BelviTia.CNHV2PowerSetting.CNHV2PowerSettingUndefined;
        }
    }


    /// <summary>
    /// Returns a CNHV2BaseCutterMode
    /// </summary>
    public BelviTia.CNHV2BaseCutterMode LinkBaseCutterMode
    {
        get
        {
            return BelviTia.CNHV2BaseCutterMode.CNHV2BaseCutterModeUndefined;
        }
    }
}
