namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel
{
    /// <summary>
    ///     The interface for the factory responsible for creating instances of the Protobuf 2.0 card model.
    /// </summary>
    public interface ICardModelFactory
    {
        /// <summary>
        ///     Creates an instance of the card model that represents the log card located at the file path.
        /// </summary>
        /// <param name="cardPath">The location of the log card.</param>
        /// <returns></returns>
        ICardModel Create(string cardPath);

        /// <summary>
        ///     Creates an instance of the card model for manual docs.
        /// </summary>
        /// <returns></returns>
        ICardModel CreateManualDocModel(string cardPath);
    }
}
