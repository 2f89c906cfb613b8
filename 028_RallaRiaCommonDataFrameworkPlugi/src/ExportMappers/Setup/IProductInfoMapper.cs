/*
 * Converts one framework ProductUse into an RCD IProductInfo, with no ISetup argument.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IProductInfoMapper
    {
        IProductInfo Map(ProductUse productUse);
    }
}
