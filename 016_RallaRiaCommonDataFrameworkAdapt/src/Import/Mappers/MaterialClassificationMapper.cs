/*
 * Translates an ADAPT product form into the internal material classification.
 */
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class MaterialClassificationMapper : IMaterialClassificationMapper
    {
        public MaterialClassification Map(ProductFormEnum formType)
        {
            switch (formType)
            {
                // Solid is reported as Dry, the only listed form whose name changes.
                case ProductFormEnum.Solid:
                    return MaterialClassification.Dry;
                case ProductFormEnum.Liquid:
                    return MaterialClassification.Liquid;
                case ProductFormEnum.Gas:
                    return MaterialClassification.Gas;
                // Any other form value becomes Unknown rather than throwing.
                default:
                    return MaterialClassification.Unknown;
            }
        }
    }
}
