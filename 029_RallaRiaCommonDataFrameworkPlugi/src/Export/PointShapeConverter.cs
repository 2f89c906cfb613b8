/*
 * Builds a point shape record. After validation, the Point type code from GetHeader is followed by
 * the bytes of a single point. That point is the first point of the model's only part, taken
 * through GetContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class PointShapeConverter : ShapeConverterBase
    {
        private readonly PointConverter _pointConverter;

        protected override ShapeType ShapeType
        {
            get { return ShapeType.Point; }
        }

        public PointShapeConverter()
        {
            _pointConverter = new PointConverter();
        }

        protected override byte[] GetBytes(ShapeModel shapeModel)
        {
            // Requires exactly one non-null part whose point list is non-null, non-empty and free
            // of null points; any other input throws InvalidShapeException carrying the model.
            if (shapeModel == null ||
                shapeModel.Parts == null ||
                shapeModel.Parts.Count != 1 ||
                shapeModel.Parts.Any(x => x == null) ||
                shapeModel.Parts.Any(x => x.Points == null) ||
                shapeModel.Parts.Any(x => x.Points.Count == 0) ||
                shapeModel.Parts.Any(x => x.Points.Any(y => y == null)))
            {
                throw new InvalidShapeException(shapeModel);
            }

            var result = new List<byte>();
            var pointArray = new List<byte>();
            var header = new List<byte>();

            header.AddRange(GetHeader(shapeModel));

            // Each part adds only its first point; a point shape holds exactly one part, so one
            // point record follows the type code.
            for (var partIndex = 0; partIndex < shapeModel.Parts.Count; partIndex++)
            {
                var content = GetContent(shapeModel.Parts[partIndex]);

                pointArray.AddRange(content);
            }

            result.AddRange(header);
            result.AddRange(pointArray);

            return result.ToArray();
        }

        protected byte[] GetHeader(ShapeModel shape)
        {
            return GetLittleEndianBytes((int)ShapeType.Point);
        }

        protected byte[] GetContent(PartModel part)
        {
            // Reached only by direct calls, since GetBytes has already rejected these cases.
            if (part == null || part.Points == null || part.Points.Count == 0)
                throw new Exception();

            // Later points are dropped: a part holding points A and B yields only the bytes of A.
            var firstPoint = part.Points.First();
            return _pointConverter.GetBytes(firstPoint);
        }
    }
}
