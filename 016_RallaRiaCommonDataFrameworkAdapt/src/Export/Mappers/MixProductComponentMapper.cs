/*
 * Builds the ADAPT product components of a mix from its source components and an optional carrier.
 * Each component is resolved to a catalog product, through the crop protection mapper for
 * chemicals or the crop nutrition mapper for fertilizers. Its solution rate becomes the component
 * quantity. The carrier is added last and flagged as carrier, and a chemical carrier's product is
 * also put in the carrier diluent category.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Chemical = RallaRia.CommonDataFramework.ObjectModel.Setup.Chemical;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MixProductComponentMapper : IMixProductComponentMapper
    {
        private readonly ICropProtectionProductMapper _cropProtectionProductMapper;
        private readonly ICropNutritionProductMapper _cropNutritionProductProductMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public MixProductComponentMapper()
            : this(new NumericRepresentationValueMapper(), new CropProtectionProductMapper(), new CropNutritionProductMapper())
        {
        }

        public MixProductComponentMapper(INumericRepresentationValueMapper numericRepresentationValueMapper, ICropProtectionProductMapper cropProtectionProductMapper, ICropNutritionProductMapper cropNutritionProductProductMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _cropProtectionProductMapper = cropProtectionProductMapper;
            _cropNutritionProductProductMapper = cropNutritionProductProductMapper;
        }

        /// <summary>
        /// Returns null for a null list. Null entries are dropped, so three components with one
        /// null give two entries, plus one more when a carrier is given.
        /// </summary>
        public List<ProductComponent> Map(Catalog catalog, List<ProductMixComponent> productMixComponents, ProductMixComponent carrier, Context isSetupOrDoc)
        {
            if (productMixComponents == null)
            {
                return null;
            }
            var components = productMixComponents.Where(x => x != null).Select(x => Map(catalog, x, isSetupOrDoc)).ToList();
            if (carrier != null)
            {
                components.Add(Map(catalog, carrier, isSetupOrDoc, true));
            }
            return components;
        }

        /// <summary>
        /// Every component is marked as a product; IsCarrier is true only for the call made for the
        /// carrier.
        /// </summary>
        private ProductComponent Map(Catalog catalog, ProductMixComponent productMixComponent, Context isSetupOrDoc, bool isCarrier = false)
        {
            return new ProductComponent
                   {
                       IngredientId = FindAndMapProduct(catalog, productMixComponent, isSetupOrDoc, isCarrier),
                       IsCarrier = isCarrier,
                       IsProduct = true,
                       Quantity = _numericRepresentationValueMapper.Map(productMixComponent.SolutionRate)
                   };
        }

        private int FindAndMapProduct(Catalog catalog, ProductMixComponent productMixComponent, Context isSetupOrDoc, bool isCarrier)
        {
            // If the product is neither a Chemical nor a Fertilizer, or the matching mapper
            // returns null, the ingredient id falls back to 0.
            var chemical = productMixComponent.Product as Chemical;
            if (chemical != null)
            {
                var cropProtectionProduct = _cropProtectionProductMapper.Map(catalog, chemical, isSetupOrDoc);
                if (cropProtectionProduct != null)
                {
                    if (isCarrier)
                    {
                        // The category is set on the product the crop protection mapper returned,
                        // so it changes only for chemical carriers; fertilizer carriers keep their
                        // category.
                        cropProtectionProduct.Category = CategoryEnum.CarrierDilutant;
                    }
                    return cropProtectionProduct.Id.ReferenceId;
                }
            }

            var fertilizer = productMixComponent.Product as Fertilizer;
            if (fertilizer != null)
            {
                var cropNutritionProduct = _cropNutritionProductProductMapper.Map(catalog, fertilizer, isSetupOrDoc);
                if (cropNutritionProduct != null)
                {
                    return cropNutritionProduct.Id.ReferenceId;
                }
            }

            return 0;
        }
    }
}
