/*
 * Converts setup-model machine settings into the card-model form. Offsets are copied through an
 * offsets mapper and the hitch type through a defined-value-representation mapper.
 * MachineDefinitionMapper uses it by default for its MachineSettings part.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class MachineSettingsMapper : IMachineSettingsMapper
    {
        private readonly IOffsetsMapper _offsetsMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;

        /// <summary>
        /// Default wiring; the second constructor accepts substitutes and stores them without null
        /// checks.
        /// </summary>
        public MachineSettingsMapper() : this(new OffsetsMapper(), new DefinedValueRepresentationMapper()) { }

        public MachineSettingsMapper(IOffsetsMapper offsetsMapper, IDefinedValueRepresentationMapper definedValueRepresentationMapper)
        {
            _offsetsMapper = offsetsMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
        }

        public CardModel.SetupModel.MachineSettings Map(ObjectModel.Setup.MachineSettings machineDefinitionMachineSettings)
        {
            // Null input returns null, so a definition without settings maps to one whose
            // MachineSettings is null.
            if (machineDefinitionMachineSettings == null) return null;

            // Offsets and hitch type are passed on even when null, leaving null handling to the
            // two sub-mappers.
            return new RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.MachineSettings
            {
                Offsets = _offsetsMapper.Map(machineDefinitionMachineSettings.Offsets),
                _HitchType = _definedValueRepresentationMapper.Map(machineDefinitionMachineSettings.HitchType)
            };
        }
    }
}
