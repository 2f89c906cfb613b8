/*
 * Contract for reading one shape model from a byte array.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public interface IShapeFileShapeReader
    {
        ShapeModel Read(byte[] bytes);
    }
}
