/*
 * Converts boundary types in both directions between the source enum and the framework enum. It
 * pairs six values one to one: NonDriven with Unworked, DrivenHeadland with WorkedHeadland,
 * Exterior with Outline, Arbitrary with OffsetHeadland, NormalBypass with OffsetBypass, and
 * TramLines with Tramline. Any of these six round-trips unchanged. Any other value falls back to
 * Outline or Exterior instead of failing, unlike BoundaryTypeMapper, which throws.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    public static class BoundaryTypeConverter
    {
        public static BoundaryType Convert(RCD.Models.RCD.Enums.BoundaryType eicBoundaryType)
        {
            // This is the fallback for values with no case. For example, an unlisted source value
            // returns Outline.
            var cdfBoundaryType = BoundaryType.Outline;
            switch (eicBoundaryType)
            {
                case RCD.Models.RCD.Enums.BoundaryType.NonDriven:
                    cdfBoundaryType = BoundaryType.Unworked;
                    break;
                case RCD.Models.RCD.Enums.BoundaryType.DrivenHeadland:
                    cdfBoundaryType = BoundaryType.WorkedHeadland;
                    break;
                // This explicit case gives the same result as the fallback.
                case RCD.Models.RCD.Enums.BoundaryType.Exterior:
                    cdfBoundaryType = BoundaryType.Outline;
                    break;
                case RCD.Models.RCD.Enums.BoundaryType.Arbitrary:
                    cdfBoundaryType = BoundaryType.OffsetHeadland;
                    break;
                case RCD.Models.RCD.Enums.BoundaryType.NormalBypass:
                    cdfBoundaryType = BoundaryType.OffsetBypass;
                    break;
                case RCD.Models.RCD.Enums.BoundaryType.TramLines:
                    cdfBoundaryType = BoundaryType.Tramline;
                    break;
            }

            return cdfBoundaryType;
        }

        public static RCD.Models.RCD.Enums.BoundaryType Convert(BoundaryType cdfBoundaryType)
        {
            // This is the fallback in the reverse direction: any framework value without a case
            // becomes Exterior.
            var eicBoundaryType = RCD.Models.RCD.Enums.BoundaryType.Exterior;
            switch (cdfBoundaryType)
            {
                // This explicit case gives the same result as the fallback.
                case BoundaryType.Outline:
                    eicBoundaryType = RCD.Models.RCD.Enums.BoundaryType.Exterior;
                    break;
                case BoundaryType.Tramline:
                    eicBoundaryType = RCD.Models.RCD.Enums.BoundaryType.TramLines;
                    break;
                case BoundaryType.Unworked:
                    eicBoundaryType = RCD.Models.RCD.Enums.BoundaryType.NonDriven;
                    break;
                case BoundaryType.WorkedHeadland:
                    eicBoundaryType = RCD.Models.RCD.Enums.BoundaryType.DrivenHeadland;
                    break;
                case BoundaryType.OffsetBypass:
                    eicBoundaryType = RCD.Models.RCD.Enums.BoundaryType.NormalBypass;
                    break;
                case BoundaryType.OffsetHeadland:
                    eicBoundaryType = RCD.Models.RCD.Enums.BoundaryType.Arbitrary;
                    break;
            }

            return eicBoundaryType;
        }
    }
}
