/*
 * Declares three ways to build a Products container from the ADAPT catalog: from one product, from
 * the catalog alone, or from a sequence of related products.
 */
using IAgAdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductsMapper
    {
        Products Map(IAgAdaptApplicationDataModel.ADM.Catalog catalog, IAgAdaptApplicationDataModel.Products.Product product);
        /// <summary>
        /// Maps one product to a single UniqueEntity instead of a Products container.
        /// </summary>
        UniqueEntity MapSingle(IAgAdaptApplicationDataModel.ADM.Catalog catalog, IAgAdaptApplicationDataModel.Products.Product product);
        Products Map(IAgAdaptApplicationDataModel.ADM.Catalog catalog);
        Products Map(IAgAdaptApplicationDataModel.ADM.Catalog catalog, IEnumerable<IAgAdaptApplicationDataModel.Products.Product> relatedProducts);
    }
}
