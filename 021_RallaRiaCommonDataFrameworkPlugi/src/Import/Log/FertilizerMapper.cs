/*
 * Builds object-model Fertilizer setups from protobuf master data, either from a variety or from a
 * fertilizer record plus the list of product types it may reference. For a fertilizer, the shared
 * entity fields come from the unique entity mapper. The product type is then resolved by looking
 * it up in the supplied list, and carrier details are copied over when present. The variety path
 * is handled entirely by the variety mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;
using Fertilizer = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Fertilizer;
using ProductType = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProductType;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class FertilizerMapper : IFertilizerMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IProductTypeMapper _productTypeMapper;
        private readonly VarietyMapper _varietyMapper;

        public FertilizerMapper() : this(
            new UniqueEntityMapper(),
            new ProductTypeMapper())
        {
        }

        /// <summary>
        /// The variety mapper is always created here rather than injected, so only the entity and
        /// product-type mappers can be replaced.
        /// </summary>
        public FertilizerMapper(IUniqueEntityMapper uniqueEntityMapper, IProductTypeMapper productTypeMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _productTypeMapper = productTypeMapper;
            _varietyMapper = new VarietyMapper();
        }

        public RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer Map(Variety variety)
        {
            return _varietyMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer>(variety);
        }


        public RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer Map(Fertilizer fertilizer, List<ProductType> productTypes)
        {
            if (fertilizer == null) { return null; }

            // If the entity mapper yields null, the method returns null and no product type or
            // carrier data is applied.
            RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer result = _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer>(fertilizer.crop_input.entity);
            if (result != null)
            {
                result.FertilizerType = GetProductType(fertilizer, productTypes);
                if (fertilizer.carrier_attributes != null)
                {
                    // The carrier's erid has its braces removed before being stored as CarrierID.
                    result.CarrierID = GuidUtility.RemoveBraces(fertilizer.carrier_attributes.carrier_erid);
                    result.IsCarrier = fertilizer.carrier_attributes.is_carrier;
                    // IsCarrierSpecified records whether the source set is_carrier at all, so an
                    // unset value is distinguishable from false.
                    result.IsCarrierSpecified = fertilizer.carrier_attributes.is_carrier.HasValue;
                }
            }

            return result;
        }

        private RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType GetProductType(Fertilizer fertilizer, List<ProductType> productTypes)
        {
            // A null or empty product type list means the fertilizer gets no type rather than an
            // error.
            if (fertilizer == null
                || productTypes == null
                || !productTypes.Any())
            {
                return null;
            }
            // The first product type whose entity erid equals the fertilizer's product_type_erid
            // wins. For example, with types erids A and B and a fertilizer pointing at B, B is
            // mapped, while a reference to C yields null.
            var productType = productTypes.FirstOrDefault(x => x.entity.erid == fertilizer.crop_input.product_type_erid);
            if (productType == null)
            {
                return null;
            }
            return _productTypeMapper.Map(productType);
        }
    }
}
