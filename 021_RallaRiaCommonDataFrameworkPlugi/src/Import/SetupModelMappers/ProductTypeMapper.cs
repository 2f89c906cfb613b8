/*
 * Converts protobuf product types to common-model product types, either one at a time or as a
 * list, and hands each item to the unique reference entity mapper.
 */
using ComSetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ProductTypeMapper : IProductTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public ProductTypeMapper() : this(new UniqueReferenceEntityMapper())
        {

        }

        public ProductTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public System.Collections.Generic.List<ComSetupModel.ProductType> Map(System.Collections.Generic.List<Gen4.ProductType> productTypes)
        {
            // A null input list gives an empty list, and null entries are dropped. The method
            // group Map binds to the single-item overload below.
            return productTypes?.Where(x => x != null).Select(Map).ToList() ??
                   new System.Collections.Generic.List<ComSetupModel.ProductType>();
        }

        public ComSetupModel.ProductType Map(Gen4.ProductType gen4ProductType)
        {
            return _uniqueReferenceEntityMapper.Map<ComSetupModel.ProductType>(gen4ProductType);
        }
    }
}
