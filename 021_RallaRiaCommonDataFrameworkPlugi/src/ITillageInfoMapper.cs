/*
 * Maps a protobuf session TillageInfo message onto a framework setup UserDefinedTypeInstance.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers
{
    public interface ITillageInfoMapper
    {
        UserDefinedTypeInstance Map(TillageInfo tillageInfo);
    }
}
