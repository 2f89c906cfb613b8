/*
 * Builds a multipoint shape record from a ShapeModel. The input is validated first. A header of
 * type code, box bytes and total point count is then followed by every point of every part, each
 * serialized by the injected point converter. The points of all parts are merged into one flat
 * run, so the output keeps no part boundaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class MultipointShapeConverter : ShapeConverterBase
    {
        private readonly IPointConverter _pointConverter;

        protected override ShapeType ShapeType
        {
            get { return ShapeType.MultiPoint; }
        }

        public MultipointShapeConverter() : this(new BoundingBoxConverter(), new PointConverter())
        {
            _boundingBoxConverter = new BoundingBoxConverter();
        }

        public MultipointShapeConverter(IBoundingBoxConverter boundingBoxConverter, IPointConverter pointConverter)
        {
            _boundingBoxConverter = boundingBoxConverter;
            _pointConverter = pointConverter;
        }

        protected override byte[] GetBytes(ShapeModel shapeModel)
        {
            // Rejects a null shape, a missing or empty part list, a null part, a null point list
            // or a null point; a part with an empty point list passes and adds no points.
            if (shapeModel == null ||
                shapeModel.Parts == null ||
                !shapeModel.Parts.Any() ||
                shapeModel.Parts.Any(x => x == null) ||
                shapeModel.Parts.Any(x => x.Points == null) ||
                shapeModel.Parts.Any(x => x.Points.Any(y => y == null)))
            {
                throw new InvalidShapeException(shapeModel);
            }

            var bytes = new List<byte>();

            bytes.AddRange(GetHeader(shapeModel));
            // Every part's points are written as content, in part order.
            foreach (var part in shapeModel.Parts)
                bytes.AddRange(GetContent(part));

            return bytes.ToArray();
        }

        /// <summary>
        /// For parts of 2 and 3 points, the header ends with a count of 5 and five point records
        /// follow it.
        /// </summary>
        protected byte[] GetHeader(ShapeModel shape)
        {
            var bytes = new List<byte>();
            bytes.AddRange(GetLittleEndianBytes((int)ShapeType.MultiPoint));
            bytes.AddRange(GetBoxBytes(shape));
            // This count covers points in every part, matching the content, which holds the points
            // of every part.
            bytes.AddRange(GetLittleEndianBytes(shape.Parts.Where(x => x.Points != null).SelectMany(x => x.Points).Count()));
            return bytes.ToArray();
        }

        protected byte[] GetContent(PartModel part)
        {
            var bytes = new List<byte>();
            // Covers direct calls; GetBytes has already rejected null point lists.
            if (part.Points == null)
                return bytes.ToArray();

            foreach (var point in part.Points)
            {
                bytes.AddRange(_pointConverter.GetBytes(point));
            }
            return bytes.ToArray();
        }
    }
}
