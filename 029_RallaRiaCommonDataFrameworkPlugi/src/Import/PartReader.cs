/*
 * Splits a multi-part record into parts. The part count is at offset 36, the total point count at
 * 40, a part-start index array at 44, and the 16-byte points after it. Read is a lazy iterator, so
 * its checks run only when the caller enumerates. Malformed input ends the sequence instead of
 * throwing.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public class PartReader : IPartReader
    {
        private readonly IBinaryConverter _binaryConverter;
        private readonly IPartMapper _partMapper;

        public PartReader()
            : this(new BinaryConverter(), new SinglePartReader())
        {
        }

        public PartReader(IBinaryConverter binaryConverter, IPartMapper partMapper)
        {
            _binaryConverter = binaryConverter;
            _partMapper = partMapper;
        }

        public IEnumerable<PartModel> Read(byte[] bytes)
        {
            if (bytes.Length == 0)
            {
                yield break;
            }

            // Buffers shorter than the 44-byte header yield no parts.
            if (bytes.Length < 44)
            {
                yield break;
            }

            var totalNumberOfPoints = _binaryConverter.ReadInt(bytes, 40, Endian.Little);
            var numberOfParts = _binaryConverter.ReadInt(bytes, 36, Endian.Little);

            if (numberOfParts < 0 || totalNumberOfPoints < 0)
            {
                yield break;
            }

            // The arithmetic is done in long so that huge counts cannot overflow; e.g. 2 parts and
            // 10 points need 44 + 8 + 160 = 212 bytes.
            if (44L + 4L * numberOfParts + 16L * totalNumberOfPoints > bytes.Length)
            {
                yield break;
            }

            var pointArrayLocation = 44 + (4 * numberOfParts);

            for (var i = 0; i < numberOfParts; i++)
            {
                var indexLocation = 44 + (4 * i);

                var partStartIndex = _binaryConverter.ReadInt(bytes, indexLocation, Endian.Little);

                var nextIndexLocation = 44 + 4 * (i + 1);

                // The last part runs to the total point count; e.g. starts [0, 4] with 10 points
                // give parts of 4 and 6 points.
                var partEndIndex = i == numberOfParts - 1
                    ? totalNumberOfPoints
                    : _binaryConverter.ReadInt(bytes, nextIndexLocation, Endian.Little);

                // A bad index stops enumeration, but parts already yielded stay with the caller.
                if (partStartIndex < 0 || partEndIndex < partStartIndex || partEndIndex > totalNumberOfPoints)
                {
                    yield break;
                }

                var numberOfPoints = partEndIndex - partStartIndex;

                // Each point is two doubles (16 bytes); e.g. with 2 parts and a start index of 4,
                // the offset is 44 + 8 + 64 = 116.
                var bytesStartLocation = pointArrayLocation + partStartIndex * 16;

                yield return _partMapper.Map(bytes, bytesStartLocation, numberOfPoints);
            }
        }
    }
}
