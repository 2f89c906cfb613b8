/*
 * Reads one session context and its time-space chunks, either from a log file on disk or from
 * protobuf blobs held in memory. The path constructor sets LogFilePath and the blob constructor
 * leaves it null, and every read checks that null to pick its source. The session context is read
 * on first use and kept, then used to filter chunks by session GUID. On disk, each record is a
 * 5-byte RecordLength header followed by a FileRecord of that many bytes, and ReadAll scans these
 * records in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Exceptions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel
{
    public class LogFile : ILogFile
    {
        /// <summary>
        /// Each length header is read as exactly this many bytes. IsEndOfStream also uses it to
        /// decide whether another header can follow.
        /// </summary>
        private const int RecordLengthSize = 5;

        private ProtoSessionContext _sessionContext;
        private readonly byte[] _blobSessionContext;
        private readonly IEnumerable<byte[]> _blobDataChunks;

        public LogFile(string logFilePath)
        {

            LogFilePath = logFilePath;
        }

        public LogFile(byte[] blobSessionContext, IEnumerable<byte[]> blobDataChunks)
        {
            _blobSessionContext = blobSessionContext;
            _blobDataChunks = blobDataChunks;
        }

        public string LogFilePath { get; private set; }

        /// <summary>
        /// A null result is not stored, so the next access reads again. In file mode the read
        /// throws if there are zero session-context records or more than one.
        /// </summary>
        public ProtoSessionContext SessionContext => _sessionContext ?? (_sessionContext = ReadSessionContext());

        public IEnumerable<ProtoTimeSpaceChunk> TimeSpaceChunks
        {
            get
            {
                if (LogFilePath == null && _blobDataChunks == null)
                {
                    return Enumerable.Empty<ProtoTimeSpaceChunk>();
                }

                // Blob mode: each blob may hold a chunk set or a single chunk. A chunk is kept
                // only if its session GUID matches the context and it has a streams blob.
                if (LogFilePath == null && _blobDataChunks != null)
                {
                    return _blobDataChunks
                        .SelectMany(DeserializeChunk)
                        .Where(chunk =>
                            chunk?.session_guid == SessionContext?.session_guid
                            && chunk?.streams_blob != null);
                }

                // File mode is lazy, so each enumeration reopens the file. The first
                // SessionContext access inside the filter does a separate full scan of the file.
                return ReadAll<ProtoTimeSpaceChunk>(EFileRecordType.FRT_CHUNK)
                    .Where(s => s.session_guid == SessionContext.session_guid &&
                                s?.streams_blob != null);
            }
        }

        private IEnumerable<ProtoTimeSpaceChunk> DeserializeChunk(byte[] blob)
        {
            try
            {
                // The chunk-set layout is tried first. If protobuf-net rejects the bytes, the same
                // blob is parsed again as a single chunk.
                var chunkSet = ProtobufSerializer.Deserialize<Models.Protobuf.datasync.ProtoTimeSpaceChunkSet>(blob);
                return chunkSet?.chunks;
            }
            catch (ProtoBuf.ProtoException)
            {
                var singleChunk = ProtobufSerializer.Deserialize<ProtoTimeSpaceChunk>(blob);
                return new List<ProtoTimeSpaceChunk>() { singleChunk };
            }
        }

        private ProtoSessionContext ReadSessionContext()
        {
            if (LogFilePath != null)
            {
                return ReadSessionContextFromFile();
            }
            else
            {
                return ReadSessionContextFromBlob();
            }
        }

        private ProtoSessionContext ReadSessionContextFromBlob()
        {
            return ProtobufSerializer.Deserialize<ProtoSessionContext>(_blobSessionContext);
        }

        private ProtoSessionContext ReadSessionContextFromFile()
        {
            // ToList reads every matching record, so a duplicate context is found rather than
            // stopping at the first.
            var context = ReadAll<ProtoSessionContext>(EFileRecordType.FRT_SESSION_CONTEXT).ToList();
            if (context.Count > 1)
            {
                throw new MultipleSessionContextException(LogFilePath);
            }

            if (!context.Any())
            {
                throw new MissingSessionContextException(LogFilePath);
            }

            return context.First();
        }

        /// <summary>
        /// This is an iterator, so the file opens on the first MoveNext and is closed when
        /// enumeration ends or is disposed.
        /// </summary>
        private IEnumerable<T> ReadAll<T>(EFileRecordType recordType)
            where T : class
        {
            using (FileStream stream = File.OpenRead(LogFilePath))
            {
                while (!IsEndOfStream(stream))
                {
                    var fileRecord = ReadNextFileRecord(stream);
                    if (fileRecord.file_record_type == recordType)
                    {
                        yield return GetValue<T>(fileRecord, recordType);
                    }
                }
            }
        }

        private static bool IsEndOfStream(Stream stream)
        {
            // If five or fewer bytes remain, the stream counts as ended and those bytes are
            // ignored. Example: Length 100 at Position 95 gives 100 >= 100, so the scan stops. At
            // Position 94 it gives 99 < 100, so another record is read.
            return stream.Position + RecordLengthSize >= stream.Length;
        }

        private static FileRecord ReadNextFileRecord(Stream stream)
        {
            var recordLength = ReadNextRecordLength(stream);
            var length = (long) recordLength.length.Value;
            // The declared length must fit in an int array and in the bytes still left. Example:
            // at Position 10 of a 50-byte file, a length of 45 exceeds 40 and throws.
            if (length < 0 || length > int.MaxValue || length > stream.Length - stream.Position)
            {
                throw new InvalidDataException("Record length exceeds the remaining size of the log file.");
            }

            var buffer = new byte[(int) length];
            stream.Read(buffer, 0, (int) length);
            return ProtobufSerializer.Deserialize<FileRecord>(buffer);
        }

        private static RecordLength ReadNextRecordLength(Stream stream)
        {
            var recordLengthBuffer = new byte[RecordLengthSize];
            stream.Read(recordLengthBuffer, 0, RecordLengthSize);

            return ProtobufSerializer.Deserialize<RecordLength>(recordLengthBuffer);
        }

        /// <summary>
        /// The switch maps the record type to its payload. Header and footer records give null, and
        /// `as` also gives null when the payload is not a T.
        /// </summary>
        private static T GetValue<T>(FileRecord record, EFileRecordType recordType)
            where T : class
        {
            switch (recordType)
            {
                case EFileRecordType.FRT_SESSION_CONTEXT:
                    return record.context as T;
                case EFileRecordType.FRT_CHUNK:
                    return record.chunk as T;
                case EFileRecordType.FRT_FILE_HEADER:
                case EFileRecordType.FRT_FILE_FOOTER:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException(nameof(recordType));
            }
        }
    }
}
