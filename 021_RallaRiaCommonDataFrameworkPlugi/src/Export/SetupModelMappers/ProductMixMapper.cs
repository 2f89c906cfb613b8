/*
 * Builds the protobuf product mix list from an object-model Products collection. For each mix it
 * first asks the supplied setup model for an existing mix with the same Id and returns that one
 * unchanged. Only when none is found does it build a new mix. A new mix starts from the unique
 * named entity mapper; lock state, material classification and solution rate are then copied onto
 * it, and the carrier and components are filled by the product mix component mapper. The whole
 * Products collection is passed down so that the carrier's reference can be resolved against it.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ProductMix = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMix;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueEntityMapper;
        private readonly IProductMixComponentMapper _productMixComponentMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// Creates default implementations of all three collaborators; the other constructor
        /// accepts substitutes.
        /// </summary>
        public ProductMixMapper() : this(new UniqueNamedEntityMapper(), new ProductMixComponentMapper(), new VariableNumberRepresentationMapper())
        {
        }

        public ProductMixMapper(IUniqueNamedEntityMapper uniqueEntityMapper, IProductMixComponentMapper productMixComponentMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _productMixComponentMapper = productMixComponentMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMix> Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Products products, RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ISetupModel gen4SetupModel)
        {
            // Either a null Products or a null ProductMixes gives an empty list.
            if (products?.ProductMixes == null)
            {
                return new List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMix>();
            }

            // Null source mixes are skipped before mapping, but a null returned while mapping a
            // non-null mix stays in the result list.
            return products.ProductMixes
                .Where(x => x != null)
                .Select(y => Map(y, gen4SetupModel, products))
                .ToList();
        }

        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMix Map(RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix productMix, RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ISetupModel gen4SetupModel, RallaRia.CommonDataFramework.ObjectModel.Setup.Products products)
        {
            // When the setup model already holds a mix with this Id, that object is returned as it
            // is and none of the field copying in GetGen4ProductMix is applied to it.
            return gen4SetupModel.FindProductMix(productMix.Id) ?? GetGen4ProductMix(productMix, products);
        }

        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMix GetGen4ProductMix(RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix productMix, RallaRia.CommonDataFramework.ObjectModel.Setup.Products products)
        {
            // If the entity mapper produces no object, the mix maps to null and no further fields
            // are read.
            ProductMix gen4ProductMix =
                _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ProductMix>(productMix);
            if (gen4ProductMix == null)
            {
                return null;
            }

            // A null IsLocked becomes false; the separately copied IsLockedSpecified flag is what
            // lets consumers tell an unset lock from false.
            gen4ProductMix.IsLocked = productMix.IsLocked.GetValueOrDefault();
            gen4ProductMix.IsLockedSpecified = productMix.IsLockedSpecified;
            gen4ProductMix.MaterialClassificationSpecified = productMix.MaterialClassificationSpecified;
            gen4ProductMix.MaterialClassification = ConvertMaterialClassification(productMix.MaterialClassification);
            gen4ProductMix._SolutionRate = _variableNumberRepresentationMapper.Map(productMix.SolutionRate);
            // The carrier goes through MapCarrier, so its reference may become a carrier ID.
            // Components go through the plain Map, so their references are product GUID strings,
            // or empty when no product is attached.
            gen4ProductMix.Carrier = _productMixComponentMapper.MapCarrier(productMix.Carrier, products);
            gen4ProductMix.Components = _productMixComponentMapper.Map(productMix.Components);

            return gen4ProductMix;
        }

        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.MaterialClassification ConvertMaterialClassification(RallaRia.CommonDataFramework.ObjectModel.Setup.MaterialClassification productMixMaterialClassification)
        {
            // Liquid, Dry and Gas map to the members of the same name, and every other value maps
            // to None.
            switch (productMixMaterialClassification)
            {
                case RallaRia.CommonDataFramework.ObjectModel.Setup.MaterialClassification.Liquid:
                    return RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.MaterialClassification.Liquid;
                case RallaRia.CommonDataFramework.ObjectModel.Setup.MaterialClassification.Dry:
                    return RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.MaterialClassification.Dry;
                case RallaRia.CommonDataFramework.ObjectModel.Setup.MaterialClassification.Gas:
                    return RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.MaterialClassification.Gas;
                default:
                    return RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.MaterialClassification.None;
            }
        }
    }
}
