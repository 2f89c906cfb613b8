/*
 * Contract for reading the text content of the file at a path.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public interface ITextFileReader
    {
        string Read(string path);
    }
}
