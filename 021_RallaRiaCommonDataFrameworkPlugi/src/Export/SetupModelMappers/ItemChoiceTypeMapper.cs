/*
 * Translates choice enums between the object model and the card model, where the numbered type
 * names do not line up. Object-model ItemChoiceType1 maps to ItemChoiceType2, and ItemChoiceType
 * maps to ItemChoiceType1.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ItemChoiceTypeMapper : IItemChoiceTypeMapper
    {
        public ItemChoiceType2 Map(ObjectModel.Setup.ItemChoiceType1 itemChoiceType)
        {
            // Only FieldRef is matched; every other value becomes TrackRef.
            return itemChoiceType == ObjectModel.Setup.ItemChoiceType1.FieldRef ? ItemChoiceType2.FieldRef : ItemChoiceType2.TrackRef;
        }

        public ItemChoiceType1 Map(ObjectModel.Setup.ItemChoiceType comItemChoiceType)
        {
            switch (comItemChoiceType)
            {
                case ObjectModel.Setup.ItemChoiceType.Crop:
                    return ItemChoiceType1.Crop;
                case ObjectModel.Setup.ItemChoiceType.Product:
                    return ItemChoiceType1.Product;
                case ObjectModel.Setup.ItemChoiceType.ProductMix:
                    return ItemChoiceType1.ProductMix;
                // Unlisted values fall back to Crop, the same result as an explicit Crop.
                default:
                    return ItemChoiceType1.Crop;
            }
        }
    }
}
