/*
 * Converts gen4 machine settings into a new common MachineSettings object. HitchType comes from
 * the defined-value-representation mapper and Offsets from the machine-offsets mapper, which is
 * the only part that receives the common setup model. Nothing is looked up in or added to the
 * setup model here, so each call builds a fresh instance.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using MachineSettings = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineSettings;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class MachineSettingsMapper : IMachineSettingsMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IMachineOffsetsMapper _machineOffsetsMapper;

        public MachineSettingsMapper()
            : this(new DefinedValueRepresentationMapper(), new MachineOffsetsMapper())
        {
        }

        public MachineSettingsMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IMachineOffsetsMapper machineOffsetsMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _machineOffsetsMapper = machineOffsetsMapper;
        }

        public MachineSettings Map(CardModel.SetupModel.MachineSettings gen4MachineSettings, ObjectModel.Setup.ISetupModel comSetupModel)
        {
            // Null input maps to null rather than to an empty settings object.
            if (gen4MachineSettings == null) return null;

            return new MachineSettings()
            {
                HitchType = _definedValueRepresentationMapper.Map(gen4MachineSettings._HitchType),
                Offsets = _machineOffsetsMapper.Map(gen4MachineSettings.Offsets, comSetupModel)
            };
        }
    }
}
