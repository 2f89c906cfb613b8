/*
 * Translates between the two models' choice enums, whose names cross over: card ItemChoiceType2
 * maps to object-model ItemChoiceType1, and card ItemChoiceType1 maps to object-model
 * ItemChoiceType.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ItemChoiceTypeMapper : IItemChoiceTypeMapper
    {
        public ObjectModel.Setup.ItemChoiceType1 Map(ItemChoiceType2 itemChoiceType2)
        {
            // Only TrackRef is matched explicitly; every other value becomes LocalizedTrackRef.
            return itemChoiceType2 == ItemChoiceType2.TrackRef ? ObjectModel.Setup.ItemChoiceType1.TrackRef : ObjectModel.Setup.ItemChoiceType1.LocalizedTrackRef;
        }

        public ObjectModel.Setup.ItemChoiceType Map(CardModel.SetupModel.ItemChoiceType1 itemChoiceType)
        {
            switch (itemChoiceType)
            {
                case CardModel.SetupModel.ItemChoiceType1.Crop:
                    return ObjectModel.Setup.ItemChoiceType.Crop;
                case CardModel.SetupModel.ItemChoiceType1.Product:
                    return ObjectModel.Setup.ItemChoiceType.Product;
                case CardModel.SetupModel.ItemChoiceType1.ProductMix:
                    return ObjectModel.Setup.ItemChoiceType.ProductMix;
                // Any value other than Crop, Product and ProductMix falls back to Crop instead of
                // throwing.
                default:
                    return ObjectModel.Setup.ItemChoiceType.Crop;
            }
        }
    }
}
