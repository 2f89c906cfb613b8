/*
 * Converts a list of object-model ABLines into card-model ABLines and, unlike IAbCurveMapper,
 * takes no card path.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IAbLineMapper
    {
        List<ABLine> Map(List<ObjectModel.Setup.ABLine> comAbLines);
    }
}
