/*
 * Converts a list of object-model ConnectionDistance values into card-model ConnectionDistance
 * values, with no other context passed.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IConnectionDistanceMapper
    {
        List<ConnectionDistance> Map(List<ObjectModel.Setup.ConnectionDistance> connectionDistances);
    }
}
