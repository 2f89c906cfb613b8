/*
 * Encodes and decodes points in two WKB layouts. The full point has its own flag and type and
 * takes 21 bytes. The bare pair is two doubles in 16 bytes and is used inside lines and polygon
 * rings. Longitude is written first and latitude second, and the readers expect that order. The
 * list readers step through a buffer at a fixed stride of 21 or 16 bytes, after checking that the
 * count fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class PointWkbConverter
    {
        public byte[] ToWkbPoint(Point point, WkbByteOrder byteOrder)
        {
            var wkb = new List<byte> { WkbByteConverter.GetBytes(byteOrder) };
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.Point, byteOrder));
            wkb.AddRange(ToSimplePoint(point, byteOrder));
            return wkb.ToArray();
        }

        public byte[] ToSimplePoint(Point point, WkbByteOrder byteOrder)
        {
            var wkb = new List<byte>();
            byte[] longBytes = WkbByteConverter.GetBytes(point.Longitude, byteOrder);
            byte[] latBytes = WkbByteConverter.GetBytes(point.Latitude, byteOrder);
            wkb.AddRange(longBytes);
            wkb.AddRange(latBytes);
            return wkb.ToArray();
        }

        /// <summary>
        /// Skips the point's 5-byte flag and type, then decodes its coordinates with the byteOrder
        /// passed in.
        /// </summary>
        public Point FromWkbPoint(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            int pointIndex = start + 5;
            return FromSimplePoint(wkb, pointIndex, byteOrder);
        }

        public Point FromSimplePoint(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            // Skip and Take cut out 8 bytes for each coordinate, so GetDouble reads each one at
            // offset 0 of its subset.
            IEnumerable<byte> longitude = wkb.Skip(start).Take(8);
            IEnumerable<byte> latitude = wkb.Skip(start + 8).Take(8);
            double pointLon = WkbByteConverter.GetDouble(longitude, 0, byteOrder);
            double pointLat = WkbByteConverter.GetDouble(latitude, 0, byteOrder);
            return new Point(pointLon, pointLat);
        }

        public List<Point> FromWkbPoints(byte[] wkb, int start, int numberOfPoints, WkbByteOrder byteOrder)
        {
            if (numberOfPoints < 0)
            {
                throw new ArgumentOutOfRangeException("numberOfPoints");
            }
            // A buffer under 10 bytes cannot hold the count at offset 5 plus a point, so the
            // requested number of default points is returned without reading.
            if (wkb.Length < 10)
            {
                return Enumerable.Repeat(new Point(), numberOfPoints).ToList();
            }
            // Rejects counts needing more 21-byte strides than remain after start: with start 9
            // and a 72-byte buffer, 63 / 21 = 3 points at most.
            if (numberOfPoints > 0 && numberOfPoints > (wkb.Length - start) / 21)
            {
                throw new ArgumentException("The point count does not match the length of the data.", "wkb");
            }
            var points = new List<Point>();
            for (int i = 0; i < numberOfPoints; i++)
            {
                int pointStart = start + (i * 21);

                Point point = FromWkbPoint(wkb, pointStart, byteOrder);
                points.Add(point);
            }
            return points;
        }

        public List<Point> FromSimplePoints(byte[] wkb, int start, int numberOfPoints, WkbByteOrder byteOrder)
        {
            if (numberOfPoints < 0)
            {
                throw new ArgumentOutOfRangeException("numberOfPoints");
            }
            if (wkb.Length < 10)
            {
                return Enumerable.Repeat(new Point(), numberOfPoints).ToList();
            }
            // The same fit check with 16-byte strides: start 9 and a 41-byte buffer allow 32 / 16
            // = 2 points.
            if (numberOfPoints > 0 && numberOfPoints > (wkb.Length - start) / 16)
            {
                throw new ArgumentException("The point count does not match the length of the data.", "wkb");
            }
            var points = new List<Point>();
            for (int i = 0; i < numberOfPoints; i++)
            {
                int pointStart = start + (i * 16);
                Point point = FromSimplePoint(wkb, pointStart, byteOrder);
                points.Add(point);
            }
            return points;
        }
    }
}
