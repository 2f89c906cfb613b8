/*
 * Declares mapping setup-model crops to ADAPT Crop objects, singly or as a list, with a Catalog
 * and a setup-or-documentation Context passed to each call.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ICropMapper
    {
        List<Crop> Map(IEnumerable<ObjectModel.Setup.Crop> cdfCrops, Catalog catalog, Context isSetupOrDoc);
        Crop Map(ObjectModel.Setup.Crop cdfCrop, Catalog catalog, Context isSetupOrDoc);
    }
}
