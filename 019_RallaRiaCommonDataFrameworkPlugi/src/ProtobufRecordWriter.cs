using System.IO;
using ProtoBuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    /// <summary>
    /// Writes a file of records as ProtobufRecordReader reads them: each record is preceded by its
    /// length as a 5-byte RecordLength message (a fixed 32-bit length); the footer is a record of
    /// type FRT_FILE_FOOTER.
    /// </summary>
    public class ProtobufRecordWriter : IRecordWriter
    {
        private readonly Stream _stream;

        public ProtobufRecordWriter(string filePath)
        {
            _stream = File.Create(filePath);
        }

        public void WriteRecord(FileRecord record)
        {
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                Serializer.Serialize(buffer, record);
                body = buffer.ToArray();
            }
            Serializer.Serialize(_stream, new RecordLength { length = (uint)body.Length });
            _stream.Write(body, 0, body.Length);
        }

        public void WriteFooter()
        {
            WriteRecord(new FileRecord { file_record_type = EFileRecordType.FRT_FILE_FOOTER });
        }

        public void Dispose()
        {
            _stream.Dispose();
        }
    }
}
