/*
 * Choice enums map with shifted suffixes: object-model ItemChoiceType1 becomes card-model
 * ItemChoiceType2, and ItemChoiceType becomes ItemChoiceType1.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IItemChoiceTypeMapper
    {
        ItemChoiceType2 Map(ObjectModel.Setup.ItemChoiceType1 itemChoiceType);
        ItemChoiceType1 Map(ObjectModel.Setup.ItemChoiceType comItemChoiceType);
    }
}
