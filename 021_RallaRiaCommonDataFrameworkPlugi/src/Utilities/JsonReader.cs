/*
 * Reads and writes objects of a data contract type as JSON files. Each call creates its own
 * DataContractJsonSerializer and closes the file stream when the call ends.
 */
using RallaRia.CommonDataFramework.ObjectModel.Configuration;
using System.IO;
using System.Runtime.Serialization.Json;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities
{
    public class JsonReader : IJsonReader
    {
        #region Public Methods

        public T Deserialize<T>(string path)
        {
            // FileMode.Open throws FileNotFoundException when the path does not exist.
            using (var sourceStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                var serializer = new DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(sourceStream);
            }
        }

        public void Serialize<T>(T geomtry, string path)
        {
            var serializer = new DataContractJsonSerializer(typeof(T));
            // FileMode.Create truncates any existing file at the path before writing.
            using (var sourceStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                serializer.WriteObject(sourceStream, geomtry);
            }
        }
        #endregion
    }
}
