/*
 * Maps object-model HeadlandOffsets entries, plural in that model, to singular card-model
 * HeadlandOffset entries, in list form.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IHeadlandOffsetMapper
    {
        List<HeadlandOffset> Map(List<ObjectModel.Setup.HeadlandOffsets> headlandOffsets);
    }
}
