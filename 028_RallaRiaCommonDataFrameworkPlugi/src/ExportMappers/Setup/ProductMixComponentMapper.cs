/*
 * Maps a list of product mix components to RCD mix components, each pairing the setup product
 * found by the component's own product id with its solution rate. A null input list returns an
 * empty list; otherwise the output keeps the input's order and count.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    using System.Collections.Generic;
    using System.Linq;
    using RCD.Models.RCD.Setup;
    using RCD.ModelsImpl.Factories;
    using ObjectModel.Setup;

    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        private readonly IRcdModelFactory _factory;

        public ProductMixComponentMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        public IList<IProductMixComponent> Map(IList<ProductMixComponent> productMixComponents, ISetup setup)
        {
            if (productMixComponents == null)
            {
                return new List<IProductMixComponent>();
            }

            return productMixComponents.Select(p => CreateProductMixComponent(p, setup)).ToList();
        }

        private IProductMixComponent CreateProductMixComponent(ProductMixComponent productMixComponent, ISetup setup)
        {
            // Looks up by the component's own product id directly, with no carrier substitution as
            // in ProductMixCarrierMapper.
            var product = setup.FindProduct(productMixComponent.Product.Id);
            return _factory.CreateProductMixComponent(product, GetSolutionRate(productMixComponent));
        }

        private static Representation.RepresentationSystem.VariableNumber GetSolutionRate(ProductMixComponent productMixComponent)
        {
            // The solution rate is passed through unchanged.
            return productMixComponent.SolutionRate;
        }
    }
}
