/*
 * Maps a source implement definition to a new factory-created target definition, filling the
 * automation settings and implement settings through injected mappers. Map does the null check and
 * then delegates to the virtual CreateImplementDefinition. Derived mappers override that method to
 * add more data after calling the base version.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ImplementDefinitionMappperBase : IImplementDefinitionMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IImplementAutomationSettingsMapper _implementAutomationSettingsMapper;
        private readonly IImplementSettingsMapper _implementSettingsMapper;

        public ImplementDefinitionMappperBase(IRcdModelFactory factory, IMapperFactory mapperFactory)
            : this(factory, new ImplementAutomationSettingsMapper(factory), mapperFactory.CreateImplementSettingsMapper(factory))
        {
        }

        /// <summary>
        /// Protected so that derived mappers can pass in their own collaborators. Outside callers
        /// use the public constructor, which builds the automation mapper and gets the settings
        /// mapper from the mapper factory.
        /// </summary>
        protected ImplementDefinitionMappperBase(IRcdModelFactory factory, IImplementAutomationSettingsMapper implementAutomationSettingsMapper, IImplementSettingsMapper implementSettingsMapper)
        {
            _factory = factory;
            _implementAutomationSettingsMapper = implementAutomationSettingsMapper;
            _implementSettingsMapper = implementSettingsMapper;
        }

        public IImplementDefinition Map(ImplementDefinition cdfImplementDefinition, ISetup setup)
        {
            if (cdfImplementDefinition == null)
            {
                return null;
            }

            return CreateImplementDefinition(cdfImplementDefinition, setup);
        }

        protected virtual IImplementDefinition CreateImplementDefinition(ImplementDefinition cdfImplementDefinition, ISetup setup)
        {
            var implementDefinition = _factory.CreateImplementDefinition();
            // Automation settings are mapped only when they exist and have a boundary sequence;
            // otherwise the property is left as the factory created it.
            if (cdfImplementDefinition.ImplementAutomationSettings?.BoundarySequence != null)
            {
                implementDefinition.AutomationSettings = _implementAutomationSettingsMapper.Map(cdfImplementDefinition.ImplementAutomationSettings, setup);
            }

            // Implement settings are always passed to the mapper, even when the source value is
            // null.
            implementDefinition.ImplementSettings = _implementSettingsMapper.Map(cdfImplementDefinition.ImplementSettings);

            return implementDefinition;
        }
    }
}
