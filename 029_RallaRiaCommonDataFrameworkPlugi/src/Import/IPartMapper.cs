/*
 * Contract for building a part model from a byte array at an offset, optionally with an explicit
 * point count.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public interface IPartMapper
    {
        PartModel Map(byte[] bytes, int startingPosition);
        PartModel Map(byte[] bytes, int startingPosition, int numberOfPoints);
    }
}
