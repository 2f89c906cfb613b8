/*
 * Defines the uint codes for sample work status, guidance swath shape, unload auger state and wind
 * direction, plus a calibration mode visible only inside this assembly. Most of the public enums
 * keep 0xffff for Undefined, set apart from their run of ordinary values.
 */
using System;

namespace BelviTia
{
    /// <summary>
    /// Work status type for a given sample.
    /// </summary>
    public enum CNHV2WorkStatusType : uint
    {
        CNHV2WorkStatusTypeOutofWork = 0,
        CNHV2WorkStatusTypeInWork = 1,
        CNHV2WorkStatusTypeRoading = 2,
        /// <summary>
        /// Undefined is placed at 0xffff rather than next in sequence, so 3 up to 65534 name no
        /// member; C# still lets such raw numbers be cast to the enum, so test outside values with
        /// Enum.IsDefined.
        /// </summary>
        CNHV2WorkStatusTypeUndefined = 0xffff,
    }

    /// <summary>
    /// Swath Type for a Guidance object.
    /// </summary>
    public enum CNHV2SwathType : uint
    {
        CNHV2SwathTypeLine = 0,
        CNHV2SwathTypeCurve = 1,
        CNHV2SwathTypePivot = 2,
        CNHV2SwathTypeSpiral = 3,
        CNHV2SwathTypeHeading = 4,
        CNHV2SwathTypePivotMultiPoint = 5,
        CNHV2SwathTypePivotByValues = 6,
        CNHV2SwathTypeFieldSwath = 7,
        CNHV2SwathTypeMultiSwath = 8,
        CNHV2SwathTypeMultiSwathPlus = 9,
        /// <summary>
        /// Unlike the other uint enums here, Undefined is the next number in sequence, 10, not
        /// 0xffff, so a swath type added after MultiSwathPlus would collide with it unless
        /// Undefined moves.
        /// </summary>
        CNHV2SwathTypeUndefined = 10,
    }

    public enum CNHV2UnloadAugerStatus : uint
    {
        CNHV2UnloadAugerStatusOffRetracted = 0,
        CNHV2UnloadAugerStatusOffExtended = 1,
        CNHV2UnloadAugerStatusOnExtended = 2,
        /// <summary>
        /// NotApplicable (3) and Undefined (0xffff) are separate values, so code that treats both
        /// as "no auger state" must test for both.
        /// </summary>
        CNHV2UnloadAugerStatusNotApplicable = 3,
        CNHV2UnloadAugerStatusUndefined = 0xffff,
    }

    public enum CNHV2WindDirection : uint
    {
        CNHV2WindDirectionNorth = 0,
        CNHV2WindDirectionNorthEast = 1,
        CNHV2WindDirectionEast = 2,
        CNHV2WindDirectionSouthEast = 3,
        CNHV2WindDirectionSouth = 4,
        CNHV2WindDirectionSouthWest = 5,
        CNHV2WindDirectionWest = 6,
        CNHV2WindDirectionNorthWest = 7,
        /// <summary>
        /// The compass members 0 to 7 run clockwise in eighth turns, so value * 45 gives the
        /// bearing, e.g. SouthWest 5 gives 225 degrees; None, Unknown and Undefined fall outside
        /// that range and must be filtered out before such arithmetic.
        /// </summary>
        CNHV2WindDirectionNone = 8,
        CNHV2WindDirectionUnknown = 9,
        CNHV2WindDirectionUndefined = 0xffff,
    }

    /// <summary>
    /// Internal and backed by the default int, unlike the public uint enums above, so only code in
    /// this assembly can use it.
    /// </summary>
    internal enum CalibrationMode
    {
        Grain = 0,
        Cane = 1,
        Forage = 2,
    }
}
