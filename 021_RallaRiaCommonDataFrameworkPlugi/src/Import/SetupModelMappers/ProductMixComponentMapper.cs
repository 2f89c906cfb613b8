/*
 * Converts protobuf product mix components into setup-model components by copying the solution
 * rate and resolving each product reference. To resolve a reference it first asks the common setup
 * model that has already been built. If that finds nothing, it searches the protobuf setup's
 * chemical list and then its fertilizer list, and builds the product through the injected product
 * entity mapper. The list overload calls the single-item overload and passes the same two setup
 * models for every item.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ProductMixComponent = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent;
using Gen4ProductMixComponent = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMixComponent;
using SetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel;
using ComSetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        /// <summary>
        /// Converts the protobuf solution rate into the common number representation.
        /// </summary>
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        /// <summary>
        /// Builds a common product from a protobuf chemical or fertilizer found by the fallback
        /// search.
        /// </summary>
        private readonly IProductEntityMapper _productEntityMapper;

        /// <summary>
        /// Wires in the default concrete mappers; the other constructor accepts substitutes.
        /// </summary>
        public ProductMixComponentMapper() : this(new VariableNumberRepresentationMapper(), new ProductEntityMapper())
        {
        }

        public ProductMixComponentMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
                                                 IProductEntityMapper productEntityMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _productEntityMapper = productEntityMapper;
        }

        /// <summary>
        /// A null list gives an empty list rather than null, and null entries are dropped, so the
        /// result can be shorter than the input.
        /// </summary>
        public List<ProductMixComponent> Map(List<Gen4ProductMixComponent> gen4ProductMixComponents,
                                             SetupModel gen4SetupModel,
                                             ComSetupModel comSetupModel)
        {
            return gen4ProductMixComponents?.Where(x => x != null).Select(x => Map(x, gen4SetupModel, comSetupModel)).ToList() ??
                new List<ProductMixComponent>();
        }

        public ProductMixComponent Map(Gen4ProductMixComponent gen4ProductMixComponent, 
                                       SetupModel gen4SetupModel, 
                                       ComSetupModel comSetupModel)
        {
            if (gen4ProductMixComponent == null)
            {
                return null;
            }

            // The solution rate is set before any lookup, so it is present on every return path,
            // including when the reference is never resolved.
            var productMixComponent = new ProductMixComponent
                                      {
                                          SolutionRate = _variableNumberRepresentationMapper.Map(gen4ProductMixComponent._SolutionRate),                                          
                                      };

            var product = comSetupModel.FindProduct(gen4ProductMixComponent.ProductRef);

            if (product != null)
            {
                // "as" yields null when the found product is not an EpaProduct; the component is
                // then returned with no product and without trying the protobuf lists.
                productMixComponent.Product = product as EpaProduct;
                                            
                return productMixComponent;
            }

            // Didnt find anything in product entities list. Go look elsewhere... 
            if (gen4SetupModel?.Inputs?.Products == null)
            {
                // Without protobuf product inputs, the component keeps only its solution rate.
                return productMixComponent;
            }

            // Chemicals are searched before fertilizers, so a reference present in both lists
            // resolves to the chemical.
            var gen4Chemicals = gen4SetupModel.Inputs.Products.Chemical;
            // SingleOrDefault yields null when no chemical matches and throws when more than one
            // matches.
            var eChemical = gen4Chemicals?.SingleOrDefault(x => x.StringGuid == gen4ProductMixComponent.ProductRef);
            if (eChemical != null)
            {
                // This cast throws InvalidCastException if the mapper returns anything other than
                // an EpaProduct.
                productMixComponent.Product = (EpaProduct)_productEntityMapper.Map(eChemical, gen4SetupModel, comSetupModel);
                return productMixComponent;
            }

            // try fertilizer          
            var eFertilizer = gen4SetupModel.Inputs.Products.Fertilizer.SingleOrDefault(x => x.StringGuid == gen4ProductMixComponent.ProductRef);
            if (eFertilizer != null)
            {
                productMixComponent.Product = (EpaProduct)_productEntityMapper.Map(eFertilizer, gen4SetupModel, comSetupModel);
                return productMixComponent;
            }

            // dont know what this is
            return productMixComponent;
        }
    }
}
