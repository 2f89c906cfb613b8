/*
 * Converts a setup-model machine definition into its card-model form by passing its settings and
 * operation configurations to two injected mappers and wrapping both results in a new definition.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class MachineDefinitionMapper : IMachineDefinitionMapper
    {
        private readonly IMachineSettingsMapper _machineSettingsMapper;
        private readonly IOperationConfigsMapper _operationConfigsMapper;

        /// <summary>
        /// The parameterless constructor wires in the default mappers, while the second constructor
        /// lets callers supply other implementations; arguments are stored unchecked, so each must
        /// be non-null before Map runs.
        /// </summary>
        public MachineDefinitionMapper() : this(new MachineSettingsMapper(), new OperationConfigsMapper()) { }
        public MachineDefinitionMapper(IMachineSettingsMapper machineSettingsMapper, IOperationConfigsMapper operationConfigsMapper)
        {
            _machineSettingsMapper = machineSettingsMapper;
            _operationConfigsMapper = operationConfigsMapper;
        }

        public CardModel.SetupModel.MachineDefinition Map(ObjectModel.Setup.MachineDefinition machineDefinition)
        {
            // A missing definition yields null rather than an empty object, so callers must treat
            // null as absent.
            if (machineDefinition == null)
                return null;

            // Nested values are handed over as they are, nulls included; the settings mapper
            // returns null for null input.
            return new RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.MachineDefinition
            {
                MachineSettings = _machineSettingsMapper.Map(machineDefinition.MachineSettings),
                OperationConfigs = _operationConfigsMapper.Map(machineDefinition.OperationConfigs)
            };
        }
    }
}
