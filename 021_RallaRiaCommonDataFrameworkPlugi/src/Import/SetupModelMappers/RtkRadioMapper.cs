/*
 * Converts a card-model RTK radio into the setup-model RTKRadio, reading the input in one of two
 * ways depending on the file schema version. For version 1.0 to 1.3 files whose Channel is 0 but
 * that carry a frequency, the frequency's Value is taken as the channel, and the real frequency is
 * computed by the injected calculator. Otherwise the channel and frequency are copied. The
 * frequency and both defined values then pass through the injected representation mappers.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class RtkRadioMapper : IRtkRadioMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentation;
        private readonly IRtkRadioFrequencyCalculator _rtkRadioFrequencyCalculator;
        /// <summary>
        /// Builds the default collaborators; the other constructor takes them from the caller.
        /// </summary>
        public RtkRadioMapper()
            : this(new VariableNumberRepresentationMapper(),
                new DefinedValueRepresentationMapper(),
                new RtkRadioFrequencyCalculator())
        { }

        public RtkRadioMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
            IDefinedValueRepresentationMapper definedValueRepresentation,
            IRtkRadioFrequencyCalculator rtkRadioFrequencyCalculator)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _definedValueRepresentation = definedValueRepresentation;
            _rtkRadioFrequencyCalculator = rtkRadioFrequencyCalculator;
        }       

        public ObjectModel.Setup.RTKRadio Map(RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RTKRadio rtkRadio, FileSchemaContentVersionInfoType setupFileFileSchemaVersion)
        {
            if (rtkRadio == null)
                return null;

            // Stays null unless the frequency is calculated, so ChannelSpecified falls back to the
            // input's own flag in the copy path.
            bool? calculatedChannelSpecifiedBasedOnVersion = null;
            ushort? actualChannelBasedOnVersion;
            RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.VariableNumberRepresentation actualFrequencyBasedOnVersion;
            if (ShouldCalculateFrequency(setupFileFileSchemaVersion, rtkRadio))
            {
                //This is only for version 1.3 and below.
                actualChannelBasedOnVersion = (ushort)rtkRadio._Frequency.Value;
                // Example: version 1.2, Channel 0, frequency Value 3 and radio type dti869MHz give
                // channel 3 and 869.4625 MHz, with ChannelSpecified forced to true.
                actualFrequencyBasedOnVersion = _rtkRadioFrequencyCalculator.Calculate(rtkRadio._RadioType, actualChannelBasedOnVersion.Value);
                calculatedChannelSpecifiedBasedOnVersion = true;
            }
            else
            {
                actualChannelBasedOnVersion = rtkRadio.Channel;
                actualFrequencyBasedOnVersion = rtkRadio._Frequency;
            }

            // The radio type is mapped from the same input field used for the calculation, so the
            // output RadioType matches the band the frequency was computed for.
            return new ObjectModel.Setup.RTKRadio
            {
                Channel = actualChannelBasedOnVersion.Value,
                ChannelSpecified = calculatedChannelSpecifiedBasedOnVersion ?? rtkRadio.ChannelSpecified,
                NetworkId = rtkRadio.NetworkId,
                TimeSlot = rtkRadio.TimeSlot,
                TimeSlotSpecified = rtkRadio.TimeSlotSpecified,
                Frequency = _variableNumberRepresentationMapper.Map(actualFrequencyBasedOnVersion),
                OperatingMode = _definedValueRepresentation.Map(rtkRadio._OperatingMode),
                RadioType = _definedValueRepresentation.Map(rtkRadio._RadioType)
            };

        }

        /// <summary>
        /// True only when all five conditions hold: a version is present, its major is 1, its minor
        /// is at most 3, a frequency is given and Channel is 0. A null version, version 2.0, or
        /// version 1.3 with a nonzero channel all return false.
        /// </summary>
        private static bool ShouldCalculateFrequency(FileSchemaContentVersionInfoType setupFileFileSchemaVersion, RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RTKRadio rtkRadio)
        {
            return ((setupFileFileSchemaVersion?.FileSchemaContentVersion != null &&
                setupFileFileSchemaVersion.FileSchemaContentVersion.major == 1 &&
                setupFileFileSchemaVersion.FileSchemaContentVersion.minor <= 3 &&
                rtkRadio._Frequency != null &&
                rtkRadio.Channel == 0));
        }
    }
}
