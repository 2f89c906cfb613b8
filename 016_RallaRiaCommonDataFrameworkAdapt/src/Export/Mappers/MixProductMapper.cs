/*
 * Turns source product mixes into ADAPT mix products and registers them in the catalog. Each mix
 * is first looked up in the catalog by its source id, so a mix mapped earlier is returned instead
 * of being built again. A new mix gets its form, components, total quantity and status from the
 * injected mappers. It also gets a context item recording the setup-or-documentation context and a
 * unique id built from the source id, and is then added to the catalog's product collection.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MixProductMapper : IMixProductMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IMixProductComponentMapper _mixProductComponentMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public MixProductMapper()
            : this(new UniqueIdMapper(), new MaterialClassificationMapper(), new MixProductComponentMapper(), new NumericRepresentationValueMapper())
        {
        }

        public MixProductMapper(IUniqueIdMapper uniqueIdMapper, IMaterialClassificationMapper materialClassificationMapper, IMixProductComponentMapper mixProductComponentMapper, INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _mixProductComponentMapper = mixProductComponentMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        /// <summary>
        /// Returns null for a null list; null entries map to null elements rather than being
        /// removed.
        /// </summary>
        public List<MixProduct> Map(Catalog catalog, List<ProductMix> productMixes, Context isSetupOrDoc)
        {
            if (productMixes == null)
            {
                return null;
            }
            return productMixes.Select(x => Map(catalog, x, isSetupOrDoc)).ToList();
        }


        public MixProduct Map(Catalog catalog, ProductMix productMix, Context isSetupOrDoc)
        {
            if (productMix == null)
            {
                return null;
            }

            // The lookup compares the id that FindRallaRiaId gives for each catalog product with
            // the mix id. A match that is not a MixProduct makes the method return null.
            var existing = catalog.FindBy<Product>(p => p.FirstOrDefault(x => x.Id.FindRallaRiaId() == productMix.Id));
            if (existing != null)
            {
                return existing as MixProduct;
            }

            // IsTemporary is the inverse of IsLocked, and a missing IsLocked counts as locked:
            // null or true gives false, false gives true.
            var mixProduct = new MixProduct
                                        {
                                            Description = productMix.Name,
                                            Form = _materialClassificationMapper.Map(productMix.MaterialClassification),
                                            ProductComponents = _mixProductComponentMapper.Map(catalog, productMix.Components, productMix.Carrier, isSetupOrDoc),
                                            ProductType = AgGateway.ADAPT.ApplicationDataModel.Products.ProductTypeEnum.Mix,
                                            Status = productMix.Active ? ProductStatusEnum.Active : ProductStatusEnum.Inactive,
                                            TotalQuantity = _numericRepresentationValueMapper.Map(productMix.SolutionRate),
                                            IsTemporary = !productMix.IsLocked.GetValueOrDefault(true),
                                            ContextItems = new List<ContextItem>
                                                            {
                                                                new ContextItem()
                                                                 {
                                                                     // The context enum is stored as its text form under
                                                                     // the IsSetupOrDoc code.
                                                                     Code = ContextItemCodes.IsSetupOrDoc,
                                                                     Value = isSetupOrDoc.ToString()
                                                                 }
                                                            }
                                        };
            mixProduct.Id.UniqueIds.Add(_uniqueIdMapper.Map(productMix.Id));

            // The mix is added only after all its fields and its unique id are set; a mix found by
            // the lookup above is returned without being added again.
            catalog.AddToCollection<Product>(mixProduct);
            return mixProduct;
        }
    }
}
