/*
 * Declares a one-method contract that maps an ImplementOffsetReceiverPoint to a Setup
 * ImplementOffsetReceiverPoint.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IImplementOffsetReceiverPointMapper
    {
        Setup.ImplementOffsetReceiverPoint Map(ImplementOffsetReceiverPoint gen4ImplementOffsetReceiverPoint);
    }
}
