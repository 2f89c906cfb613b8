/*
 * Produces BoundaryFeature values from an existing one: one method gives the offset variant, the
 * other the driven variant.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IBoundaryFeatureMapper
    {
        BoundaryFeature CreateOffsetFeature(BoundaryFeature boundaryFeature);
        BoundaryFeature CreateDrivenFeature(BoundaryFeature boundaryFeature);
    }
}
