/*
 * Declares mapping setup-model CropVariety objects to ADAPT CropVarietyProduct objects, singly or
 * as a list, with a Catalog and Context. A third overload also takes a setup-model Crop.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ICropVarietyProductMapper
    {
        List<CropVarietyProduct> Map(Catalog catalog, List<CropVariety> cropVarieties, Context isSetupOrDoc);
        CropVarietyProduct Map(Catalog catalog, CropVariety cdfCropVariety, Context isSetupOrDoc);
        List<CropVarietyProduct> Map(Catalog catalog, List<CropVariety> cropVarieties, Context isSetupOrDoc, ObjectModel.Setup.Crop crop);
    }
}
