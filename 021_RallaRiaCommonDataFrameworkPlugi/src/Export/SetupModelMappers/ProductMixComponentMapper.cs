/*
 * Converts object-model product mix components into their protobuf counterparts, each holding a
 * product reference and a solution rate converted by the injected variable number representation
 * mapper. The list overload runs every entry through the single-item Map and drops null results,
 * so null entries disappear from the output instead of leaving gaps. MapCarrier fills the same two
 * fields but resolves the reference differently: it looks the product up in the supplied Products
 * collection and prefers that product's carrier ID when it qualifies. Both single-item methods
 * return null for a null component.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// Builds its own default VariableNumberRepresentationMapper; the other constructor lets a
        /// different implementation be supplied.
        /// </summary>
        public ProductMixComponentMapper()
            : this(new VariableNumberRepresentationMapper())
        {
        }

        public ProductMixComponentMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMixComponent> Map(
            List<RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent> productMixComponents)
        {
            // A null list gives an empty list rather than null, so callers can assign the result
            // directly.
            if (productMixComponents == null)
            {
                return new List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMixComponent>();
            }

            // Input order is kept for the surviving items; for example [a, null, b] yields two
            // results, for a and then b.
            return productMixComponents
                .Select(Map)
                .Where(x => x != null)
                .ToList();
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMixComponent Map(
            RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent productMixComponent)
        {
            if (productMixComponent == null)
            {
                return null;
            }

            // A component with no product gets an empty string reference here, whereas MapCarrier
            // leaves the reference null.
            var plugin_result = new RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMixComponent
            {
                ProductRef = productMixComponent.Product?.StringGuid ?? string.Empty,
                _SolutionRate = _variableNumberRepresentationMapper.Map(productMixComponent.SolutionRate)
            };
            return plugin_result;
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMixComponent MapCarrier(
            RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent productMixComponent,
            RallaRia.CommonDataFramework.ObjectModel.Setup.Products products)
        {
            if (productMixComponent == null)
            {
                return null;
            }

            // GetComponentId runs only when Product is set, so products is dereferenced only in
            // that case.
            var plugin_result = new RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMixComponent
            {
                ProductRef = productMixComponent.Product == null ? null : GetComponentId(productMixComponent, products),
                _SolutionRate = _variableNumberRepresentationMapper.Map(productMixComponent.SolutionRate)
            };
            return plugin_result;
        }

        private static string GetComponentId(RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent productMixComponent, RallaRia.CommonDataFramework.ObjectModel.Setup.Products products)
        {
            // The as cast gives null when the lookup finds nothing or finds a product that is not
            // an EpaProduct, and both cases fall through to the plain Id.
            var product = products.FindProduct(productMixComponent.Product.Id) as RallaRia.CommonDataFramework.ObjectModel.Setup.EpaProduct;
            if (product != null && IsCarrier(product))
            {
                return product.CarrierID;
            }

            // Fallback reference is the product Id as text, not the StringGuid used by Map.
            return productMixComponent.Product.Id.ToString();
        }

        private static bool IsCarrier(RallaRia.CommonDataFramework.ObjectModel.Setup.EpaProduct cdfProduct)
        {
            // An unset IsCarrier counts as false, and an empty or null CarrierID disqualifies the
            // product even when IsCarrier is true.
            return cdfProduct.IsCarrier.GetValueOrDefault() && !string.IsNullOrEmpty(cdfProduct.CarrierID);
        }
    }
}
