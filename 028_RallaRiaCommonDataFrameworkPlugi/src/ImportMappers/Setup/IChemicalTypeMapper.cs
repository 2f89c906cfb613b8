/*
 * Contract for mapping chemical types, given as IProductType, into ProductType objects, either as
 * a list or one at a time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IChemicalTypeMapper
    {
        List<ProductType> Map(IList<IProductType> eicChemicalTypes, ISetupModel cdfSetupModel);
        ProductType Map(IProductType eicChemicalTypes, ISetupModel cdfSetupModel);
    }
}
