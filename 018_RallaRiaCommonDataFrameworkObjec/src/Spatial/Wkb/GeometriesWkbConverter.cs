/*
 * Encodes a sequence of geometries as one WKB geometry collection and decodes such a collection
 * back. Each member is handed to the multipoint, line or polygon converter that matches its WKB
 * type. Encoding writes a big-endian collection header and then appends each member's own bytes.
 * Members carry no length field, so decoding computes each member's byte size from its type and
 * counts, then slices that many bytes for its converter. Only multipoint, line string and polygon
 * members are handled; any other type raises NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class GeometriesWkbConverter : IWkbConverter<IEnumerable<Geometry>>
    {
        private readonly IWkbConverter<MultiPoint> _multipointWkbConverter;
        private readonly IWkbConverter<Line> _lineWkbConverter;
        private readonly IWkbConverter<Polygon> _polygonWkbConverter;

        public GeometriesWkbConverter()
            : this(new MultipointWkbConverter(), new LineWkbConverter(), new PolygonWkbConverter())
        {
        }

        public GeometriesWkbConverter(IWkbConverter<MultiPoint> multipointWkbConverter,
            IWkbConverter<Line> lineWkbConverter,
            IWkbConverter<Polygon> polygonWkbConverter)
        {
            _multipointWkbConverter = multipointWkbConverter;
            _lineWkbConverter = lineWkbConverter;
            _polygonWkbConverter = polygonWkbConverter;
        }

        /// <summary>
        /// Null throws at once. The sequence is materialized once, so the count and the items come
        /// from the same enumeration. An empty sequence gives a 9-byte result: flag, type and a
        /// zero count.
        /// </summary>
        public byte[] ToWkb(IEnumerable<Geometry> value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            var geometries = value.ToList();

            var wkb = new List<byte>();
            // Byte-order flag 0, which in WKB marks big-endian, matches the big-endian type and
            // count written next.
            wkb.Add(0);
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.GeometryCollection, WkbByteOrder.BigEndian));
            wkb.AddRange(WkbByteConverter.GetBytes(geometries.Count, WkbByteOrder.BigEndian));
            foreach (Geometry geometry in geometries)
            {
                wkb.AddRange(ToWkb(geometry));
            }
            return wkb.ToArray();
        }

        /// <summary>
        /// The count is read at offset 5 and members start at offset 9. Example: a line then a
        /// two-point multipoint occupy bytes 9..49 (9 + 2*16 = 41) and then 50..100 (9 + 2*21 =
        /// 51), so the collection is 101 bytes.
        /// </summary>
        public IEnumerable<Geometry> FromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            WkbGeometryType geometryType = WkbByteConverter.GetGeometryType(wkb, 1, byteOrder);
            if (geometryType != WkbGeometryType.GeometryCollection)
            {
                throw new NotSupportedException();
            }
            int length = WkbByteConverter.GetInt(wkb, 5, byteOrder);
            var geometries = new List<Geometry>();
            var start = 9;
            for (int i = 0; i < length; i++)
            {
                // Each member's size must be known before slicing, and start then advances past it
                // to the next member.
                int shapeSize = CalculateShapeSize(wkb, start, byteOrder);
                byte[] shape = wkb.Skip(start).Take(shapeSize).ToArray();
                geometries.Add(GeometryFromWkb(shape));
                start += shapeSize;
            }

            return geometries;
        }

        /// <summary>
        /// Each slice is decoded using its own flag byte at index 0 and returned as a Geometry
        /// through the shape's ToGeometry.
        /// </summary>
        private Geometry GeometryFromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            WkbGeometryType geometryType = WkbByteConverter.GetGeometryType(wkb, 1, byteOrder);
            Shape shape;
            if (geometryType == WkbGeometryType.Multipoint)
            {
                shape = _multipointWkbConverter.FromWkb(wkb);
            }
            else if (geometryType == WkbGeometryType.LineString)
            {
                shape = _lineWkbConverter.FromWkb(wkb);
            }
            else if (geometryType == WkbGeometryType.Polygon)
            {
                shape = _polygonWkbConverter.FromWkb(wkb);
            }
            else
            {
                throw new NotSupportedException();
            }
            return shape.ToGeometry();
        }

        /// <summary>
        /// Reads the member type at start + 1, just past its flag byte, with the collection's byte
        /// order, then picks the size formula for that type.
        /// </summary>
        private static int CalculateShapeSize(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            WkbGeometryType geometryType = WkbByteConverter.GetGeometryType(wkb, start + 1, byteOrder);
            if (geometryType == WkbGeometryType.Multipoint)
            {
                return CalculateMultipointSize(wkb, start, byteOrder);
            }
            if (geometryType == WkbGeometryType.LineString)
            {
                return CalculateLineSize(wkb, start, byteOrder);
            }
            if (geometryType == WkbGeometryType.Polygon)
            {
                return CalculatePolygonSize(wkb, start, byteOrder);
            }
            throw new NotSupportedException();
        }

        private static int CalculateMultipointSize(IEnumerable<byte> wkb, int start,
            WkbByteOrder byteOrder)
        {
            int numberOfPoints = WkbByteConverter.GetInt(wkb, start + 5, byteOrder);
            // Each multipoint member is a full WKB point: flag, type and two doubles make 21
            // bytes, so 3 points give 9 + 63 = 72 bytes.
            return 9 + numberOfPoints * 21;
        }

        private static int CalculateLineSize(IEnumerable<byte> wkb, int start,
            WkbByteOrder byteOrder)
        {
            int numberOfPoints = WkbByteConverter.GetInt(wkb, start + 5, byteOrder);
            // Line points are bare 16-byte coordinate pairs, so 2 points give 9 + 32 = 41 bytes.
            return 9 + (16 * numberOfPoints);
        }

        private static int CalculatePolygonSize(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            int numberOfMultipoints = WkbByteConverter.GetInt(wkb, start + 5, byteOrder);
            int numberOfPoints = CalculateNumberOfPoints(wkb, start, byteOrder);
            // Each ring adds a 4-byte count plus 16 bytes per point, so rings of 5 and 4 points
            // give 9 + 8 + 144 = 161 bytes.
            return 9 + (numberOfMultipoints * 4) + (numberOfPoints * 16);
        }

        /// <summary>
        /// Walks ring by ring from the first ring count at start + 9, since each ring's offset
        /// depends on the sizes of the rings before it.
        /// </summary>
        private static int CalculateNumberOfPoints(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            int numberOfMultipoints = WkbByteConverter.GetInt(wkb, start + 5, byteOrder);
            int index = start + 5 + 4;
            int total = 0;
            for (int i = 0; i < numberOfMultipoints; i++)
            {
                int numberOfPoints = WkbByteConverter.GetInt(wkb, index, byteOrder);
                // A negative count, or one needing more 16-byte points than remain after this
                // count field, fails here instead of being read past the buffer.
                if (numberOfPoints < 0 || numberOfPoints > (wkb.Length - index - 4) / 16)
                {
                    throw new ArgumentException("The point count does not match the length of the data.", "wkb");
                }
                total += numberOfPoints;
                // Skips this ring's points and its 4-byte count to land on the next ring's count.
                index += (numberOfPoints * 16) + 4;
            }
            return total;
        }

        /// <summary>
        /// Dispatches on the runtime type of Shape; a null Shape or any other type raises
        /// NotSupportedException.
        /// </summary>
        private IEnumerable<byte> ToWkb(Geometry geometry)
        {
            var multipoint = geometry.Shape as MultiPoint;
            if (multipoint != null)
            {
                return _multipointWkbConverter.ToWkb(multipoint);
            }
            var line = geometry.Shape as Line;
            if (line != null)
            {
                return _lineWkbConverter.ToWkb(line);
            }
            var polygon = geometry.Shape as Polygon;
            if (polygon != null)
            {
                return _polygonWkbConverter.ToWkb(polygon);
            }
            throw new NotSupportedException();
        }
    }
}
