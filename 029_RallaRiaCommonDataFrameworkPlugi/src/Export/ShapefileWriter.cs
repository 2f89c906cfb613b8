/*
 * Streams shapes into a .shp file and its .shx index, sends attribute rows to a DbfWriter, and
 * names the encoding in a .cpg file. The constructor creates both streams and writes a placeholder
 * 100-byte header to each. Each AppendShape then adds one .shp record, one 8-byte .shx entry and
 * one dbf row, and widens a running bounding box. MarkComplete must come last: it seeks back to
 * rewrite both headers with final lengths and box, then disposes the streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class ShapefileWriter : IShapefileWriter
    {
        private const int ShpFileTypeCode = 9994;
        private const int ShpFileVersionCode = 1000;
        private readonly IDbfWriter _dbfWriter;
        private readonly BinaryConverter _binaryConverter;
        private readonly IBoundingBoxConverter _boundingBoxConverter;
        private readonly IShapeConverters _shapeConverters;
        private readonly IFileSystem _file;

        private string _path;
        private Stream _shapeFile;
        private Stream _shxFile;
        private ShapeType _shapeType;
        private BoundingBox _boundingBox;

        /// <summary>
        /// The same encoding is passed for every dbf row and named in the .cpg file, so the two
        /// agree.
        /// </summary>
        public static Encoding ExportEncoding => Encoding.UTF8;

        public ShapefileWriter(string filePath, IColumnCollection columns, ShapeType shapeType) :
            this(filePath, shapeType, new BoundingBoxConverter(), new ShapeConverters(), new FileSystem(),
                new DbfWriter(filePath, columns))
        {
        }

        public ShapefileWriter(
            string filePath,
            ShapeType shapeType,
            IBoundingBoxConverter boundingBoxConverter,
            IShapeConverters shapeConverters,
            IFileSystem file,
            IDbfWriter dbfWriter)
        {
            _boundingBoxConverter = boundingBoxConverter;
            _shapeConverters = shapeConverters;
            _binaryConverter = new BinaryConverter();
            _dbfWriter = dbfWriter;
            _shapeType = shapeType;
            _file = file;
            // Every output name is this base path plus an ending.
            _path = _file.ChangeExtension(filePath, null);
            _shapeFile = _file.Create(_path + ".shp");
            _shxFile = _file.Create(_path + ".shx");

            // The header reserves the first 100 bytes so records start after it; MarkComplete
            // overwrites its values.
            var shapeHeader = GetShapeHeader(null, 101);

            _shapeFile.Write(shapeHeader, 0, shapeHeader.Length);
            _shxFile.Write(shapeHeader, 0, shapeHeader.Length);
        }

        /// <summary>
        /// Record numbers start at 1 and rise by one per appended shape.
        /// </summary>
        private int _shapeCount = 1;
        /// <summary>
        /// Offsets are counted in 16-bit words; 50 words is the 100-byte header (4+20+4+4+4+64).
        /// </summary>
        private int _lastKnownOffSet = 50;

        public void AppendShape(ShapeModel shapeModel, Dictionary<string, object> row)
        {
            // A shape without parts is skipped entirely: no record, no index entry, no dbf row and
            // no box change.
            if (shapeModel.Parts == null)
                return;

            // The record is written before the box and dbf row, so a converter exception leaves
            // those unchanged for this shape.
            AppendShapeShxFiles(shapeModel);
            UpdateBoundingBox(shapeModel.Box);
            _dbfWriter.Append(row, ExportEncoding);
        }

        private void AppendShapeShxFiles(ShapeModel shapeModel)
        {
            var shapeInformation = _shapeConverters.Get(shapeModel).GetAllBytes(shapeModel);
            var recordNumber = GetBigBytes(_shapeCount);
            // Lengths are in 16-bit words, so a 128-byte body gives 64.
            var contentSizeInWords = shapeInformation.Length / 2;
            var contentLength = GetBigBytes(contentSizeInWords);
            var offSet = GetBigBytes(_lastKnownOffSet);

            _shapeFile.Write(recordNumber, 0, recordNumber.Length);
            _shapeFile.Write(contentLength, 0, contentLength.Length);
            _shapeFile.Write(shapeInformation, 0, shapeInformation.Length);

            _shxFile.Write(offSet, 0, offSet.Length);
            _shxFile.Write(contentLength, 0, contentLength.Length);

            _shapeCount++;
            // The next record starts after this body plus its 8-byte (4-word) header: from 50, a
            // 64-word body moves the offset to 118.
            _lastKnownOffSet += contentSizeInWords + 4;
        }

        public void MarkComplete()
        {
            // Both headers are rewritten before their streams are disposed, so AppendShape must
            // not be called after this.
            WriteFinalShapeFile();
            WriteFinalShxFile();
            _dbfWriter.MarkComplete();
            WriteCpg();
        }

        public void WriteFinalShapeFile()
        {
            // The stream length is in bytes and GetShapeHeader halves it: a 100-byte header plus
            // one 136-byte record gives 236 bytes, stored as 118 words.
            var shapeHeader = GetShapeHeader(_boundingBox, (int) _shapeFile.Length);

            _shapeFile.Seek(0, SeekOrigin.Begin);
            _shapeFile.Write(shapeHeader, 0, shapeHeader.Length);
            _shapeFile.Dispose();
        }

        private void WriteFinalShxFile()
        {
            var shapeHeader = GetShapeHeader(_boundingBox, (int) _shxFile.Length);

            _shxFile.Seek(0, SeekOrigin.Begin);
            _shxFile.Write(shapeHeader, 0, shapeHeader.Length);
            _shxFile.Dispose();
        }

        /// <summary>
        /// File code and length are big-endian while version and shape type are little-endian; the
        /// box is null in the placeholder and stays null if no shape was appended.
        /// </summary>
        private byte[] GetShapeHeader(BoundingBox boundingBox, int fileLengthInWords)
        {
            var result = new List<byte>();

            // 4 bytes -- File code
            result.AddRange(GetBigBytes(ShpFileTypeCode));

            // 20 bytes -- 5 integers that are not used which must be zero.
            AddEmptyBytes(result, 20);

            // 4 bytes -- File Length
            result.AddRange(GetBigBytes(fileLengthInWords / 2));

            // 4 bytes -- File Version
            result.AddRange(GetLittleBytes(ShpFileVersionCode));

            // 4 bytes -- Shape Type
            result.AddRange(GetLittleBytes((int) _shapeType));

            // 64 bytes -- Bounding Box
            result.AddRange(_boundingBoxConverter.GetBytes(boundingBox));

            return result.ToArray();
        }

        private void UpdateBoundingBox(BoundingBox box)
        {
            // The first box is copied, so widening it leaves that shape's own box as it was.
            if (_boundingBox == null)
            {
                _boundingBox = new BoundingBox { MinPoint = new PointModel { Longitude = box.MinPoint.Longitude, Latitude = box.MinPoint.Latitude },
                    MaxPoint = new PointModel { Longitude = box.MaxPoint.Longitude, Latitude = box.MaxPoint.Latitude } };
                return;
            }

            // Later boxes only widen the running box: min corners take the smaller and max corners
            // the larger coordinate.
            _boundingBox.MinPoint.Longitude = Math.Min(_boundingBox.MinPoint.Longitude, box.MinPoint.Longitude);
            _boundingBox.MinPoint.Latitude = Math.Min(_boundingBox.MinPoint.Latitude, box.MinPoint.Latitude);

            _boundingBox.MaxPoint.Longitude = Math.Max(_boundingBox.MaxPoint.Longitude, box.MaxPoint.Longitude);
            _boundingBox.MaxPoint.Latitude = Math.Max(_boundingBox.MaxPoint.Latitude, box.MaxPoint.Latitude);
        }

        public void WriteMetadata(string metadataContent)
        {
            _file.WriteText(_path + SupportedMetadataFileNameEndings.Welvelia, metadataContent);
        }

        private void WriteCpg()
        {
            // For UTF-8, BodyName is "utf-8", the label written to the .cpg file.
            _file.WriteText(_path + ".cpg", ExportEncoding.BodyName);
        }

        public void WriteProjection(string projectionContent)
        {
            _file.WriteText(_path + ".prj", projectionContent);
        }

        private byte[] GetBigBytes(int value)
        {
            return _binaryConverter.GetBytes(value, Endian.Big);
        }

        private byte[] GetLittleBytes(int value)
        {
            return _binaryConverter.GetBytes(value, Endian.Little);
        }

        private static void AddEmptyBytes(List<byte> bytes, int numberOfBytes)
        {
            for (var i = 0; i < numberOfBytes; i++)
                bytes.Add(0x00);
        }
    }
}
