/*
 * Contract for mapping fertilizer types, given as IProductType, into ProductType objects, either
 * as a list or one at a time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IFertilizerTypeMapper
    {
        List<ProductType> Map(IList<IProductType> fertilizerTypes, ISetupModel setupModel);
        ProductType Map(IProductType fertilizerType, ISetupModel setupModel);
    }
}
