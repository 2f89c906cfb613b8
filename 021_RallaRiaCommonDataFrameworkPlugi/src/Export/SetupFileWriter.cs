/*
 * Serializes a SetupFile through the injected message serializer and writes the text as
 * MasterData.xml in a given directory, with or without a validation step. It can also create a
 * "Gen4" subdirectory under a card path. The parameterless constructor wires in the default file
 * system, serializer and validator. The other constructor lets callers substitute any of the
 * three.
 */
using System.IO;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public class SetupFileWriter : ISetupFileWriter
    {
        private readonly IFileSystem _fileSystem;
        private readonly IMessageSerializer _messageSerializer;
        private readonly ISetupFileValidator _setupFileValidator;

        public SetupFileWriter()
            : this(new FileSystem(), new MessageSerializer(), new SetupFileValidator())
        {
        }

        public SetupFileWriter(IFileSystem fileSystem, IMessageSerializer messageSerializer, ISetupFileValidator setupFileValidator)
        {
            _fileSystem = fileSystem;
            _messageSerializer = messageSerializer;
            _setupFileValidator = setupFileValidator;
        }

        public void Export(SetupFile setupFile, string setupPath)
        {
            var xmlData = _messageSerializer.Serialize(setupFile);

            // Validation runs before WriteAllText, so if Validate throws, nothing is written and
            // any existing MasterData.xml stays as it was.
            _setupFileValidator.Validate(xmlData);

            _fileSystem.WriteAllText(Path.Combine(setupPath, "MasterData.xml"), xmlData);
        }

        /// <summary>
        /// Same serialize-and-write path as Export, with the validator never called.
        /// </summary>
        public void ExportWithoutValidation(SetupFile setupFile, string setupPath)
        {
            var xmlData = _messageSerializer.Serialize(setupFile);

            _fileSystem.WriteAllText(Path.Combine(setupPath, "MasterData.xml"), xmlData);
        }

        /// <summary>
        /// Returns the combined path whether or not the directory already existed; that path can be
        /// handed to Export as setupPath.
        /// </summary>
        public string CreateSetupDirectory(string cardPath)
        {
            var setupFilePath = Path.Combine(cardPath, "Gen4");
            _fileSystem.CreateDirectory(setupFilePath);
            return setupFilePath;
        }
    }
}
