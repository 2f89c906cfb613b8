using System;
using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// Writes a shape layer file (layout in SpatialHeader): the counts given to Open, WriteShape
    /// and WritePart go to the file as given, ahead of what they count.
    /// </summary>
    public class ShapeWriter : SpatialFileWriter
    {
        private bool _shapeWritten;
        private bool _partWritten;

        /// <summary>Creates the file; bigEndian chooses the byte order of its numbers.</summary>
        public void Open(string filePathName, bool bigEndian, long shapeCount)
        {
            CreateFile(filePathName, bigEndian, SpatialFileType.SHAPE_FILE_TYPE, SpatialLayerType.SHAPE_LAYER_TYPE,
                       Strings.ShapeWriterAlreadyOpen, Strings.ErrorOpeningShapeWriter);
            new SpatialShapeLayer {ShapeCount = shapeCount}.Write(Writer);
            _shapeWritten = false;
            _partWritten = false;
        }

        public void WriteShape(long partCount)
        {
            new SpatialShape {PartCount = partCount}.Write(Writer);
            _shapeWritten = true;
            _partWritten = false;
        }

        public void WritePart(long pointCount)
        {
            if (!_shapeWritten)
            {
                throw new InvalidOperationException(Strings.ShapeNotDefined);
            }
            new SpatialPart {PointCount = pointCount}.Write(Writer);
            _partWritten = true;
        }

        public void WritePoint(SpatialPoint point)
        {
            if (!_partWritten)
            {
                throw new InvalidOperationException(Strings.PartNotDefined);
            }
            point.Write(Writer);
        }
    }
}
