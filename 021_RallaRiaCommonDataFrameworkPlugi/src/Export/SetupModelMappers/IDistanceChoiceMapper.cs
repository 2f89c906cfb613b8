/*
 * Converts one object-model DistanceChoice into the card-model DistanceChoice of the same name.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IDistanceChoiceMapper
    {
        DistanceChoice Map(ObjectModel.Setup.DistanceChoice widthDistanceChoice);
    }
}
