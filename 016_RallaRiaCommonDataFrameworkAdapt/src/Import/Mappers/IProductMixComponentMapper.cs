/*
 * Declares conversion of ADAPT product components into product mix components, as a whole list or
 * one component at a time, with the catalog first.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ADM = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductMixComponentMapper
    {
        List<ProductMixComponent> Map(ADM.ADM.Catalog catalog, List<ADM.Products.ProductComponent> productComponents);

        /// <summary>
        /// The isCarrier flag defaults to false when omitted; the list overload has no such flag.
        /// </summary>
        ProductMixComponent Map(ADM.ADM.Catalog catalog, ADM.Products.ProductComponent productComponent, bool isCarrier = false);
    }
}
