/*
 * Contract for decoding a string from a byte range and for encoding a string into a fixed-width
 * byte field with a given encoding.
 */
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public interface IStringBinaryConverter
    {
        string BytesToString(byte[] bytes, int startIndex, int numberOfBytes, Encoding encoding);
        byte[] StringToBytes(string value, int fieldWidthInBytes, Encoding encoding);
    }
}
