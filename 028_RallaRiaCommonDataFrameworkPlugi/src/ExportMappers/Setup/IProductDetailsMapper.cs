/*
 * Maps framework ProductDetails objects to RCD IProductDetail objects, either as a list or one at
 * a time, each call also taking an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IProductDetailsMapper
    {
        IList<IProductDetail> Map(IList<ProductDetails> productDetails, ISetup setup);

        IProductDetail Map(ProductDetails productDetails, ISetup setup);
    }
}
