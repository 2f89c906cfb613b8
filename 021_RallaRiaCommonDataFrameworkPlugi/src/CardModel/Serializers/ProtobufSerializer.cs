/*
 * Converts objects to and from byte arrays with protobuf-net, using a new in-memory stream for
 * each call.
 */
using System.IO;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers
{
	public static class ProtobufSerializer
	{
		public static T Deserialize<T>(byte[] bytes)
		{
			using (var stream = new MemoryStream(bytes))
			{
				return Serializer.Deserialize<T>(stream);
			}
		}

		public static byte[] Serialize<T>(T objectToSerialize)
		{
			using (var stream = new MemoryStream())
			{
				Serializer.Serialize(stream, objectToSerialize);
				// ToArray ignores the stream position, so no rewind is needed.
				return stream.ToArray();
			}
		}
	}
}
