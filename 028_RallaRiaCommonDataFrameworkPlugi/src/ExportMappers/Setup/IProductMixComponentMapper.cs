/*
 * Declares the contract for turning a list of ProductMixComponent objects into
 * IProductMixComponent results, with an ISetup given as context.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IProductMixComponentMapper
    {
        IList<IProductMixComponent> Map(IList<ProductMixComponent> productMixComponents, ISetup setup);
    }
}
