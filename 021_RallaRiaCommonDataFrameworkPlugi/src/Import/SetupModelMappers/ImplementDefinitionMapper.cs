/*
 * Converts a template implement definition into an sdk ImplementDefinition by handing its two
 * parts to injected mappers: the settings mapper, which also receives the shared sdk setup model,
 * and the operation-configs mapper, which gets only the configs.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using template = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using sdk = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ImplementDefinitionMapper : IImplementDefinitionMapper
    {
        private readonly IImplementSettingsMapper _implementSettingsMapper;
        private readonly IOperationConfigsMapper _operationConfigsMapper;

        /// <summary>
        /// The parameterless constructor wires the default concrete mappers, and the second
        /// constructor lets callers supply their own.
        /// </summary>
        public ImplementDefinitionMapper()
            : this(new ImplementSettingsMapper(), new OperationConfigsMapper())
        {
        }

        public ImplementDefinitionMapper(
            IImplementSettingsMapper implementSettingsMapper,
            IOperationConfigsMapper operationConfigsMapper)
        {
            _implementSettingsMapper = implementSettingsMapper;
            _operationConfigsMapper = operationConfigsMapper;
        }

        public sdk.ImplementDefinition Map(template.ImplementDefinition gen4ImplementDefinition, ISetupModel comSetupModel)
        {
            // A null source gives null rather than an empty definition, so callers must handle a
            // null result.
            if (gen4ImplementDefinition == null)
            {
                return null;
            }

            var comImplementDefinition = new sdk.ImplementDefinition
            {
                ImplementSettings = _implementSettingsMapper.Map(gen4ImplementDefinition.ImplementSettings, comSetupModel),
                OperationConfigs = _operationConfigsMapper.Map(gen4ImplementDefinition.OperationConfigs)
            };

            return comImplementDefinition;
        }
    }
}
