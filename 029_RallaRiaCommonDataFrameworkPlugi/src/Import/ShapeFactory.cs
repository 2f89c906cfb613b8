using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    /// <summary>
    /// Builds one shape from a record's contents (from its shape type field on). Z and M records
    /// are read by their X/Y parts, which lead each record in the same layout.
    /// </summary>
    public class ShapeFactory : IShapeFactory
    {
        private readonly IBinaryConverter _binaryConverter;
        private readonly IPartReader _partReader;
        private readonly IShapeFileShapeReader _multiPointReader;

        public ShapeFactory()
            : this(new BinaryConverter(), new PartReader(), new MultiPointFileShapeReader())
        {
        }

        public ShapeFactory(IBinaryConverter binaryConverter, IPartReader partReader, IShapeFileShapeReader multiPointReader)
        {
            _binaryConverter = binaryConverter;
            _partReader = partReader;
            _multiPointReader = multiPointReader;
        }

        public ShapeModel CreateShape(byte[] shapeFile)
        {
            // The shape type is the first field of the record content and is read little-endian,
            // like every coordinate in this class.
            var shapeType = (ShapeType)_binaryConverter.ReadInt(shapeFile, ShapeRecordContents.ShapeTypePosition, Endian.Little);
            switch (shapeType)
            {
                case ShapeType.Point:
                case ShapeType.PointZ:
                case ShapeType.PointM:
                    var point = new PointModel
                    {
                        Longitude = _binaryConverter.ReadDouble(shapeFile, PointRecord.X, Endian.Little),
                        Latitude = _binaryConverter.ReadDouble(shapeFile, PointRecord.Y, Endian.Little)
                    };
                    // A point's box is degenerate: min and max are the same point. Its single
                    // part, holding that one point, is marked exterior.
                    return new ShapeModel
                    {
                        ShapeType = shapeType,
                        Box = new BoundingBox { MinPoint = point, MaxPoint = point },
                        Parts = new List<PartModel> { new PartModel { Points = new List<PointModel> { point }, IsExterior = true } }
                    };
                case ShapeType.MultiPoint:
                case ShapeType.MultiPointZ:
                case ShapeType.MultiPointM:
                    var multiPoint = _multiPointReader.Read(shapeFile);
                    // The record's own type overrides whatever the reader set, so Z and M
                    // multipoints keep their type.
                    multiPoint.ShapeType = shapeType;
                    return multiPoint;
                case ShapeType.PolyLine:
                case ShapeType.PolyLineZ:
                case ShapeType.PolyLineM:
                case ShapeType.Polygon:
                case ShapeType.PolygonZ:
                case ShapeType.PolygonM:
                    // The box is two X/Y pairs: the min pair at BoxPosition, and the max pair one
                    // point length after it.
                    return new ShapeModel
                    {
                        ShapeType = shapeType,
                        Box = new BoundingBox { MinPoint = ReadPoint(shapeFile, PolyShapeRecord.BoxPosition), MaxPoint = ReadPoint(shapeFile, PolyShapeRecord.BoxPosition + DataTypeLengths.Point) },
                        Parts = _partReader.Read(shapeFile).ToList()
                    };
                // NullShape and any unrecognised code both give an empty NullShape with no box.
                default:
                    return new ShapeModel { ShapeType = ShapeType.NullShape, Parts = new List<PartModel>() };
            }
        }

        private PointModel ReadPoint(byte[] bytes, int position)
        {
            return new PointModel
            {
                Longitude = _binaryConverter.ReadDouble(bytes, position, Endian.Little),
                Latitude = _binaryConverter.ReadDouble(bytes, position + DataTypeLengths.Double, Endian.Little)
            };
        }
    }
}
