/*
 * Maps a card-model EPA product into an object-model EpaProduct subtype. The general product
 * mapper builds the object first; this mapper then adds the carrier flag, its Specified marker and
 * the carrier identifier.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class EpaProductMapper : IEpaProductMapper
    {
        private readonly IProductMapper _productMapper;

        public EpaProductMapper() : this(new ProductMapper())
        {
        }

        public EpaProductMapper(IProductMapper productMapper)
        {
            _productMapper = productMapper;
        }

        public T Map<T>(EPAProduct gen4Product) where T : EpaProduct, new()
        {
            var product = _productMapper.Map<T>(gen4Product);
            // A null from the product mapper ends the mapping before any carrier field is read.
            if (product == null)
            {
                return null;
            }

            product.IsCarrier = gen4Product.IsCarrier;
            product.IsCarrierSpecified = gen4Product.IsCarrierSpecified;
            // The source field is CarrierErid and the target is CarrierID. The value goes through
            // GuidUtility.RemoveBraces rather than EntityMapper's private helper.
            product.CarrierID = GuidUtility.RemoveBraces(gen4Product.CarrierErid);
            return product;
        }
    }
}
