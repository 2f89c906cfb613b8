/*
 * Declares a contract that maps a boundary type string to a Setup BoundaryType.
 */
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IBoundaryTypeMapper
    {
        Setup.BoundaryType Map(string gen4BoundaryType);
    }
}
