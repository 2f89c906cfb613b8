/*
 * Declares translating an ADAPT product form enum value into a MaterialClassification, one value
 * in and one out.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMaterialClassificationMapper
    {
        MaterialClassification Map(AdaptApplicationDataModel.Products.ProductFormEnum formType);
    }
}
