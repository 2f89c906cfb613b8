/*
 * Shape type offset inside a record's contents, which follow the record header.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public static class ShapeRecordContents
    {
        public const int ShapeTypePosition = 0;
    }
}
