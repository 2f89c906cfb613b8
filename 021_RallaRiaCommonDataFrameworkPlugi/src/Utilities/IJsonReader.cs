namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities
{
    /// <summary>
    /// Interface for JsonReader.
    /// </summary>
    public interface IJsonReader
    {
        /// <summary>
        /// Functions to deserialize Json.
        /// </summary>
        /// <typeparam name="T">Type of input param.</typeparam>
        /// <param name="path">Serialized string file path.</param>
        /// <returns>Return instance of T.</returns>
        T Deserialize<T>(string path);

        /// <summary>
        /// Functions to serialize Json.
        /// </summary>
        /// <typeparam name="T">Type of input param.</typeparam>
        /// <param name="geomtry">Geometry instance.</param>
        /// <param name="path">Serialized file path.</param>
        void Serialize<T>(T geomtry, string path);
    }
}
