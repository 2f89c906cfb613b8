/*
 * Maps a protobuf product to a caller-chosen common product type T, which must be a Common.Product
 * with a public parameterless constructor. The whole job goes to the unique reference entity
 * mapper, and no product-specific fields are copied here.
 */
using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Common = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ProductMapper : IProductMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public ProductMapper() : this(new UniqueReferenceEntityMapper())
        {

        }

        public ProductMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public T Map<T>(Gen4.Product gen4Product) where T : Common.Product, new()
        {
            return _uniqueReferenceEntityMapper.Map<T>(gen4Product);
        }
    }
}
