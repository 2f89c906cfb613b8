/*
 * Reduces an object-model BoundaryType to a string, not to a card-model enum.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IBoundaryTypeMapper
    {
        string Map(BoundaryType boundaryType);
    }
}
