/*
 * Converts a nullable material classification into an ADAPT product form: Liquid maps to Liquid,
 * Dry to Solid and Gas to Gas.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ProductFormEnum = AgGateway.ADAPT.ApplicationDataModel.Products.ProductFormEnum;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MaterialClassificationMapper : IMaterialClassificationMapper
    {
        public ProductFormEnum Map(MaterialClassification? materialClassification)
        {
            if (materialClassification != null)
            {
                switch (materialClassification.GetValueOrDefault())
                {
                    case MaterialClassification.Liquid:
                        return ProductFormEnum.Liquid;

                    case MaterialClassification.Dry:
                        return ProductFormEnum.Solid;

                    case MaterialClassification.Gas:
                        return ProductFormEnum.Gas;
                }
            }
            // A null classification, or any value outside the three handled cases, falls through
            // to Unknown, so callers always get a form rather than null.
            return ProductFormEnum.Unknown;
        }
    }
}
