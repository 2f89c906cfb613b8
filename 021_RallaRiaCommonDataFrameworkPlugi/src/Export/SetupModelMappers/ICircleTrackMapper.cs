/*
 * Converts a list of object-model CircleTracks into card-model CircleTracks; only the list is
 * passed, with no card path.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface ICircleTrackMapper
    {
        List<CircleTrack> Map(List<ObjectModel.Setup.CircleTrack> comCirlceTracks);
    }
}
