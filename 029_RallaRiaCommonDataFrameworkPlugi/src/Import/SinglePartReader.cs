/*
 * Reads one part's points from a shape record's bytes. The number of points comes either from a
 * leading little-endian count or from the caller. Each point takes 16 bytes, read as longitude
 * then latitude. After reading, the part is marked exterior when the interior specification does
 * not judge its points interior.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public class SinglePartReader : IPartMapper
    {
        private readonly IBinaryConverter _binaryConverter;
        private readonly IInteriorSpecification _interiorSpecification;

        public SinglePartReader() : this(new BinaryConverter()) { }

        public SinglePartReader(IBinaryConverter binaryConverter)
        {
            _binaryConverter = binaryConverter;
            _interiorSpecification = new InteriorSpecification();
        }

        public PartModel Map(byte[] bytes, int startingPosition)
        {
            var numberOfPoints = _binaryConverter.ReadInt(bytes, startingPosition, Endian.Little);
            // Points start right after the 4-byte count; from a start of 100, the count takes
            // bytes 100 to 103 and the points begin at 104.
            startingPosition += 4;

            return Map(bytes, startingPosition, numberOfPoints);
        }

        public PartModel Map(byte[] bytes, int startingPosition, int numberOfPoints)
        {
            var partModel = new PartModel
            {
                Points = new List<PointModel>()
            };

            for (var pointNumber = 0; pointNumber < numberOfPoints; pointNumber++)
            {
                // Each point takes 16 bytes, so with a start of 104 three points lie at 104, 120
                // and 136.
                var pointPosition = startingPosition + (16 * pointNumber);

                partModel.Points.Add(ReadPoint(bytes, pointPosition));
            }

            partModel.IsExterior = !_interiorSpecification.IsInterior(partModel.Points);

            return partModel;
        }

        private PointModel ReadPoint(byte[] bytes, int pointLocation)
        {
            return new PointModel
            {
                Longitude = _binaryConverter.ReadDouble(bytes, pointLocation, Endian.Little),
                Latitude = _binaryConverter.ReadDouble(bytes, 8 + pointLocation, Endian.Little)
            };
        }
    }
}
