/*
 * Declares mapping setup-model Fertilizer objects to ADAPT CropNutritionProduct objects, one at a
 * time or as a list, given a Catalog and a setup-or-documentation Context.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ICropNutritionProductMapper
    {
        List<CropNutritionProduct> Map(Catalog catalog, List<Fertilizer> fertilizers, Context isSetupOrDoc);
        CropNutritionProduct Map(Catalog catalog, Fertilizer fertilizer, Context isSetupOrDoc);
    }
}
