/*
 * Single entry point for WKB conversion of single shapes and geometry lists. Reading takes the
 * geometry type from bytes 1 to 4 and passes the whole buffer to the multipoint, line, polygon or
 * collection converter. Writing dispatches on the shape's runtime type instead. Reading geometries
 * accepts either a collection or a single shape, and a single shape is wrapped in a one-item list.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class WkbConverter : IWkbConverter
    {
        private readonly IWkbConverter<MultiPoint> _multipointWkbConverter;
        private readonly IWkbConverter<Line> _lineWkbConverter;
        private readonly IWkbConverter<Polygon> _polygonWkbConverter;
        private readonly IWkbConverter<IEnumerable<Geometry>> _geometriesWkbConverter;

        /// <summary>
        /// The default collection converter builds its own inner converters, so converters passed
        /// to the other constructor are not used for collection members.
        /// </summary>
        public WkbConverter()
            : this(new MultipointWkbConverter(), new LineWkbConverter(), new PolygonWkbConverter(), 
            new GeometriesWkbConverter())
        {
        }

        public WkbConverter(IWkbConverter<MultiPoint> multipointWkbConverter,
            IWkbConverter<Line> lineWkbConverter,
            IWkbConverter<Polygon> polygonWkbConverter,
            IWkbConverter<IEnumerable<Geometry>> geometriesWkbConverter)
        {
            _multipointWkbConverter = multipointWkbConverter;
            _lineWkbConverter = lineWkbConverter;
            _polygonWkbConverter = polygonWkbConverter;
            _geometriesWkbConverter = geometriesWkbConverter;
        }

        public Shape FromWkb(byte[] wkb)
        {
            // The type is read in the byte order given by the buffer's own first byte.
            var byteOrder = (WkbByteOrder)wkb[0];
            var geometryType = (WkbGeometryType)WkbByteConverter.GetInt(wkb, 1, byteOrder);
            if (geometryType == WkbGeometryType.Multipoint)
            {
                return _multipointWkbConverter.FromWkb(wkb);
            }
            if (geometryType == WkbGeometryType.LineString)
            {
                return _lineWkbConverter.FromWkb(wkb);
            }
            if (geometryType == WkbGeometryType.Polygon)
            {
                return _polygonWkbConverter.FromWkb(wkb);
            }
            throw new NotSupportedException();
        }

        public IEnumerable<Geometry> FromWkbGeometries(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            WkbGeometryType geometryType = WkbByteConverter.GetGeometryType(wkb, 1, byteOrder);
            // A collection goes whole to the collection converter. Any other buffer is decoded as
            // one shape, which throws NotSupportedException for unsupported types.
            if (geometryType == WkbGeometryType.GeometryCollection)
            {
                return _geometriesWkbConverter.FromWkb(wkb);
            }
            Shape shape = FromWkb(wkb);
            return new List<Geometry>{shape.ToGeometry()};
        }

        public byte[] ToWkb(Shape value)
        {
            var line = value as Line;
            if (line != null)
            {
                return _lineWkbConverter.ToWkb(line);
            }
            var multipoint = value as MultiPoint;
            if (multipoint != null)
            {
                return _multipointWkbConverter.ToWkb(multipoint);
            }
            var polygon = value as Polygon;
            if (polygon != null)
            {
                return _polygonWkbConverter.ToWkb(polygon);
            }
	        // A null value, or a shape of any other type, returns null here rather than throwing
	        // as FromWkb does.
	        return null;
        }

        public byte[] ToWkb(IEnumerable<Geometry> geometries)
        {
            return _geometriesWkbConverter.ToWkb(geometries);
        }
    }
}
