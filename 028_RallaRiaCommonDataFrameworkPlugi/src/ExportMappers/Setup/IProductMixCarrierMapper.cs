/*
 * Builds an RCD IProductMixCarrier from one ProductMixComponent, given the whole Products
 * container and an ISetup as well.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IProductMixCarrierMapper
    {
        IProductMixCarrier Map(ProductMixComponent productMixComponent, Products products, ISetup setup);
    }
}
