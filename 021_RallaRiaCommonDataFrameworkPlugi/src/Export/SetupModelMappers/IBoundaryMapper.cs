/*
 * Aliases keep the two Boundary types apart: a list of object-model boundaries becomes a list of
 * card-model BoundaryData, with the card path passed along.
 */
using System.Collections.Generic;
using ObjectModelBoundary = RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary;
using BoundaryData = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Boundary;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IBoundaryMapper
    {
        List<BoundaryData> Map(List<ObjectModelBoundary> boundaries, string cardPath);
    }
}
