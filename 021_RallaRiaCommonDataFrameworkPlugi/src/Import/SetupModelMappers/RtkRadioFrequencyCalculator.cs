/*
 * Turns an RTK radio type and a channel number into a radio-channel frequency in MHz, using a
 * linear formula for each of three known band types and 0 for any other type.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;
using RepresentationEnumerationInstances = RallaRia.Representation.RepresentationSystem.RepresentationInstanceList;
using DefinedEnumerationInstances = RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class RtkRadioFrequencyCalculator : IRtkRadioFrequencyCalculator
    {
        public VariableNumberRepresentation Calculate(DefinedValueRepresentation rtkRadioType, ushort channel)
        {
            // Stays 0 when the radio type is null, empty or none of the three bands, and that 0 is
            // still returned with the MHz unit.
            var calculatedValue = 0D;

            if (rtkRadioType != null &&
                !string.IsNullOrEmpty(rtkRadioType.Value))
            {
                var dtiRtkRadioType = rtkRadioType.Value;
                // Example: channel 100 gives 100 × 0.00625 + 435 = 435.625.
                if (dtiRtkRadioType == DefinedEnumerationInstances.dti4xxMHz.DomainId)
                    calculatedValue = (channel * 0.00625) + 435.0;
                // Channel 1 is the band start, so channel 3 gives 2 × 0.025 + 869.4125 = 869.4625;
                // channel 0 gives -1 × 0.025 + 869.4125 = 869.3875.
                if (dtiRtkRadioType == DefinedEnumerationInstances.dti869MHz.DomainId)
                    calculatedValue = ((channel - 1) * 0.025) + 869.4125;
                // Uses integer arithmetic before the conversion to double: channel 5 gives 4 × 2 +
                // 902 = 910.
                if (dtiRtkRadioType == DefinedEnumerationInstances.dti900MHz.DomainId)
                    calculatedValue = ((channel - 1) * 2) + 902;
            }

            return new VariableNumberRepresentation()
                   {
                       Representation = RepresentationEnumerationInstances.vrRadioChannelFrequency.DomainId,
                       Value = calculatedValue,
                       SourceUnit = "MHz"
                   };
        }
    }
}
