/*
 * File name endings for metadata files; ShapefileWriter appends the Welvelia one to its base path.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public class SupportedMetadataFileNameEndings
    {
        public static string Welvelia => "-Welvelia-Metadata.json";
        public static string Txt => ".txt";
    }
}
