/*
 * Maps a defined-type value describing a GPS signal source to the ADAPT GpsSourceEnum for export.
 * The input must carry a representation with DomainTag 1028; null, or any other representation,
 * gives Unknown. The enumeration member is then compared by DomainTag against signal-type entries
 * in turn, and a member matching none of them falls through to Sextant.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public class GpsSourceTypeConverter : IGpsSourceTypeConverter
    {
        public GpsSourceEnum Convert(DefinedTypeValue cdfValue)
        {
            // Null is tested first, so Representation is only read on a real value.
            if (cdfValue == null || cdfValue.Representation.DomainTag != 1028L)
            {
                return GpsSourceEnum.Unknown;
            }

            var cdfSourceType = cdfValue.EnumerationMember;
            if (cdfSourceType.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeRTK.DomainTag)
            {
                return GpsSourceEnum.RTK;
            }
            if (cdfSourceType.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeRTKX.DomainTag)
            {
                return GpsSourceEnum.RTKX;
            }
            if (cdfSourceType.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeSF1.DomainTag)
            {
                return GpsSourceEnum.SF1;
            }
            if (cdfSourceType.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeSF2.DomainTag)
            {
                return GpsSourceEnum.SF2;
            }
            // Digitized signals come out as FieldMapped.
            if (cdfSourceType.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeDigitized.DomainTag)
            {
                return GpsSourceEnum.FieldMapped;
            }
            // NoDiff and Unknown signals both collapse to GpsSourceEnum.Unknown.
            if (cdfSourceType.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeNoDiff.DomainTag)
            {
                return GpsSourceEnum.Unknown;
            }
            if (cdfSourceType.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown.DomainTag)
            {
                return GpsSourceEnum.Unknown;
            }
            if (cdfSourceType.DomainTag == DefinedTypeEnumerationInstanceList.dtiSignalTypeWAAS.DomainTag)
            {
                return GpsSourceEnum.WAAS;
            }
            // Sextant, not Unknown, is the catch-all. For example, a member whose DomainTag is
            // outside the eight checked ones returns Sextant.
            return GpsSourceEnum.Sextant;
        }
    }
}
