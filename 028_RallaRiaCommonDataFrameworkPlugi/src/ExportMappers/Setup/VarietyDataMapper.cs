/*
 * Turns a list of varieties into variety data whose alias map links each variety Id to its
 * ShapeLookupId cast to a byte. VarietyLocatorMapper writes those bytes into raster cells.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class VarietyDataMapper : IVarietyDataMapper
    {
        private readonly IRcdModelFactory _factory;

        public VarietyDataMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        public IVarietyData Map(List<VarietyInfo> varieties)
        {
            // Null or empty input gives null, and VarietyLocatorMapper then returns no layer.
            if (varieties == null || !varieties.Any())
            {
                return null;
            }

            var productAliasMap = new Dictionary<System.Guid, byte>();
            for (int i = 0; i < varieties.Count; i++)
            {
                // Dictionary.Add throws on a repeated variety Id.
                productAliasMap.Add(varieties[i].Variety.Id, (byte)varieties[i].ShapeLookupId);
            }
            
            return _factory.CreateVarietyData(productAliasMap);
        }
    }
}
