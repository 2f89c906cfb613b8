using System.Collections.Generic;
using System.IO;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    /// <summary>
    /// Reads a .shp file: the 100-byte header (type and overall box), then each record's number
    /// and content length (big-endian, in 16-bit words) and its content, turned into a shape.
    /// </summary>
    public class ShapefileReader : IShapefileReader
    {
        private readonly IFileSystem _fileSystem;
        private readonly IBinaryConverter _binaryConverter;
        private readonly IShapeFactory _shapeFactory;

        public ShapefileReader()
            : this(new FileSystem(), new BinaryConverter(), new ShapeFactory())
        {
        }

        public ShapefileReader(IFileSystem fileSystem, IBinaryConverter binaryConverter, IShapeFactory shapeFactory)
        {
            _fileSystem = fileSystem;
            _binaryConverter = binaryConverter;
            _shapeFactory = shapeFactory;
        }

        public ShapeFile Read(string path)
        {
            var bytes = _fileSystem.ReadAllBytes(path);
            // A file shorter than the header throws InvalidDataException here, before any record
            // is read.
            var type = ReadShapeType(bytes);
            var shapes = new List<ShapeModel>();
            var position = ShapeFileHeader.Length;
            // Reading stops once fewer bytes than a record header remain, so a short trailing
            // fragment is ignored.
            while (position + ShapeRecordHeader.Length <= bytes.Length)
            {
                var recordNumber = _binaryConverter.ReadInt(bytes, position, Endian.Big);
                // The header gives the length in 16-bit words, so a stored 10 means 20 content
                // bytes.
                var contentLength = 2 * _binaryConverter.ReadInt(bytes, position + ShapeRecordHeader.ContentLengthPosition, Endian.Big);
                position += ShapeRecordHeader.Length;
                var content = new byte[contentLength];
                // If the stated length runs past the end of the file, BlockCopy throws
                // ArgumentException and no shapes are returned.
                System.Buffer.BlockCopy(bytes, position, content, 0, contentLength);
                var shape = _shapeFactory.CreateShape(content);
                // The number from the record header replaces any number the factory set.
                shape.ShapeNumber = recordNumber;
                shapes.Add(shape);
                position += contentLength;
            }

            return new ShapeFile
            {
                Type = type,
                MinimumBoundingBox = new BoundingBox
                {
                    MinPoint = ReadPoint(bytes, ShapeFileHeader.BoundingBoxXmin, ShapeFileHeader.BoundingBoxYmin),
                    MaxPoint = ReadPoint(bytes, ShapeFileHeader.BoundingBoxXmax, ShapeFileHeader.BoundingBoxYmax)
                },
                Shapes = shapes
            };
        }

        /// <summary>
        /// Only the header is read, so large files are never loaded whole.
        /// </summary>
        public ShapeType GetShapeType(string path)
        {
            var header = new byte[ShapeFileHeader.Length];
            using (var stream = _fileSystem.GetFileStream(path))
            {
                var read = 0;
                int count;
                // Stream.Read may return fewer bytes than asked, so it loops until the header is
                // full or the stream ends.
                while (read < header.Length && (count = stream.Read(header, read, header.Length - read)) > 0)
                {
                    read += count;
                }
                // Trimming to the bytes actually read makes a short file fail the header length
                // check.
                System.Array.Resize(ref header, read);
            }
            return ReadShapeType(header);
        }

        private ShapeType ReadShapeType(byte[] bytes)
        {
            if (bytes.Length < ShapeFileHeader.Length)
            {
                throw new InvalidDataException("The shapefile header is shorter than 100 bytes.");
            }
            return (ShapeType)_binaryConverter.ReadInt(bytes, ShapeFileHeader.ShapeType, Endian.Little);
        }

        private PointModel ReadPoint(byte[] bytes, int xPosition, int yPosition)
        {
            return new PointModel
            {
                Longitude = _binaryConverter.ReadDouble(bytes, xPosition, Endian.Little),
                Latitude = _binaryConverter.ReadDouble(bytes, yPosition, Endian.Little)
            };
        }
    }
}
