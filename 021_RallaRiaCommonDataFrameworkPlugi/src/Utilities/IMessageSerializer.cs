namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities
{
    /// <summary>
    /// Used to serialize and deserialize messages.
    /// </summary>
    public interface IMessageSerializer
    {
        /// <summary>
        /// Serailizes message as XML
        /// </summary>
        /// <typeparam name="T">The type of message being serialized.</typeparam>
        /// <param name="message">Message instance.</param>
        /// <returns>Serialized message string.</returns>
        string Serialize<T>(T message);

        /// <summary>
        /// Deserializes message to configured type.
        /// </summary>
        /// <typeparam name="T">The type of message being deserialized.</typeparam>
        /// <param name="text">XML text message.</param>
        /// <returns>Returns instance of type T.</returns>
        T Deserialize<T>(string text);

        /// <summary>
        /// Used to check if a message can be deserialized to a certain type before attempting.
        /// </summary>
        /// <typeparam name="T">The type of message being deserialized.</typeparam>
        /// <param name="xml">XML text message.</param>
        /// <returns>Returns true if deserializing message is valid, otherwise returns false.</returns>
        bool CanDeserialize<T>(string xml);
    }
}
