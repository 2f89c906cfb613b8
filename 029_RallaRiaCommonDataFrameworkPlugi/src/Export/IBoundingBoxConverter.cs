/*
 * Contract for turning a bounding box into bytes, either in full or as a two-dimensional extent
 * only.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public interface IBoundingBoxConverter
    {
        byte[] GetBytes(BoundingBox boundingBox);
        byte[] GetBytesForTwoDimensionalExtent(BoundingBox boundingBox);
    }
}
