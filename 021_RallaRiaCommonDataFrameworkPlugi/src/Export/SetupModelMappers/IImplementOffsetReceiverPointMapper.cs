/*
 * Converts one object-model ImplementOffsetReceiverPoint into the card-model type of the same
 * name, one point per call.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IImplementOffsetReceiverPointMapper
    {
        ImplementOffsetReceiverPoint Map(ObjectModel.Setup.ImplementOffsetReceiverPoint receiverPoint);
    }
}
