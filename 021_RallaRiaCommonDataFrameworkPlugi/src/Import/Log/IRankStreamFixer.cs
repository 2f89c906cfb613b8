/*
 * Declares a void method that takes an existing RankStream together with the WorkingData it is
 * updated against.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IRankStreamFixer
    {
        void UpdateRankStream(RankStream rankStream, WorkingData workingData);
    }
}
