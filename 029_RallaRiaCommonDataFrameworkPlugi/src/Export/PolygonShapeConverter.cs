/*
 * Turns a polygon ShapeModel into the body bytes of one shapefile record, which the base class's
 * GetAllBytes returns. GetBytes validates the shape and takes its header from GetHeader. It then
 * loops over the parts, collecting each part's starting point index and its point bytes from
 * GetContent, and joins header, indices and points. GetContent fixes each ring's winding with
 * InteriorSpecification before passing the points to the injected point converter.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class PolygonShapeConverter : ShapeConverterBase
    {
        private readonly IPointConverter _pointConverter;
        private readonly InteriorSpecification _interiorSpecification;

        protected override ShapeType ShapeType => ShapeType.Polygon;

        public PolygonShapeConverter() : this(new PointConverter())
        {
        }

        public PolygonShapeConverter(IPointConverter pointConverter)
        {
            _pointConverter = pointConverter;
            // The base class leaves this field unset; GetBoxBytes, called from GetHeader,
            // dereferences it.
            _boundingBoxConverter = new BoundingBoxConverter();
            _interiorSpecification = new InteriorSpecification();
        }

        protected override byte[] GetBytes(ShapeModel shapeModel)
        {
            // Every part needs at least three points; a null shape, part or point, or a shorter
            // part, raises InvalidShapeException before any bytes are built.
            if (shapeModel == null
                || shapeModel.Parts == null
                || shapeModel.Parts.Any(x => x == null)
                || shapeModel.Parts.Any(x => x.Points == null || x.Points.Any(y => y == null))
                || shapeModel.Parts.Any(x => x.Points.Count <= 2))
                throw new InvalidShapeException(shapeModel);

            var result = new List<byte>();
            var pointCount = 0;
            var partMarkers = new List<byte>();
            var pointInformation = new List<byte>();

            var header = GetHeader(shapeModel);

            // Each marker is the index of the part's first point in the shared point array: parts
            // of 4 and 5 points give markers 0 and 4, and pointCount ends at 9.
            for (var i = 0; i < shapeModel.Parts.Count; i++)
            {
                partMarkers.AddRange(GetLittleEndianBytes(pointCount));

                pointCount += shapeModel.Parts[i].Points.Count;

                var polygon = GetContent(shapeModel.Parts[i]);
                pointInformation.AddRange(polygon);
            }

            // The 44-byte header comes first, then the part indices and then the points, the same
            // order as the PolyShapeRecord offsets, so the indices start at PartsPosition 44.
            result.AddRange(header);
            result.AddRange(partMarkers);
            result.AddRange(pointInformation);

            return result.ToArray();
        }

        protected byte[] GetHeader(ShapeModel shape)
        {
            if (shape == null
                || shape.Parts == null
                || shape.Parts.Any(x => x == null)
                || shape.Parts.Any(x => x.Points == null || x.Points.Any(y => y == null)))
                throw new System.Exception();

            var result = new List<byte>();

            // 4 bytes for shape type
            result.AddRange(GetLittleEndianBytes(5));

            // 32 bytes for the box
            result.AddRange(GetBoxBytes(shape));

            // 4 bytes for the number of parts
            result.AddRange(GetLittleEndianBytes(shape.Parts.Count));

            // 4 bytes for the number of points
            result.AddRange(GetLittleEndianBytes(shape.Parts.SelectMany(x => x.Points).Count()));

            return result.ToArray();
        }

        protected byte[] GetContent(PartModel part)
        {
            var result = new List<byte>();
            if (part == null
                || part.Points == null
                || part.Points.Count <= 2)
                throw new System.Exception();

            var pointModels = part.Points;

            // A part is reversed exactly when IsExterior equals IsInterior's verdict; the reversed
            // copy is a new list, so the model's own Points stay untouched.
            if (part.IsExterior && _interiorSpecification.IsInterior(part.Points))
                pointModels = part.Points.AsEnumerable().Reverse().ToList();

            if (!part.IsExterior && !_interiorSpecification.IsInterior(part.Points))
                pointModels = part.Points.AsEnumerable().Reverse().ToList();

            foreach (var point in pointModels)
                result.AddRange(_pointConverter.GetBytes(point));

            return result.ToArray();
        }
    }
}
