using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// Reads a shape layer file (layout in SpatialHeader) shape by shape, part by part and point
    /// by point: ReadShape and ReadPart return false, ReadPoint null, once their level is used up.
    /// </summary>
    public class ShapeReader : SpatialFileReader
    {
        private long _shapesLeft;
        private long _partsLeft;
        private long _pointsLeft;

        public SpatialHeader SpatialHeader { get; private set; }

        public void Open(string filePathName)
        {
            SpatialHeader = OpenFile(filePathName, SpatialFileType.SHAPE_FILE_TYPE, Strings.ShapeReaderAlreadyOpen,
                                     Strings.ErrorReadingShapeData);
            // With any other layer type all counts stay zero, so ReadShape returns false at once.
            _shapesLeft = _partsLeft = _pointsLeft = 0;
            if (SpatialHeader.LayerType == SpatialLayerType.SHAPE_LAYER_TYPE)
            {
                _shapesLeft = Read(SpatialShapeLayer.Read, Strings.ErrorReadingShapeData).ShapeCount;
            }
        }

        public bool ReadShape()
        {
            if (_shapesLeft <= 0)
            {
                return false;
            }
            _shapesLeft--;
            // Points are cleared so ReadPoint returns null until ReadPart has read a part of this
            // shape.
            _partsLeft = Read(SpatialShape.Read, Strings.ErrorReadingShapeData).PartCount;
            _pointsLeft = 0;
            return true;
        }

        public bool ReadPart()
        {
            if (_partsLeft <= 0)
            {
                return false;
            }
            _partsLeft--;
            // Unread points are not skipped: read every point of a part before the next ReadPart
            // or ReadShape.
            _pointsLeft = Read(SpatialPart.Read, Strings.ErrorReadingShapeData).PointCount;
            return true;
        }

        public SpatialPoint ReadPoint()
        {
            if (_pointsLeft <= 0)
            {
                return null;
            }
            _pointsLeft--;
            return Read(SpatialPoint.Read, Strings.ErrorReadingShapeData);
        }
    }
}
