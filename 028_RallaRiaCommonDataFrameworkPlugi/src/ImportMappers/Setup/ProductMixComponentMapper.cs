/*
 * Converts product mix components and carriers from the source setup data into ProductMixComponent
 * objects. Each solution rate becomes a number in the setup model's unit system, and each product
 * goes to the chemical or fertilizer mapper according to its runtime type. MapComponents and
 * MapCarrier are the public entry points, and both build their results through MapProduct, which
 * picks the product mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;

        /// <summary>
        /// The parameterless constructor wires in the concrete chemical and fertilizer mappers,
        /// while the second constructor accepts substitutes.
        /// </summary>
        public ProductMixComponentMapper() : this(new ChemicalMapper(), new FertilizerMapper())
        {
        }

        public ProductMixComponentMapper(IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper)
        {
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
        }

        public List<ProductMixComponent> MapComponents(IList<IProductMixComponent> components, ISetupModel setupModel)
        {
            // A null list yields an empty list rather than null, so callers can enumerate the
            // result directly.
            return components == null ? new List<ProductMixComponent>() : components.Select(c => GetProductMixComponent(c, setupModel)).ToList();
        }

        public ProductMixComponent MapCarrier(IProductMixCarrier carrier, ISetupModel setupModel)
        {
            // A null carrier maps to null.
            if (carrier == null)
                return null;
            // A carrier without a product still yields a component, but an empty one with neither
            // rate nor product set.
            if (carrier.Product == null)
                return new ProductMixComponent();
            return new ProductMixComponent
            {
                SolutionRate = NumberConverter.Convert(carrier.SolutionRate, setupModel.UnitOfMeasureSystem),
                Product = MapProduct(carrier.Product, setupModel)
            };
        }

        /// <summary>
        /// Unlike MapCarrier, this makes no null checks, so every element of the list passed to
        /// MapComponents must be non-null; a null Product just leaves Product null.
        /// </summary>
        private ProductMixComponent GetProductMixComponent(IProductMixComponent component, ISetupModel setupModel)
        {
            return new ProductMixComponent
            {
                SolutionRate = NumberConverter.Convert(component.SolutionRate, setupModel.UnitOfMeasureSystem),
                Product = MapProduct(component.Product, setupModel)
            };
        }

        private EpaProduct MapProduct(IProduct product, ISetupModel setupModel)
        {
            EpaProduct epaProduct = null;
            // The type tests run in sequence, so a product implementing both interfaces ends up
            // with the fertilizer mapping, and one implementing neither gives null.
            if (product is IChemical)
            {
                epaProduct = _chemicalMapper.Map(product as IChemical, setupModel);
            }
            if (product is IFertilizer)
            {
                epaProduct = _fertilizerMapper.Map(product as IFertilizer, setupModel);
            }
            return epaProduct;
        }
    }
}
