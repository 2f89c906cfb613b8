using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Converts a single operation product, keeping the item value and translating only its
    /// element-name choice.
    /// </summary>
    public class OperationProductMapper : IOperationProductMapper
    {
        private readonly IItemChoiceTypeMapper _itemChoiceTypeMapper;

        public OperationProductMapper() : this(new ItemChoiceTypeMapper())
        {
        }

        public OperationProductMapper(IItemChoiceTypeMapper itemChoiceTypeMapper)
        {
            _itemChoiceTypeMapper = itemChoiceTypeMapper;
        }

        /// <summary>
        /// Maps a COM OperationProduct object to a Gen4 OperationProduct object
        /// </summary>
        /// <param name="comOperationProduct">The COM OperationProduct object to be mapped</param>
        /// <returns>If the input COM OperationProduct object is null, returns null.
        /// Otherwise, returns the input COM OperationProduct object mapped to a Gen4 OperationProduct object.</returns>
        public OperationProduct Map(RallaRia.CommonDataFramework.ObjectModel.Setup.OperationProduct comOperationProduct)
        {
            // A null product maps to null rather than to an empty object, so callers must allow
            // for a null result.
            return comOperationProduct == null
                ? null
                : new OperationProduct
                {
                    Item = comOperationProduct.Item,
                    ItemElementName = _itemChoiceTypeMapper.Map(comOperationProduct.ItemElementName)
                };
        }
    }
}
