/*
 * Extends the base implement definition mapping with swath look-ahead times. The base class builds
 * the definition with its automation and implement settings, and this class then maps the swath
 * settings and attaches the result. The short constructor builds default automation and swath
 * mappers and takes the implement settings mapper from the mapper factory.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ImplementDefinition2630Mapper : ImplementDefinitionMappperBase
    {
        private readonly IImplementSwathSettingsMapper _implementSwathSettingsMapper;

        public ImplementDefinition2630Mapper(IRcdModelFactory factory, IMapperFactory mapperFactory)
            : this(factory, new ImplementAutomationSettingsMapper(factory), mapperFactory.CreateImplementSettingsMapper(factory), new ImplementSwathSettingsMapper(factory))
        {
        }

        public ImplementDefinition2630Mapper(IRcdModelFactory factory, IImplementAutomationSettingsMapper implementAutomationSettingsMapper,
            IImplementSettingsMapper implementSettingsMapper, IImplementSwathSettingsMapper implementSwathSettingsMapper)
            : base(factory, implementAutomationSettingsMapper, implementSettingsMapper)
        {
            _implementSwathSettingsMapper = implementSwathSettingsMapper;
        }

        protected override IImplementDefinition CreateImplementDefinition(ImplementDefinition cdfImplementDefinition, ISetup setup)
        {
            // The base version runs first, so every base field is already filled before the swath
            // data is added.
            var implementDefinition = base.CreateImplementDefinition(cdfImplementDefinition, setup);
            var swathLookAheadTimes = _implementSwathSettingsMapper.Map(cdfImplementDefinition.SwathSettings);
            // An empty result leaves SwathLookAheadTimes as the base mapping created it, instead
            // of assigning an empty collection.
            if (swathLookAheadTimes.Count > 0)
            {
                implementDefinition.SwathLookAheadTimes = swathLookAheadTimes;
            }
            return implementDefinition;
        }
    }
}
