/*
 * Declares a generic contract that maps an Equipment to any Setup.Equipment subtype that has a
 * parameterless constructor.
 */
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IEquipmentMapper
    {
        T Map<T>(Equipment gen4Equipment) where T : Setup.Equipment, new();
    }
}
