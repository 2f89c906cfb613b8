using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel
{
    /// <summary>
    /// A Gen4 data card: its setup (Gen4/MasterData.xml) and its log files (every file under the log
    /// folder given, e.g. JD-Data/log).
    /// </summary>
    public class CardModel : ICardModel
    {
        private const string SetupFileName = "MasterData.xml";
        private readonly IFileSystem _fileSystem;
        private readonly IMessageSerializer _messageSerializer;
        private readonly string _logPath;

        public CardModel(string cardPath, string setupPath, string logPath, IFileSystem fileSystem, IMessageSerializer messageSerializer)
        {
            CardPath = cardPath;
            SetupPath = setupPath;
            _logPath = logPath;
            _fileSystem = fileSystem;
            _messageSerializer = messageSerializer;
        }

        public string CardPath { get; }

        public string SetupPath { get; }

        /// <summary>The setup file, or null when the card holds none.</summary>
        public SetupFile GetSetupFile()
        {
            var path = SetupPath == null ? null : Path.Combine(SetupPath, SetupFileName);
            return path != null && _fileSystem.FileExists(path) ? _messageSerializer.Deserialize<SetupFile>(_fileSystem.ReadAllText(path)) : null;
        }

        public IEnumerable<ILogFile> LogFiles =>
            _fileSystem.GetFiles(_logPath, "*", SearchOption.AllDirectories).OrderBy(x => x).Select(x => new LogFile(x)).ToList();
    }
}
