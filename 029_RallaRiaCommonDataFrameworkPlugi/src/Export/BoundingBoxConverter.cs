/*
 * Serializes a BoundingBox into the little-endian byte layout that shape records use. The minimum
 * point comes first, then the maximum point, each written as longitude followed by latitude. The
 * full form then adds zero-filled Z and M ranges. A null box or a null point becomes zeros of the
 * same width, so the offsets of the bytes that follow stay the same.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class BoundingBoxConverter : IBoundingBoxConverter
    {
        private readonly BinaryConverter _binaryConverter;

        /// <summary>
        /// Z and M ranges are always written as zeros, with 16 bytes each holding a minimum and a
        /// maximum double.
        /// </summary>
        private readonly byte[] _zDimensionPadding = new byte[16];
        private readonly byte[] _mDimensionPadding = new byte[16];

        public BoundingBoxConverter()
        {
            _binaryConverter = new BinaryConverter();
        }

        public byte[] GetBytes(BoundingBox boundingBox)
        {
            var result = GetBytesForTwoDimensionalExtent(boundingBox).ToList();

            result.AddRange(_zDimensionPadding);
            result.AddRange(_mDimensionPadding);

            return result.ToArray();
        }

        public byte[] GetBytesForTwoDimensionalExtent(BoundingBox boundingBox)
        {
            // A null box yields 32 zero bytes, the width of two points of 16 bytes each.
            if (boundingBox == null)
                return new byte[32];

            var result = new List<byte>();
            result.AddRange(GetBytes(boundingBox.MinPoint));
            result.AddRange(GetBytes(boundingBox.MaxPoint));

            return result.ToArray();
        }

        private byte[] GetBytes(PointModel point)
        {
            // A null point yields 16 zero bytes, the width of its two doubles.
            if (point == null)
                return new byte[16];

            var result = new List<byte>();
            result.AddRange(GetLittleBytes(point.Longitude));
            result.AddRange(GetLittleBytes(point.Latitude));
            return result.ToArray();
        }

        private byte[] GetLittleBytes(double value)
        {
            return _binaryConverter.GetBytes(value, Endian.Little);
        }
    }
}
