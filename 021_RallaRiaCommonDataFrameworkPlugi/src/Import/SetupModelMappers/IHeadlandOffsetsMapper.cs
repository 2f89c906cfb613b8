/*
 * Declares a contract that converts a list of HeadlandOffset entries into Setup HeadlandOffsets.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IHeadlandOffsetsMapper
    {
        List<Setup.HeadlandOffsets> Map(List<HeadlandOffset> headlandOffsets);
    }
}
