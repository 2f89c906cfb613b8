/*
 * Converts object-model flag categories into RCD flag entities. Each entity is built by the
 * factory from the category id and a cleaned name, passed through the entity mapper, and appended
 * to the setup's flag list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class FlagMapper : IFlagMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        public FlagMapper(IRcdModelFactory factory)
            : this(factory, new EntityMapper())
        {

        }

        public FlagMapper(IRcdModelFactory factory, IEntityMapper entityMapper)
        {
            _factory = factory;
            _entityMapper = entityMapper;
        }

        public IList<IFlag> Map(IList<ObjectModel.Setup.FlagCategory> flagCategories, ISetup setup)
        {
            // A null input yields an empty list and leaves the setup untouched.
            if (flagCategories == null)
            {
                return new List<IFlag>();
            }

            return flagCategories.Select(f => Map(f, setup)).ToList();
        }

        private IFlag Map(ObjectModel.Setup.FlagCategory flagCategory, ISetup setup)
        {
            if (setup.Flags == null)
            {
                setup.Flags = new List<IFlag>();
            }

            // Names are captured before the add, so the mapper sees flags already on the setup,
            // including those added earlier in this call, but not the new flag.
            var existingFlagEntityNames = setup.Flags.Select(f => f.Name).ToList();

            var flagEntity = _factory.CreateFlag(flagCategory.Id, NameSanitizer.Clean(flagCategory.Name));
            _entityMapper.Map(flagCategory, flagEntity, existingFlagEntityNames);
            setup.Flags.Add(flagEntity);

            return flagEntity;
        }
    }
}
