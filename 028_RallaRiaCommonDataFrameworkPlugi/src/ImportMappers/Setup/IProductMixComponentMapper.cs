/*
 * Contract for ProductMixComponent objects: it maps a list of mix components in one call, or
 * builds a single component from a mix carrier.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IProductMixComponentMapper
    {
        List<ProductMixComponent> MapComponents(IList<IProductMixComponent> components, ISetupModel setupModel);
        ProductMixComponent MapCarrier(IProductMixCarrier carrier, ISetupModel setupModel);
    }
}
