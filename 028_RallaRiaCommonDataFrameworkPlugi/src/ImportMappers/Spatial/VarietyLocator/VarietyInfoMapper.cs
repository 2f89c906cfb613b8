/*
 * Lists the varieties referenced by a variety data set by pairing each crop-variety Guid in its
 * alias map with its byte lookup id. Each variety is resolved through the setup model when it is
 * found there, otherwise it is represented by a placeholder.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator
{
    public class VarietyInfoMapper : IVarietyInfoMapper
    {
        public List<VarietyInfo> Map(IVarietyData varietyData, ISetupModel setupModel)
        {
            if (varietyData == null)
            {
                // Null data gives an empty list rather than null.
                return new List<VarietyInfo>();
            }

            return varietyData.ProductAliasMap.Select(kv => Map(kv, setupModel)).ToList();
        }

        private VarietyInfo Map(KeyValuePair<System.Guid, byte> varietyData, ISetupModel setupModel)
        {
            // A variety missing from the setup model becomes a new CropVariety holding only its
            // Id, so every alias still produces an entry.
            var cdfVariety = setupModel.FindCropVariety(varietyData.Key) ?? new CropVariety
            {
                Id = varietyData.Key
            };

            return new VarietyInfo
            {
                Variety = cdfVariety,
                ShapeLookupId = varietyData.Value
            };
        }
    }
}
