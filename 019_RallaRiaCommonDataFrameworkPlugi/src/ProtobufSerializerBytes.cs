/*
 * Wraps the protobuf-net serializer for byte arrays and files, each call decoding or encoding a
 * single message.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class ProtobufSerializerBytes : ISerializerBytes
    {
        public T DeserializeFromFile<T>(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return ProtoBuf.Serializer.Deserialize<T>(stream);
            }
        }

        public T Deserialize<T>(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                // The whole array is decoded as one message.
                return ProtoBuf.Serializer.Deserialize<T>(stream);
            }
        }

        public byte[] Serialize<T>(T objectToSerialize)
        {
            using (var serializedMemoryStream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(serializedMemoryStream, objectToSerialize);
                // ToArray returns only the written bytes, so the result is exactly the encoded
                // message.
                return serializedMemoryStream.ToArray();
            }
        }
    }
}
