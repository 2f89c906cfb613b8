/*
 * Converts protobuf master-data records into setup-model Chemical objects. A chemical record goes
 * through the unique entity mapper first, using its crop input's entity. Its product type is then
 * looked up by id in the supplied list. Carrier fields are copied only when carrier attributes are
 * present. A variety record goes straight to a VarietyMapper that the constructor creates itself,
 * so only the entity and product type mappers can be injected.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ChemicalMapper : IChemicalMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IProductTypeMapper _productTypeMapper;
        private readonly VarietyMapper _varietyMapper;

        public ChemicalMapper()
            :this(new UniqueEntityMapper(), new ProductTypeMapper())
        {
           
        }

        public ChemicalMapper(IUniqueEntityMapper uniqueEntityMapper, IProductTypeMapper productTypeMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _productTypeMapper = productTypeMapper;
            _varietyMapper = new VarietyMapper();
        }

        /// <summary>
        /// Varieties are mapped by the internal variety mapper as Chemical, with no product type or
        /// carrier handling.
        /// </summary>
        public Chemical Map(CardModel.Models.Protobuf.masterdata.Variety variety)
        {
            return _varietyMapper.Map<Chemical>(variety);
        }
        public Chemical Map(CardModel.Models.Protobuf.masterdata.Chemical chemical, List<CardModel.Models.Protobuf.masterdata.ProductType> productTypes)
        {
            if (chemical == null)
                return null;

            // When the entity mapper gives null, that null is returned without setting the product
            // type or carrier fields.
            var obj = _uniqueEntityMapper.Map<Chemical>(chemical.crop_input.entity);

            if (obj != null)
            {
                obj.ChemicalType = GetProductType(chemical, productTypes);
                if (chemical.carrier_attributes != null)
                {
                    obj.CarrierID = GuidUtility.RemoveBraces(chemical.carrier_attributes.carrier_erid);
                    obj.IsCarrier = chemical.carrier_attributes.is_carrier;
                    // This stays false when is_carrier has no value, which keeps an unset flag
                    // apart from an explicit false.
                    obj.IsCarrierSpecified = chemical.carrier_attributes.is_carrier.HasValue;
                }
            }

            return obj;
        }

        private ProductType GetProductType(CardModel.Models.Protobuf.masterdata.Chemical chemical, List<CardModel.Models.Protobuf.masterdata.ProductType> productTypes)
        {
            // A null or empty list gives a null ChemicalType rather than an error.
            if (productTypes == null || !productTypes.Any())
                return null;

            // The first entry whose erid equals the crop input's product_type_erid wins, and no
            // match gives null. For example, with types X and Y and a product_type_erid equal to
            // Y's erid, Y is mapped.
            var gen4ProductType = productTypes.FirstOrDefault(x => x.entity.erid == chemical.crop_input.product_type_erid);

            return gen4ProductType == null ? null : _productTypeMapper.Map(gen4ProductType);
        }
    }
}
