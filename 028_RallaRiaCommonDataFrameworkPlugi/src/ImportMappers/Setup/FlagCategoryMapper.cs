/*
 * Turns each RCD flag into a FlagCategory carrying only the base fields EntityMapper sets; no
 * setup model is involved and nothing is deduplicated.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class FlagCategoryMapper : IFlagCategoryMapper
    {
        private readonly EntityMapper _entityMapper;
 
        public FlagCategoryMapper()
        {
            _entityMapper = new EntityMapper();
        }

        public List<FlagCategory> Map(IList<IFlag> flags)
        {
            if (flags == null)
            {
                return new List<FlagCategory>();
            }

            // A null list gives an empty list; each flag goes through MapSingle, so equal IDs
            // still produce separate objects.
            return flags.Select(MapSingle).ToList();
        }

        public FlagCategory MapSingle(IFlag flag)
        {
            return _entityMapper.Map<FlagCategory>(flag);
        }
    }
}
