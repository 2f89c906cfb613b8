/*
 * Contract for reading the metadata text that belongs to a shapefile name.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public interface IMetaDataReader
    {
        string Read(string shapeFileName);
    }
}
