/*
 * Declares one call that returns ADAPT ProductComponent objects for a list of mix components. The
 * carrier component is passed as its own argument, together with the Catalog and a Context.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using System.Collections.Generic;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IMixProductComponentMapper {
        List<ProductComponent> Map(Catalog catalog, List<CDF.ProductMixComponent> productMixComponents, CDF.ProductMixComponent carrier, Context isSetupOrDoc);
    }
}
