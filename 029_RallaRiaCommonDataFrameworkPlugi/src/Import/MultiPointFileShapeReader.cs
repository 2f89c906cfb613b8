/*
 * Turns the content bytes of one multipoint record into a ShapeModel. CreateShape reads the
 * bounding box as four little-endian doubles at offsets 4, 12, 20 and 28. The part mapper then
 * maps everything from offset 36 into the shape's only part. The shape-type field at offset 0 is
 * not read, and ShapeType is set to MultiPoint whatever it holds.
 */
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public class MultiPointFileShapeReader : IShapeFileShapeReader
    {
        private readonly IPartMapper _partMapper;
        private readonly IBinaryConverter _binaryConverter;

        public MultiPointFileShapeReader()
            : this(new SinglePartReader(), new BinaryConverter())
        {
        }

        public MultiPointFileShapeReader(IPartMapper partMapper, IBinaryConverter binaryConverter)
        {
            _partMapper = partMapper;
            _binaryConverter = binaryConverter;
        }

        public ShapeModel Read(byte[] bytes)
        {
            var shape = CreateShape(bytes);
            // In the shapefile multipoint layout, offset 36 holds the point count and the points
            // follow it, so all points form a single part.
            shape.Parts = new List<PartModel> { _partMapper.Map(bytes, 36) };

            return shape;
        }

        private ShapeModel CreateShape(byte[] bytes)
        {
            // The box fields follow the Xmin, Ymin, Xmax, Ymax order, with X taken as longitude
            // and Y as latitude.
            var shape = new ShapeModel
            {
                Box = new BoundingBox
                {
                    MinPoint = new PointModel
                    {
                        Longitude = this.GetDouble(bytes, 4),
                        Latitude = this.GetDouble(bytes, 12)
                    },
                    MaxPoint = new PointModel
                    {
                        Longitude = this.GetDouble(bytes, 20),
                        Latitude = this.GetDouble(bytes, 28)
                    }
                },
                ShapeType = Models.ShapeType.MultiPoint
            };

            return shape;
        }

        private double GetDouble(byte[] bytes, int start)
        {
            // Shapefile record contents are little-endian, so every double here is read that way.
            return _binaryConverter.ReadDouble(bytes, start, Endian.Little);
        }
    }
}
