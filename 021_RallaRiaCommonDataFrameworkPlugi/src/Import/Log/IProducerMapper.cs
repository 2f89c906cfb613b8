/*
 * Declares a one-method contract that maps a masterdata Producer to a Producer in the Log model,
 * which is reached through the LogModel alias.
 */
using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IProducerMapper
    {
        LogModel.Producer Map(Producer producer);
    }
}
