/*
 * Declares a generic contract that maps an EPAProduct to any Setup.EpaProduct subtype that has a
 * parameterless constructor.
 */
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IEpaProductMapper
    {
        T Map<T>(EPAProduct gen4Product) where T : Setup.EpaProduct, new();
    }
}
