/*
 * Converts a multipoint to and from WKB. Output is big-endian with each point stored as a full
 * 21-byte WKB point, and input is read in the byte order given by its first byte.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class MultipointWkbConverter : IWkbConverter<MultiPoint>
    {
        private readonly PointWkbConverter _pointWkbConverter;

        public MultipointWkbConverter()
        {
            _pointWkbConverter = new PointWkbConverter();
        }

        public MultiPoint FromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            int numberOfPoints = wkb.Length > 5 ? WkbByteConverter.GetInt(wkb, 5, byteOrder) : 0;
            // The count must be non-negative and fit in the bytes after the 9-byte header at 21
            // bytes per point, so a 51-byte buffer allows at most 2.
            if (numberOfPoints < 0 || numberOfPoints > Math.Max(0, wkb.Length - 9) / 21)
            {
                throw new ArgumentException("The point count does not match the length of the data.", "wkb");
            }
            List<Point> points = _pointWkbConverter.FromWkbPoints(wkb, 9, numberOfPoints, byteOrder);
            return new MultiPoint
            {
                Points = points
            };
        }

        public byte[] ToWkb(MultiPoint value)
        {
            var wkb = new List<byte>();
            wkb.Add(WkbByteConverter.GetBytes(WkbByteOrder.BigEndian));
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.Multipoint, WkbByteOrder.BigEndian));
            // With no point list, output stops after the flag and type at 5 bytes with no count.
            // Reading that back finds no count and gives an empty list.
            if (value.Points == null)
            {
                return wkb.ToArray();
            }
            wkb.AddRange(WkbByteConverter.GetBytes(value.Points.Count, WkbByteOrder.BigEndian));
            foreach (Point point in value.Points)
            {
                wkb.AddRange(_pointWkbConverter.ToWkbPoint(point, WkbByteOrder.BigEndian));
            }
            return wkb.ToArray();
        }
    }
}
