/*
 * Converts an imported machine definition into the framework's MachineDefinition by handing its
 * machine settings and operation configs to two injected sub-mappers and combining their results.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class MachineDefinitionMapper : IMachineDefinitionMapper
    {
        private readonly IMachineSettingsMapper _machineSettingsMapper;
        private readonly IOperationConfigsMapper _operationConfigsMapper;

        /// <summary>
        /// Wires in the default concrete sub-mappers. The other constructor lets callers supply
        /// substitutes.
        /// </summary>
        public MachineDefinitionMapper() : this(new MachineSettingsMapper(), new OperationConfigsMapper())
        {
        }

        public MachineDefinitionMapper(IMachineSettingsMapper machineSettingsMapper, IOperationConfigsMapper operationConfigsMapper)
        {
            _machineSettingsMapper = machineSettingsMapper;
            _operationConfigsMapper = operationConfigsMapper;
        }

        public MachineDefinition Map(CardModel.SetupModel.MachineDefinition gen4MachineDefinition, ISetupModel comSetupModel)
        {
            // A missing source definition yields null instead of an empty MachineDefinition, so
            // callers must check for null.
            if (gen4MachineDefinition == null)
            {
                return null;
            }

            // Only the settings mapper receives the setup model. Operation configs are mapped from
            // the source alone.
            return new MachineDefinition
            {
                MachineSettings = _machineSettingsMapper.Map(gen4MachineDefinition.MachineSettings, comSetupModel),
                OperationConfigs = _operationConfigsMapper.Map(gen4MachineDefinition.OperationConfigs)
            };
        }
    }
}
