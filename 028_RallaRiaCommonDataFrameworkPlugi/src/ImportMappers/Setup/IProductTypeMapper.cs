/*
 * Contract mapping IProductType items to ProductType objects, as a list or one at a time; unlike
 * the chemical and fertilizer type mappers, it takes no setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IProductTypeMapper
    {
        IList<ProductType> Map(IList<IProductType> productTypes);
        ProductType Map(IProductType productType);
    }
}
