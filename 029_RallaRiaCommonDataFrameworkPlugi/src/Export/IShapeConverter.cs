/*
 * Contract for converting a whole shape model into its byte representation.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public interface IShapeConverter
    {
        byte[] GetAllBytes(ShapeModel partModel);
    }
}
