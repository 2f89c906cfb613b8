/*
 * Declares conversion of a setup-model MBR into an ADAPT shapes BoundingBox.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IBoundingBoxMapper
    {
        BoundingBox Map(MBR mbr);
    }
}
