/*
 * Converts a polygon with separate exterior and interior rings to and from WKB, where all rings
 * sit in one list with nothing marking their role. On writing, exteriors come first and interiors
 * follow. Each ring is reversed if needed so that its winding matches its role under the interior
 * specification. On reading, every ring is decoded in order and then split into exteriors and
 * interiors by that specification alone, so a ring's position in the WKB plays no part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class PolygonWkbConverter : IWkbConverter<Polygon>
    {
        /// <summary>
        /// Decides a ring's role by its winding; the default specification treats clockwise rings
        /// as interior.
        /// </summary>
        private readonly IInteriorSpecification _interiorSpecification;
        private readonly PointWkbConverter _pointWkbConverter;

        public PolygonWkbConverter()
            : this(new WkbInteriorSpecification())
        {
        }

        public PolygonWkbConverter(IInteriorSpecification interiorSpecification)
        {
            _interiorSpecification = interiorSpecification;
            _pointWkbConverter = new PointWkbConverter();
        }

        public byte[] ToWkb(Polygon value)
        {
            var wkb = new List<byte>{WkbByteConverter.GetBytes(WkbByteOrder.BigEndian)};
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.Polygon, WkbByteOrder.BigEndian));
            // A null ring list counts as zero rings.
            int numberOfExteriors = value.Exteriors == null ? 0 : value.Exteriors.Count();
            int numberOfInteriors = value.Interiors == null ? 0 : value.Interiors.Count();
            int count = numberOfExteriors + numberOfInteriors;
            wkb.AddRange(WkbByteConverter.GetBytes(count, WkbByteOrder.BigEndian));

            wkb.AddRange(GetExteriorsWkb(value.Exteriors));
            wkb.AddRange(GetInteriorsWkb(value.Interiors));

            return wkb.ToArray();
        }

        public Polygon FromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            List<MultiPoint> multiPoints = GetMultipoints(wkb, byteOrder).ToList();

            // Each ring is tested once per filter and keeps its relative order within its group.
            IEnumerable<MultiPoint> exteriors = multiPoints.Where(m => !_interiorSpecification.IsInterior(m.Points));
            IEnumerable<MultiPoint> interiors = multiPoints.Where(m => _interiorSpecification.IsInterior(m.Points));

            return new Polygon
            {
                Exteriors = exteriors.ToList(),
                Interiors = interiors.ToList()
            };
        }

        private IEnumerable<byte> GetExteriorsWkb(IEnumerable<MultiPoint> multiPoints)
        {
            var wkb = new List<byte>();
            if (multiPoints == null)
            {
                return wkb;
            }
            foreach (MultiPoint multiPoint in multiPoints)
            {
                if (multiPoint.Points != null)
                {
                    List<Point> points = multiPoint.Points;
                    // List.Reverse works in place, so the caller's ring stays reversed after
                    // writing. A ring the specification calls interior is flipped before it is
                    // written as an exterior.
                    if (_interiorSpecification.IsInterior(points))
                    {
                        points.Reverse();
                    }
                    wkb.AddRange(GetPointsWkb(points));
                }
            }
            return wkb;
        }

        private IEnumerable<byte> GetInteriorsWkb(IEnumerable<MultiPoint> multiPoints)
        {
            var wkb = new List<byte>();
            if (multiPoints == null)
            {
                return wkb;
            }
            foreach (var multiPoint in multiPoints)
            {
                if (multiPoint.Points != null)
                {
                    List<Point> points = multiPoint.Points;
                    // Mirrors the exterior case: a ring not classed as interior is reversed in
                    // place so it is written with interior winding.
                    if (!_interiorSpecification.IsInterior(points))
                    {
                        points.Reverse();
                    }
                    wkb.AddRange(GetPointsWkb(points));
                }
            }
            return wkb;
        }

        /// <summary>
        /// Writes one ring as a 4-byte big-endian point count followed by 16-byte coordinate pairs.
        /// </summary>
        private IEnumerable<byte> GetPointsWkb(List<Point> points)
        {
            var wkb = new List<byte>();
            wkb.AddRange(WkbByteConverter.GetBytes(points.Count, WkbByteOrder.BigEndian));
            foreach (Point point in points)
            {
                wkb.AddRange(_pointWkbConverter.ToSimplePoint(point, WkbByteOrder.BigEndian));
            }
            return wkb;
        }

        private IEnumerable<MultiPoint> GetMultipoints(byte[] wkb, WkbByteOrder byteOrder)
        {
            int numberOfRings = WkbByteConverter.GetInt(wkb, 5, byteOrder);
            var multipoints = new List<MultiPoint>();
            int additionalBytesFromAdditionalRings = 0;
            for (int ring = 0; ring < numberOfRings; ring++)
            {
                // A ring's offset is the 9-byte header plus 4 bytes per earlier ring count plus 16
                // bytes per earlier point. After a 5-point first ring at 9, the second ring's
                // count sits at 9 + 4 + 80 = 93.
                int start = 9 + (ring * 4) + (additionalBytesFromAdditionalRings * 16);
                MultiPoint result = GetMultipoint(wkb, start, byteOrder);
                additionalBytesFromAdditionalRings += result.Points.Count;
                multipoints.Add(result);
            }
            return multipoints;
        }

        /// <summary>
        /// Reads the point count at start and the points from start + 4. FromSimplePoints rejects
        /// counts that overrun the buffer.
        /// </summary>
        private MultiPoint GetMultipoint(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            int numberOfPoints = WkbByteConverter.GetInt(wkb, start, byteOrder);
            return new MultiPoint
            {
                Points = _pointWkbConverter.FromSimplePoints(wkb, start + 4, numberOfPoints, byteOrder)
            };
        }
    }
}
