/*
 * Contract for loading a shapefile from a path, or for reading only its shape type.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public interface IShapefileReader
    {
        ShapeFile Read(string path);
        ShapeType GetShapeType(string path);
    }
}
