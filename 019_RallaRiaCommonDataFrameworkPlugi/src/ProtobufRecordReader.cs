/*
 * Reads a file of length-prefixed protobuf records, where a fixed five-byte RecordLength message
 * gives the byte count of the FileRecord after it. GetAllRecords yields records lazily from a
 * file, and ReadFileRecord decodes one record from bytes, returning null when decoding fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class ProtobufRecordReader : IRecordReader, IDisposable
    {
        public ProtobufRecordReader() : this(new ProtobufSerializerBytes())
        {
        }

        public ProtobufRecordReader(ISerializerBytes serializer)
        {
            _serializer = serializer;
        }

        public IEnumerable<FileRecord> GetAllRecords(string filePath)
        {
            // The file stays open while the caller enumerates and closes when enumeration ends or
            // the enumerator is disposed.
            using (var stream = File.OpenRead(filePath))
            {
                while (!IsEndOfStream(stream))
                {
                    yield return ReadNextFileRecord(stream);
                }
            }
        }

        public FileRecord ReadFileRecord(byte[] blob)
        {
            try
            {
                return _serializer.Deserialize<FileRecord>(blob);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Dispose()
        {
        }

        private static bool IsEndOfStream(Stream stream)
        {
            // Reading stops once no more than five bytes remain: at position 95 of a 100-byte
            // file, 95 + 5 >= 100, so no further record is read.
            return stream.Position + RecordLengthSize >= stream.Length;
        }

        private FileRecord ReadNextFileRecord(Stream stream)
        {
            var recordLength = ReadNextRecordLength(stream);
            // A missing length counts as zero; a length beyond the bytes left throws, so at
            // position 5 of a 100-byte file a length of 120 is rejected.
            var length = (long)recordLength.length.GetValueOrDefault();
            if (length < 0 || length > stream.Length - stream.Position)
            {
                throw new InvalidDataException("Record length exceeds the remaining data in the file.");
            }
            var bytes = new byte[(int)length];
            stream.Read(bytes, 0, (int)length);
            return _serializer.Deserialize<FileRecord>(bytes);
        }

        private RecordLength ReadNextRecordLength(Stream stream)
        {
            var bytes = new byte[RecordLengthSize];
            stream.Read(bytes, 0, RecordLengthSize);
            return _serializer.Deserialize<RecordLength>(bytes);
        }

        private readonly ISerializerBytes _serializer;
        private const int RecordLengthSize = 5;
    }
}
