/*
 * Creates a protobuf record writer for a file path, a new writer on each call.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class RecordWriterFactory : IRecordWriterFactory
    {
        public IRecordWriter ProtobufWriter(string filePath)
        {
            return new ProtobufRecordWriter(filePath);
        }
    }
}
