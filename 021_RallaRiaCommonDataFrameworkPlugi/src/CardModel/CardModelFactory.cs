using System.IO;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel
{
    /// <summary>
    /// Opens a card: a Gen4 card keeps its setup in Gen4 and its logs in JD-Data/log; a manual
    /// documentation card keeps its logs in Manual-Data/log and has no setup.
    /// </summary>
    public class CardModelFactory : ICardModelFactory
    {
        private readonly IFileSystem _fileSystem;
        private readonly IMessageSerializer _messageSerializer;

        public CardModelFactory() : this(new FileSystem(), new MessageSerializer()) { }

        public CardModelFactory(IFileSystem fileSystem, IMessageSerializer messageSerializer)
        {
            _fileSystem = fileSystem;
            _messageSerializer = messageSerializer;
        }

        public ICardModel Create(string cardPath)
        {
            return new CardModel(cardPath, Path.Combine(cardPath, "Gen4"), Path.Combine(cardPath, "JD-Data", "log"), _fileSystem, _messageSerializer);
        }

        public ICardModel CreateManualDocModel(string cardPath)
        {
            return new CardModel(cardPath, null, Path.Combine(cardPath, "Manual-Data", "log"), _fileSystem, _messageSerializer);
        }
    }
}
