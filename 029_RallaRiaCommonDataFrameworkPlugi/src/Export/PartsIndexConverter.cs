/*
 * Builds the parts index of a shape record: for each part, the position of its first point in the
 * flat point list, written as a little-endian int.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class PartsIndexConverter
    {
        private readonly BinaryConverter _binaryConverter;

        public PartsIndexConverter()
        {
            _binaryConverter = new BinaryConverter();
        }

        public byte[] GetBytes(List<PartModel> parts)
        {
            var result = new List<byte>();

            var runningTotal = 0;
            foreach (var part in parts)
            {
                // A part with a null point list gets no entry and adds nothing; parts of 3, null
                // and 4 points give entries 0 and 3.
                if (part.Points == null)
                    continue;

                result.AddRange(_binaryConverter.GetBytes(runningTotal, Endian.Little));

                runningTotal += part.Points.Count;
            }

            return result.ToArray();
        }
    }
}
