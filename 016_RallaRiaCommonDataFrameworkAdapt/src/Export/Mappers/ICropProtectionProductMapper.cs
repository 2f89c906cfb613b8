/*
 * Declares mapping setup-model Chemical objects to ADAPT CropProtectionProduct objects, one at a
 * time or as a list, given a Catalog and a setup-or-documentation Context.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ICropProtectionProductMapper
    {
        List<CropProtectionProduct> Map(Catalog catalog, List<Chemical> chemicals, Context isSetupOrDoc);
        CropProtectionProduct Map(Catalog catalog, Chemical chemical, Context isSetupOrDoc);
    }
}
