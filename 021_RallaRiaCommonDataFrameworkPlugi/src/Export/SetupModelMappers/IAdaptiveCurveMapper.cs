/*
 * Maps object-model CurvedTrackedLine entries to card-model AdaptiveCurves, so source and target
 * names differ; a card path is also passed.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IAdaptiveCurveMapper
    {
        List<AdaptiveCurves> Map(List<CurvedTrackedLine> comCurvedTrackedLines, string cardpath);
    }
}
