/*
 * Maps one object-model ImplementOffsets to the card-model ImplementOffsets, named in full since
 * only the object-model Setup namespace is imported.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IImplementOffsetsMapper
    {
        CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ImplementOffsets Map(ObjectModel.Setup.ImplementOffsets implementOffsets);
    }
}
