/*
 * Contract that builds a ProductUse either from product info or from an operation, each time using
 * the setup model.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IProductUseMapper
    {
        ProductUse Map(IProductInfo productInfo, ISetupModel setupModel);
        ProductUse Map(IOperation operation, ISetupModel setupModel);
    }
}
