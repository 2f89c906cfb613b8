/*
 * Contract for ProductMix objects, built from a list of mixes or from a single mix, using the
 * setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IProductMixMapper
    {
        List<ProductMix> Map(IList<IProductMix> productMixes, ISetupModel setupModel);
        ProductMix Map(IProductMix productMix, ISetupModel setupModel);
        /// <summary>
        /// This overload starts from an IProductMixUse, a type from the log model namespace, rather
        /// than from a setup mix.
        /// </summary>
        ProductMix Map(IProductMixUse productMixUse, ISetupModel setupModel);
    }
}
