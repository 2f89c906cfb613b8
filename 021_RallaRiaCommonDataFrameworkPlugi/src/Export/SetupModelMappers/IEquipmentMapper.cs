/*
 * Generic mapping from object-model Equipment to a caller-chosen card-model Equipment subtype that
 * has a parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IEquipmentMapper
    {
        T Map<T>(ObjectModel.Setup.Equipment comEquipment) where T : Equipment, new();
    }
}
