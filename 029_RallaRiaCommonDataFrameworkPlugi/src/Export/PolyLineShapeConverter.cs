/*
 * Serializes a polyline shape model into shapefile record bytes: a header with the shape type,
 * bounding box, part count and total point count, then one starting point index per part, then
 * every part's points in order. GetBytes validates the model first, GetHeader builds the leading
 * block, and GetContent with GetPointBytes encodes each part's points through the injected point
 * converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
	public class PolyLineShapeConverter : ShapeConverterBase
	{
		private readonly IPointConverter _pointConverter;

		public PolyLineShapeConverter() :
			this(new BoundingBoxConverter(), new PointConverter())
		{ }

		public PolyLineShapeConverter(IBoundingBoxConverter boundingBoxConverter, IPointConverter pointConverter)
		{
			_boundingBoxConverter = boundingBoxConverter;
			_pointConverter = pointConverter;
		}

		protected override ShapeType ShapeType
		{
			get { return ShapeType.PolyLine; }
		}

		protected override byte[] GetBytes(ShapeModel shapeModel)
		{
			// Throws InvalidShapeException for a null model or Parts list, any null part, any null
			// or null-containing point list, or any empty part; an empty Parts list passes and
			// yields only a header.
			if (shapeModel == null ||
				shapeModel.Parts == null ||
				shapeModel.Parts.Any(x => x == null) ||
				shapeModel.Parts.Any(x => x.Points == null) ||
				shapeModel.Parts.Any(x => x.Points.Any(y => y == null)) ||
				shapeModel.Parts.Any(x => x.Points.Count == 0))
			{
				throw new InvalidShapeException(shapeModel);
			}

			List<byte> shpByteList = new List<byte>();
			int offset = 0;

			List<byte> partsIndicesByteList = new List<byte>();
			List<byte> contentByteList = new List<byte>();
			List<byte> headerByteList = new List<byte>();
			headerByteList.AddRange(GetHeader(shapeModel));

			for (int i = 0; i < shapeModel.Parts.Count; i++)
			{
				// Each index is the number of points in all earlier parts, written before the
				// current part is counted; parts of 3 and 2 points give indices 0 and 3.
				partsIndicesByteList.AddRange(GetLittleEndianBytes(offset));
				offset += shapeModel.Parts[i].Points.Count;

				byte[] partBytes = GetContent(shapeModel.Parts[i]);
				contentByteList.AddRange(partBytes);
			}

			// The header, then all indices, then all points must follow in that order, which is
			// why indices and point bytes are gathered in separate lists.
			shpByteList.AddRange(headerByteList);
			shpByteList.AddRange(partsIndicesByteList);
			shpByteList.AddRange(contentByteList);

			return shpByteList.ToArray();
		}

		protected byte[] GetHeader(ShapeModel shape)
		{
			List<byte> polygonHeader = new List<byte>();

			polygonHeader.AddRange(GetLittleEndianBytes((int)ShapeType.PolyLine));
			polygonHeader.AddRange(GetBoxBytes(shape));
			polygonHeader.AddRange(GetLittleEndianBytes(shape.Parts.Count));
			polygonHeader.AddRange(GetLittleEndianBytes(shape.Parts.Where(x => x.Points != null).SelectMany(x => x.Points).Count()));

			return polygonHeader.ToArray();
		}

		protected byte[] GetContent(PartModel part)
		{
			if (part == null ||
				part.Points == null ||
				part.Points.Count == 0)
			{
				throw new Exception();
			}
			var retVal = new List<byte>();

			retVal.AddRange(GetPointBytes(part.Points));

			return retVal.ToArray();
		}

		private byte[] GetPointBytes(IEnumerable<PointModel> points)
		{
			List<byte> pointBytes = new List<byte>();

			// Points are appended in enumeration order with no separators.
			foreach (PointModel point in points)
			{
				pointBytes.AddRange(_pointConverter.GetBytes(point));
			}

			return pointBytes.ToArray();
		}
	}
}
