/*
 * Serializes one point as longitude then latitude, each a little-endian double; both shape
 * converters use this point layout.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class PointConverter : IPointConverter
    {
        private readonly BinaryConverter _binaryConverter;

        public PointConverter()
        {
            _binaryConverter = new BinaryConverter();
        }

        public byte[] GetBytes(PointModel point)
        {
            // Callers must pass a non-null point; both shape converters reject null points before
            // they reach this method.
            var result = new List<byte>();
            result.AddRange(_binaryConverter.GetBytes(point.Longitude, Endian.Little));
            result.AddRange(_binaryConverter.GetBytes(point.Latitude, Endian.Little));
            return result.ToArray();
        }
    }
}
