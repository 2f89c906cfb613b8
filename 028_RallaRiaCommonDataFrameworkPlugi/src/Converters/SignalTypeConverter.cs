/*
 * Turns a signal-type enumeration member into a CDF differential type by comparing its DomainTag
 * against known signal-type members. The checks run in order, the first match wins, and anything
 * unmatched is Unknown.
 */
using Cdf = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters
{
    ///<summary>
    ///Converts the SignalType from one implementation to the other
    ///</summary>
    public class SignalTypeConverter
    {
        /// <summary>
        /// Convert the dtSummarySignalType to a CDF differential type
        /// </summary>
        /// <param name="dtiSignalTypeRtk">The dtiSignalType</param>
        /// <returns>the CDF signal type</returns>
        public static Cdf.DifferentialType Convert(EnumerationMember dtiSignalTypeRtk)
        {
            // Only DomainTag is compared, so a different member instance with the same tag still
            // matches; a null argument throws here.
            if (dtiSignalTypeRtk.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeRTK.DomainTag)
            {
                return Cdf.DifferentialType.Osrov25;
            }
            if (dtiSignalTypeRtk.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeRTKX.DomainTag)
            {
                return Cdf.DifferentialType.Osrho25;
            }
            if (dtiSignalTypeRtk.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeSF1.DomainTag)
            {
                return Cdf.DifferentialType.Sfx1;
            }
            if (dtiSignalTypeRtk.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeSF2.DomainTag)
            {
                return Cdf.DifferentialType.Sfx2;
            }
            if (dtiSignalTypeRtk.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeNoDiff.DomainTag)
            {
                return Cdf.DifferentialType.Nodiff;
            }
            if (dtiSignalTypeRtk.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeWAAS.DomainTag)
            {
                return Cdf.DifferentialType.Waas;
            }
            // Reached for any member whose tag matches none of the six known signal types.
            return Cdf.DifferentialType.Unknown;
        }
    }
}
