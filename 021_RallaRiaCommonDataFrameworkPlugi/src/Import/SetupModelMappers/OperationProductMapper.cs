/*
 * Converts one card-model operation product into the object-model type. The element kind is
 * translated through the injected item-choice mapper, and the item content is copied across. When
 * the kind is a product or product mix, the content is treated as a string reference and passed
 * through GuidUtility.RemoveBraces before it is stored.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;
using ItemChoiceType = RallaRia.CommonDataFramework.ObjectModel.Setup.ItemChoiceType;
using CardModelItemChoiceType = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ItemChoiceType1;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class OperationProductMapper : IOperationProductMapper
    {
        private readonly IItemChoiceTypeMapper _itemChoiceTypeMapper;

        public OperationProductMapper() : this(new ItemChoiceTypeMapper()) { }

        public OperationProductMapper(IItemChoiceTypeMapper itemChoiceTypeMapper)
        {
            _itemChoiceTypeMapper = itemChoiceTypeMapper;
        }

        public RallaRia.CommonDataFramework.ObjectModel.Setup.OperationProduct Map(CardModel.SetupModel.OperationProduct gen4OperationProduct)
        {
            // A null source gives null, not an empty product.
            if (gen4OperationProduct == null)
            {
                return null;
            }
            var operationProductElementType = _itemChoiceTypeMapper.Map(gen4OperationProduct.ItemElementName);
            var operationProductContent = gen4OperationProduct.Item;
            // Only these two kinds get the string-reference treatment; any other kind keeps its
            // item object unchanged.
            if (gen4OperationProduct.ItemElementName == CardModelItemChoiceType.ProductMix ||
                gen4OperationProduct.ItemElementName == CardModelItemChoiceType.Product)
            {
                // Null or empty strings skip RemoveBraces and are stored as they are, so
                // RemoveBraces only ever receives a non-empty string.
                operationProductContent = string.IsNullOrEmpty((string) gen4OperationProduct.Item) ? gen4OperationProduct.Item : GuidUtility.RemoveBraces((string) gen4OperationProduct.Item);
            }
            return new RallaRia.CommonDataFramework.ObjectModel.Setup.OperationProduct
            {
                Item = operationProductContent,
                ItemElementName = operationProductElementType
            };
        }
    }
}
