/*
 * Extends the injected IProductMapper's result with carrier data. Map copies the carrier flag and,
 * for carriers only, the carrier id. MapCarrier instead builds a product whose StringGuid is the
 * source's CarrierID.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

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

        public T Map<T>(EpaProduct comProduct) where T : CardModel.SetupModel.EPAProduct, new()
        {
            var product = _productMapper.Map<T>(comProduct);
            if (product == null)
            {
                return null;
            }

            // A null IsCarrier becomes false, while IsCarrierSpecified is taken from the source
            // rather than derived from that null.
            product.IsCarrier = comProduct.IsCarrier ?? default(bool);
            product.IsCarrierSpecified = comProduct.IsCarrierSpecified;

            // For non-carriers, including a null IsCarrier, CarrierErid is left as the product
            // mapper produced it.
            if (product.IsCarrier)
            {
                product.CarrierErid = comProduct.CarrierID;
            }

            return product;
        }

        public T MapCarrier<T>(EpaProduct comProduct) where T : CardModel.SetupModel.EPAProduct, new()
        {
            var product = _productMapper.Map<T>(comProduct);
            if (product == null)
            {
                return null;
            }

            product.StringGuid = comProduct.CarrierID;

            return product;
        }
    }
}
