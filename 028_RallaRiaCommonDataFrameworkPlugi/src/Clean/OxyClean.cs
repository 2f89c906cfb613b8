/*
 * Scans the log streams of an RCD card model and moves the binary files of any stream that fails
 * validation, or whose import throws an XmlException, into a parallel folder named by
 * InvalidFilesDirectory. Both Clean overloads get a card model from their factory and pass it to
 * CleanLogStream; the profile overload does this once per available profile. CleanLogStream
 * imports, validates and releases each stream in turn. MoveFilesToInvalidFileDirectory swaps the
 * card's standard folder for InvalidFilesDirectory in the file path and moves the binary and its
 * .fdl file through the injected IFileSystem.
 */
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using File = System.String;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Clean
{
    public class OxyClean : IOxyClean
    {
        /// <summary>
        /// Destination directory for the invalid clean files
        /// </summary>
        public const string InvalidFilesDirectory = "BadFiles";
        /// <summary>
        /// Every directory creation, file move, listing and delete goes through this abstraction;
        /// the parameterless constructor supplies a FileSystem.
        /// </summary>
        private readonly IFileSystem _fileSystem;

        /// <summary>
        /// Initializes a new instance of the <see cref="OxyClean"/> class. 
        /// </summary>
        public OxyClean() : this (new FileSystem())
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="OxyClean"/> class. 
        /// </summary>
        /// <param name="fileSystem"></param>
        public OxyClean(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
        }

        /// <summary>
        /// Clean the profile model
        /// </summary>
        /// <param name="cardPath">Path to the VEF card being imported</param>
        /// <param name="profileModelFactory">Profile Model factory</param>
        public void Clean(string cardPath, IRcdProfileModelFactory profileModelFactory)
        {
            // A null profile factory is ignored rather than thrown on.
            if (profileModelFactory == null)
            {
                return;
            }

            foreach (var availableProfile in profileModelFactory.AvailableProfiles)
            {
                // The selection must come before CreateRcdCardModel, because the card model is
                // created for whichever profile is currently selected.
                profileModelFactory.SelectProfile(availableProfile);
                using (var cardModel = profileModelFactory.CreateRcdCardModel())
                {
                    CleanLogStream(cardPath, cardModel);
                }
            }
        }

        /// <summary>
        /// Clean the model
        /// </summary>
        /// <param name="cardPath">Path to the VEF card being imported</param>
        /// <param name="rcdModelFactory">RCD model factory</param>
        public void Clean(string cardPath, IRcdModelFactory rcdModelFactory)
        {
            // Unlike the profile overload, there is no null check on the factory here.
            using (var cardModel = rcdModelFactory.CreateRcdCardModel())
            {
                CleanLogStream(cardPath, cardModel);
            }

        }

        private void CleanLogStream(string cardPath, IRcdCardModel cardModel)
        {
            foreach (var logStream in cardModel.LogStreams)
            {
                // File is an alias for string in this file, so this holds a path; it stays null
                // unless the stream is judged bad.
                File binaryFilePath = null;
                try
                {
                    ((IImport)logStream).Import();
                    // A stream is bad if it imports but reports itself invalid, or if the import
                    // throws XmlException; any other exception leaves the path null and propagates
                    // after the finally block.
                    if (!((IValidate)logStream).IsValid)
                    {
                        binaryFilePath = logStream.BinaryFilePath;
                    }
                }
                catch (System.Xml.XmlException)
                {
                    binaryFilePath = logStream.BinaryFilePath;
                }
                finally
                {
                    ((ITargetStream)logStream).Release();
                    // The stream is released before its files are moved, and this runs on every
                    // path through the try, including after the caught XmlException.
                    if (binaryFilePath != null)
                    {
                        MoveFilesToInvalidFileDirectory(cardPath, binaryFilePath, cardModel.CardPath);
                    }
                }
            }
        }

        private void MoveFilesToInvalidFileDirectory(File cardPath, File binaryFilePath, File cardPathWithStandardFolder)
        {
            // Example: cardPath "E:\card" and a card model path "E:\card\Std\Sub" give folder
            // "Std\Sub", standardFolder "Std", and a created directory "E:\card\BadFiles\Sub".
            var folder = cardPathWithStandardFolder.Replace(cardPath, "").Trim(Path.DirectorySeparatorChar);

            var standardFolder = folder.Split(Path.DirectorySeparatorChar).First();

            _fileSystem.CreateDirectory(Path.Combine(cardPath, InvalidFilesDirectory + folder.Substring(standardFolder.Length)));
            // Only the first occurrence of the folder name after the card path is swapped, so the
            // card's own path is kept.
            var searchStart = binaryFilePath.StartsWith(cardPath, System.StringComparison.Ordinal) ? cardPath.Length : 0;
            // Continuing the example, "E:\card\Std\Sub\a.dat" has "Std" found at index 8, so it
            // becomes "E:\card\BadFiles\Sub\a.dat"; if the folder name is not found, the path is
            // left unchanged.
            var standardIndex = binaryFilePath.IndexOf(standardFolder, searchStart, System.StringComparison.Ordinal);
            var invalidbinaryFilePath = standardIndex < 0
                ? binaryFilePath
                : binaryFilePath.Remove(standardIndex, standardFolder.Length).Insert(standardIndex, InvalidFilesDirectory);
            var sourceDirectory = new FileInfo(binaryFilePath).Directory;
            var destinationDirectory = new FileInfo(invalidbinaryFilePath).Directory;
            _fileSystem.CreateDirectory(destinationDirectory.FullName);

            _fileSystem.MoveFile(binaryFilePath, invalidbinaryFilePath);
            // The .fdl file with the same base name is moved alongside the binary.
            _fileSystem.MoveFile(Path.ChangeExtension(binaryFilePath, ".fdl"), Path.ChangeExtension(invalidbinaryFilePath, ".fdl"));

            // The source directory is removed only when no files remain in it after both moves.
            if (!_fileSystem.GetFiles(sourceDirectory.FullName).Any())
            {
                _fileSystem.DeleteDirectory(sourceDirectory.FullName);
            }
        }
    }
}
