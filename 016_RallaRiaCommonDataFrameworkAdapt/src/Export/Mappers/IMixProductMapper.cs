/*
 * Declares mapping of JOD.ProductMix objects to ADAPT MixProduct objects, either one or a list,
 * with each call taking the Catalog first and a Context last.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IMixProductMapper {
        List<MixProduct> Map(Catalog catalog, List<JOD.ProductMix> productMixes, Context isSetupOrDoc);
        MixProduct Map(Catalog catalog, JOD.ProductMix productMix, Context isSetupOrDoc);
    }
}
