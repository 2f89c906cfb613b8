/*
 * Contract for choosing a text encoding from a DBF code page byte and code page file content, and
 * for detecting a stream's encoding, which is returned as a string.
 */
using System.IO;
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public interface IEncodingDetector
    {
        Encoding GetEncoding(byte codePage, string cpgFileContent);
        string GetFileEncoding(Stream fileStream);
    }
}
