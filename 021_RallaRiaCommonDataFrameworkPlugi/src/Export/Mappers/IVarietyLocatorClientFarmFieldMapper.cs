/*
 * From one tagged UniqueEntity, builds a UniqueEntityNameIdPairs result holding client, farm and
 * field pairs.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.Mappers
{
    public interface IVarietyLocatorClientFarmFieldMapper
    {
        UniqueEntityNameIdPairs GetClientFarmFieldPairs(UniqueEntity taggedEntity);
    }
}
