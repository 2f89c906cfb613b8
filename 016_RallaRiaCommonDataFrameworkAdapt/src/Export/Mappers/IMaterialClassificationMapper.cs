/*
 * Declares mapping of a nullable CDF.MaterialClassification to an ADAPT ProductFormEnum, so
 * callers are allowed to pass null.
 */
using AgGateway.ADAPT.ApplicationDataModel.Products;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IMaterialClassificationMapper {
        ProductFormEnum Map(CDF.MaterialClassification? materialClassification);
    }
}
