/*
 * Converts a list of object-model GPSDatumReference entries into card-model ones, with no card
 * path or setup model needed.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IGpsDatumReferenceMapper
    {
        List<GPSDatumReference> Map(List<ObjectModel.Setup.GPSDatumReference> comGpsDatumReference);
    }
}
