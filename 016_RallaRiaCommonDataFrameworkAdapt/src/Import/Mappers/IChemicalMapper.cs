/*
 * Declares mapping of ADAPT Product objects to JOD.Chemical in two ways: one product with an
 * optional carrier flag that defaults to false, or a list with a Context value. The Catalog comes
 * first in both.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
    public interface IChemicalMapper {
        JOD.Chemical Map(Catalog catalog, Product product, bool isCarrier = false);
        List<JOD.Chemical> Map(Catalog catalog, List<Product> products, Context isSetupOrDoc);
    }
}
