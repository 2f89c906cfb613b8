/*
 * Maps a source boundary type to the framework type using the same six pairs as
 * BoundaryTypeConverter. For any other value it throws NotSupportedException instead of
 * substituting a default.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    public class BoundaryTypeMapper : IBoundaryTypeMapper
    {
        public BoundaryType Map(RCD.Models.RCD.Enums.BoundaryType eicBoundaryType)
        {
            switch (eicBoundaryType)
            {
                case RCD.Models.RCD.Enums.BoundaryType.NonDriven:
                    return BoundaryType.Unworked;
                case RCD.Models.RCD.Enums.BoundaryType.DrivenHeadland:
                    return BoundaryType.WorkedHeadland;
                case RCD.Models.RCD.Enums.BoundaryType.Exterior:
                    return BoundaryType.Outline;
                case RCD.Models.RCD.Enums.BoundaryType.Arbitrary:
                    return BoundaryType.OffsetHeadland;
                case RCD.Models.RCD.Enums.BoundaryType.NormalBypass:
                    return BoundaryType.OffsetBypass;
                case RCD.Models.RCD.Enums.BoundaryType.TramLines:
                    return BoundaryType.Tramline;
                default:
                    // The interpolated enum shows its member name, or its number when the value
                    // has no name.
                    throw new NotSupportedException($"Not supported boundary type {eicBoundaryType}");

            }
        }
    }
}
