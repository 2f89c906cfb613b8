/*
 * Picks the IShapeConverter that matches a given shape model.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public interface IShapeConverters
    {
        IShapeConverter Get(ShapeModel shape);
    }
}
