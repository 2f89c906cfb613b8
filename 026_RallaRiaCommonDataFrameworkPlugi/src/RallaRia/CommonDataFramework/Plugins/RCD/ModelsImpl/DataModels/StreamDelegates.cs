// Written for 026 (defined nowhere in the source): the file openers that TargetStream takes
// (ModelUtil.CreateImportStream and CreateExportStream have these forms), and the handlers it runs on them, and the card-model callback the RCD streams keep.
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    /// <summary>Opens a card file for reading.</summary>
    public delegate FileStream FileStreamCreator(string filePath);

    /// <summary>Creates a card file for writing; createdDir and createdFile name what the call made.</summary>
    public delegate FileStream ExportFileStreamCreator(string filePath, out string createdDir, out string createdFile);

    /// <summary>Reads an opened import file (TargetStream.SafeImportStreamHandler).</summary>
    public delegate void StreamHandler(Stream stream);

    /// <summary>Converts a file in place (TargetStream.SafeConvert).</summary>
    public delegate void FileHandler(string filePath);

    /// <summary>Gives a stream the card model it belongs to (the model creator's CreateCardModel).</summary>
    public delegate IRcdCardModel RcdCardModelCreator();
}
