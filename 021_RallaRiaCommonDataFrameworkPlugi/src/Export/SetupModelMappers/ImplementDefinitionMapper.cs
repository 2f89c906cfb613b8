/*
 * Converts a setup-model ImplementDefinition into the card-model ImplementDefinition of the same
 * name. It hands the implement settings and the operation configs to two injected mappers and puts
 * their results into one new object. The using alias makes the short name mean the setup-model
 * type, so the card-model return type is written out in full.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ImplementDefinition = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementDefinition;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ImplementDefinitionMapper : IImplementDefinitionMapper
    {
        private readonly IImplementSettingsMapper _implementSettingsMapper;
        private readonly IOperationConfigsMapper _operationConfigsMapper;

        /// <summary>
        /// Chains to the injecting constructor with the default settings and operation-config
        /// mappers.
        /// </summary>
        public ImplementDefinitionMapper() : this(new ImplementSettingsMapper(), new OperationConfigsMapper()) { }

        public ImplementDefinitionMapper(IImplementSettingsMapper implementSettingsMapper, IOperationConfigsMapper operationConfigsMapper)
        {
            _implementSettingsMapper = implementSettingsMapper;
            _operationConfigsMapper = operationConfigsMapper;
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ImplementDefinition Map(
            ImplementDefinition implementDefinition)
        {
            // A null definition maps to null rather than to an empty card-model object, and
            // neither sub-mapper is called.
            if (implementDefinition == null)
            {
                return null;
            }
            return new CardModel.SetupModel.ImplementDefinition()
            {
                ImplementSettings = _implementSettingsMapper.Map(implementDefinition.ImplementSettings),
                OperationConfigs = _operationConfigsMapper.Map(implementDefinition.OperationConfigs)
            };
        }
    }
}
