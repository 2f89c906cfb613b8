/*
 * Builds ProductMix objects for the setup model from two sources: product mix definitions and
 * product mix uses found in log data. Definitions are looked up by ID in the setup model and, if
 * absent, created and appended to its product mix list, so repeated IDs share one object. Uses
 * become detached mixes whose ID comes from their template or from an ID generated over the
 * product IDs. Their solution rate may be summed from the carrier and matching components. Carrier
 * and component conversion is delegated to the component mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IProductMixComponentMapper _productMixComponentMapper;
        private readonly IIdGenerator _idGenerator;
        /// <summary>
        /// Produces the initial ProductMix from a source definition in CreateProductMix, before the
        /// mix-specific fields are set.
        /// </summary>
        private readonly EntityMapper _entityMapper;

        public ProductMixMapper() : this(new ProductMixComponentMapper(), new IdGenerator())
        {
            
        }

        public ProductMixMapper(IProductMixComponentMapper productMixComponentMapper, IIdGenerator idGenerator)
        {
            _productMixComponentMapper = productMixComponentMapper;
            _idGenerator = idGenerator;
            _entityMapper = new EntityMapper();
        }

        public List<ProductMix> Map(IList<IProductMix> productMixes, ISetupModel setupModel)
        {
            // Null input gives an empty list; each element goes through the single-mix Map, so any
            // new mixes are also added to the setup model.
            return productMixes == null ? new List<ProductMix>() : productMixes.Select(p => Map(p, setupModel)).ToList();
        }

        public ProductMix Map(IProductMix productMix, ISetupModel setupModel)
        {
            if (productMix == null)
                return null;
            // Reuses the mix the setup model already holds for this ID, and only a miss creates
            // and registers a new one, so mapping the same ID twice returns the same object.
            return setupModel.FindProductMix(productMix.ID) ?? CreateAndAddProductMix(productMix, setupModel);
        }

        /// <summary>
        /// This Map maps the data that is available.
        /// However it doesn't add the productmix to the list of productmixes like the rest of the Map functions do.
        /// </summary>
        public ProductMix Map(IProductMixUse productMixUse, ISetupModel setupModel)
        {
            // The generated ID stays Guid.Empty unless both components and a carrier are present,
            // and it is used only when there is no template.
            Guid generatedId = Guid.Empty;
            if (productMixUse.Components != null && productMixUse.MixCarrier != null)
            {
                    // The generator inputs are the component product IDs in list order, followed
                    // by the carrier product ID; missing products contribute null entries.
                    var ids = productMixUse?.Components?.Select(x => (object)x?.Product?.ID).ToList();
                    ids.Add(productMixUse?.MixCarrier?.Product?.ID);
                    generatedId = _idGenerator.Generate(ids.ToArray());
            }

            // Template name and ID take precedence. Without a template, the name is null, the ID
            // falls back to the generated one and the material classification is None. IsLocked
            // and MaterialClassification are always flagged as specified.
            var productMix = new ProductMix
            {
                Name = productMixUse.Template?.Name,
                Id = productMixUse.Template?.ID ?? generatedId,
                Carrier = GetProductMixComponent(productMixUse.MixCarrier, setupModel),
                Components = GetComponents(productMixUse.Components, setupModel),
                IsLocked = productMixUse.Locked,
                IsLockedSpecified = true,
                MaterialClassification = productMixUse.Template != null ? MaterialClassificationConverter.Convert(productMixUse.Template.MaterialClassification) : MaterialClassification.None,
                MaterialClassificationSpecified = true,
                SolutionRate = GetSolutionRate(productMixUse, setupModel.UnitOfMeasureSystem)
            };
            return productMix;
        }
        /// <summary>
        /// Returns the mix's own solution rate unless the carrier's product has a material
        /// classification and the carrier's rate has a source unit. Otherwise it starts from the
        /// carrier rate and adds each component rate whose product shares the carrier's
        /// classification, converted to the carrier's source unit. For example, a carrier rate of
        /// 100 and one matching component of 5 in a convertible unit give 105.
        /// </summary>
        private RallaRia.Representation.RepresentationSystem.VariableNumber GetSolutionRate(IProductMixUse productMixUse, RallaRia.Representation.UnitSystem.UnitSystem? setupModelUnitOfMeasureSystem)
        {
            if (productMixUse.MixCarrier?.Product?.MaterialClassification == null || productMixUse.MixCarrier?.SolutionRate?.SourceUnitOfMeasure == null)
                return NumberConverter.Convert(productMixUse.SolutionRate, setupModelUnitOfMeasureSystem);

            var carrierSolutionRate = productMixUse.MixCarrier.SolutionRate;
            if (productMixUse.Components != null)
            {
                foreach (var c in productMixUse.Components)
                {
                    if (c.Product?.MaterialClassification == productMixUse.MixCarrier.Product.MaterialClassification)
                    {
                        var sr = NumberConverter.Convert(c.SolutionRate, setupModelUnitOfMeasureSystem);
                        // Components whose unit cannot be converted to the carrier's unit are
                        // skipped and do not count toward the total.
                        if (sr.TargetUnitOfMeasure.CanConvert(productMixUse.MixCarrier.SolutionRate.SourceUnitOfMeasure))
                        {
                            sr.SetTarget(productMixUse.MixCarrier.SolutionRate.SourceUnitOfMeasure);
                            carrierSolutionRate = carrierSolutionRate.Add(sr);
                        }   
                    }
                }
            }
            // The summed rate, still in the carrier's source unit, is converted to the setup
            // model's unit system only at the end.
            return NumberConverter.Convert(carrierSolutionRate, setupModelUnitOfMeasureSystem);
        }

        /// <summary>
        /// Creates the Products container and its mix list on first use, then appends the new mix
        /// so later lookups by ID find it.
        /// </summary>
        private ProductMix CreateAndAddProductMix(IProductMix productMix, ISetupModel setupModel)
        {
            var productMixToAdd = CreateProductMix(productMix, setupModel);
            if (setupModel.Products == null)
                setupModel.Products = new Products();
            if (setupModel.Products.ProductMixes == null)
                setupModel.Products.ProductMixes = new List<ProductMix>();
            setupModel.Products.ProductMixes.Add(productMixToAdd);
            return productMixToAdd;
        }

        private ProductMix CreateProductMix(IProductMix productMix, ISetupModel setupModel)
        {
            // The mix-specific fields are assigned after the entity mapping, so these assignments
            // replace whatever it produced for them.
            var productMixToAdd = _entityMapper.Map<ProductMix>(productMix);
            productMixToAdd.IsLocked = productMix.Locked;
            productMixToAdd.IsLockedSpecified = true;
            productMixToAdd.MaterialClassification = MaterialClassificationConverter.Convert(productMix.MaterialClassification);
            productMixToAdd.MaterialClassificationSpecified = true;
            productMixToAdd.SolutionRate = NumberConverter.Convert(productMix.SolutionRate, setupModel.UnitOfMeasureSystem);
            productMixToAdd.Carrier = GetProductMixComponent(productMix.MixCarrier, setupModel);
            productMixToAdd.Components = GetComponents(productMix.MixComponents, setupModel);
            return productMixToAdd;
        }

        /// <summary>
        /// A null source list gives an empty list, whatever the component mapper returns.
        /// </summary>
        private List<ProductMixComponent> GetComponents(IList<IProductMixComponent> components, ISetupModel setupModel)
        {
            var mappedComponents = _productMixComponentMapper.MapComponents(components, setupModel);
            return components == null ? new List<ProductMixComponent>() : mappedComponents;
        }

        /// <summary>
        /// Null handling for the carrier, including a carrier without a product, is left to the
        /// component mapper.
        /// </summary>
        private ProductMixComponent GetProductMixComponent(IProductMixCarrier carrier, ISetupModel setupModel)
        {
            return _productMixComponentMapper.MapCarrier(carrier, setupModel);
        }
    }
}
