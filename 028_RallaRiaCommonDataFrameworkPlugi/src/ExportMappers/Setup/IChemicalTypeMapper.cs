/*
 * Maps framework ProductType values to RCD IProductType, either as a list or singly. The
 * parameters are named for chemical types, but the types are the shared product-type ones.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IChemicalTypeMapper
    {
        IList<IProductType> Map(IList<ProductType> chemicalTypes, ISetup setup);

        IProductType Map(ProductType chemicalType, ISetup setup);
    }
}
