/*
 * Converts a common-model RTK radio into its protobuf form. The channel, network and time slot
 * values are copied directly, while frequency, operating mode and radio type pass through injected
 * representation mappers. RTKBaseStationMapper calls it for stations whose Item is a radio.
 */
using CommonDataFrameworkMapperPluginInterface.Interfaces;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ComRTKRadio = RallaRia.CommonDataFramework.ObjectModel.Setup.RTKRadio;
using ProtobufRTKRadio = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RTKRadio;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class RTKRadioMapper : IRTKRadioMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentation;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;

        /// <summary>
        /// Supplies the standard number and defined-value representation mappers.
        /// </summary>
        public RTKRadioMapper() : this(new VariableNumberRepresentationMapper(), new DefinedValueRepresentationMapper())
        { }

        public RTKRadioMapper(
            IVariableNumberRepresentationMapper variableNumberRepresentation,
            IDefinedValueRepresentationMapper definedValueRepresentationMapper)
        {
            _variableNumberRepresentation = variableNumberRepresentation;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
        }

        public ProtobufRTKRadio Map(ComRTKRadio rtkRadio)
        {
            // A null radio maps to null rather than to an empty protobuf object.
            if (rtkRadio == null)
            {
                return null;
            }

            // Channel and TimeSlot keep their Specified flags from the source, so an unset channel
            // stays marked unset. One defined-value mapper serves both operating mode and radio
            // type.
            return new ProtobufRTKRadio()
            {
                Channel = rtkRadio.Channel,
                ChannelSpecified = rtkRadio.ChannelSpecified,
                NetworkId = rtkRadio.NetworkId,
                TimeSlot = rtkRadio.TimeSlot,
                TimeSlotSpecified = rtkRadio.TimeSlotSpecified,
                _Frequency = _variableNumberRepresentation.Map(rtkRadio.Frequency),
                _OperatingMode = _definedValueRepresentationMapper.Map(rtkRadio.OperatingMode),
                _RadioType = _definedValueRepresentationMapper.Map(rtkRadio.RadioType)
            };
        }
    }
}
