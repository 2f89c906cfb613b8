/*
 * Converts a two-point line to and from a WKB line string. Output is big-endian, and input is read
 * in whatever byte order its first byte declares; coordinates go through PointWkbConverter as bare
 * 16-byte pairs.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class LineWkbConverter : IWkbConverter<Line>
    {
        private readonly PointWkbConverter _pointWkbConverter;

        public LineWkbConverter()
        {
            _pointWkbConverter = new PointWkbConverter();
        }

        public Line FromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            // A buffer of 5 bytes or less counts as having no points, and more than two points is
            // rejected because Line holds exactly two.
            int numberOfPoints = wkb.Length > 5 ? WkbByteConverter.GetInt(wkb, 5, byteOrder) : 0;
            if (numberOfPoints > 2)
            {
                throw new NotSupportedException();
            }
            // Always reads two points at offset 9. A buffer under 10 bytes yields two default
            // points, and one shorter than 41 bytes throws.
            List<Point> points = _pointWkbConverter.FromSimplePoints(wkb, 9, 2, byteOrder);
            return new Line
            {
                Point1 = points[0],
                Point2 = points[1]
            };
        }

        public byte[] ToWkb(Line value)
        {
            var wkb = new List<byte> { WkbByteConverter.GetBytes(WkbByteOrder.BigEndian) };
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.LineString, WkbByteOrder.BigEndian));
            wkb.AddRange(WkbByteConverter.GetBytes(2, WkbByteOrder.BigEndian));
            wkb.AddRange(GetBytes(value.Point1));
            wkb.AddRange(GetBytes(value.Point2));
            return wkb.ToArray();
        }

        /// <summary>
        /// A null end is written as Point.EmptyPoint, so the output always holds two pairs and is
        /// 41 bytes long.
        /// </summary>
        private IEnumerable<byte> GetBytes(Point point)
        {
            if (point == null)
            {
                return _pointWkbConverter.ToSimplePoint(Point.EmptyPoint, WkbByteOrder.BigEndian);
            }
            return _pointWkbConverter.ToSimplePoint(point, WkbByteOrder.BigEndian);
        }
    }
}
