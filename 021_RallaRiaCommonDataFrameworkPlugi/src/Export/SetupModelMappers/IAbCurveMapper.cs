/*
 * Converts a list of object-model ABCurves into card-model ABCurves; unlike IAbLineMapper, it also
 * takes the card path.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IAbCurveMapper
    {
        List<ABCurve> Map(List<ObjectModel.Setup.ABCurve> comAbCurves, string cardpath);
    }
}
