using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers.Abstract;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Generic so that callers can build any Product subtype with its shared fields filled in.
    /// </summary>
    public class ProductMapper : IProductMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public ProductMapper() : this(new UniqueNamedEntityMapper())
        {
        }

        public ProductMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        /// <summary>
        /// Maps a COM Product object to a Gen4 Product object
        /// </summary>
        /// <param name="product">The COM Product object to be mapped</param>
        /// <returns>If the input COM Product object is null, returns null.
        /// Otherwise, returns the input COM Product object mapped into a Gen4 Product object</returns>
        public T Map<T>(RallaRia.CommonDataFramework.ObjectModel.Setup.Product product)
            where T : Product, new()
        {
            T gen4Product = _uniqueNamedEntityMapper.Map<T>(product);
            // A null from the entity mapper gives default(T), which is null because T is a class.
            if (gen4Product == null) { return default(T); }

            // A missing reference ID is written as 0. ReferenceIDSpecified, copied from the
            // source, is what shows whether that 0 is real.
            gen4Product.ReferenceID = product.ReferenceId ?? 0;
            gen4Product.ReferenceIDSpecified = product.ReferenceIdSpecified;
            return gen4Product;
        }
    }
}
