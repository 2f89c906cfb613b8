/*
 * Converts an ADAPT GPS source value into a DefinedTypeValue of the signal-type representation,
 * picking the enumeration member through a switch.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    public class SignalTypeConverter : ISignalTypeConverter
    {
        public DefinedTypeValue Convert(GpsSourceEnum adaptValue)
        {
            // The representation is fixed; only the member varies with adaptValue.
            return new DefinedTypeValue(RepresentationInstanceList.dtSignalType, this.ConvertEnum(adaptValue));
        }

        private EnumerationMember ConvertEnum(GpsSourceEnum adaptValue)
        {
            switch (adaptValue)
            {
                // The five correction-service sources map one to one onto the signal-type members
                // with the same suffix.
                case GpsSourceEnum.WelveliaRTK:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeRTK;
                case GpsSourceEnum.WelveliaRTKX:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeRTKX;
                case GpsSourceEnum.WelveliaSF1:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeSF1;
                case GpsSourceEnum.WelveliaSF2:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeSF2;
                case GpsSourceEnum.WelveliaWAAS:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeWAAS;
                // Drawn, EstDRmode, ManualInput and SimulateMode all collapse to the single
                // Digitized member, so they can no longer be told apart after conversion.
                case GpsSourceEnum.Drawn:
                case GpsSourceEnum.EstDRmode:
                case GpsSourceEnum.ManualInput:
                case GpsSourceEnum.SimulateMode:
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeDigitized;
                default:
                    // Any other value becomes Unknown instead of throwing.
                    return DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown;
            }
        }
    }
}
