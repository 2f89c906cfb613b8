/*
 * Turns a list of setup geometries into ADAPT shape lookups, delegating each polygon, multipoint
 * or multipoint-line shape to its dedicated mapper. The output has one entry per input geometry,
 * in the same order. An entry is null where a geometry has no shape or an unhandled shape type.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ShapeLookupMapper : IShapeLookupMapper
    {
        private readonly IPolygonMapper _polygonMapper;
        private readonly IMultiPointMapper _multipointMapper;
        private readonly IMultiPointLineMapper _multiPointLineMapper;

        /// <summary>
        /// The default constructor supplies the concrete polygon, multipoint and multipoint-line
        /// mappers.
        /// </summary>
        public ShapeLookupMapper()
            : this(new PolygonMapper(), new MultiPointMapper(), new MultiPointLineMapper())
        {

        }

        public ShapeLookupMapper(IPolygonMapper polygonMapper, IMultiPointMapper multipointMapper, IMultiPointLineMapper multiPointLineMapper)
        {
            _polygonMapper = polygonMapper;
            _multipointMapper = multipointMapper;
            _multiPointLineMapper = multiPointLineMapper;
        }

        public List<ShapeLookup> Map(List<Geometry> geometry)
        {
            // A null list gives an empty list instead of null.
            if (geometry == null)
            {
                return new List<ShapeLookup>();
            }

            return geometry.Select(Map).ToList();
        }

        private ShapeLookup Map(Geometry geometry)
        {
            if (geometry?.Shape == null)
            {
                return null;
            }

            // Exact type comparison means a subclass of one of these shape types falls through to
            // the final null.
            if (geometry.Shape.GetType() == typeof(Polygon))
            {
                return new ShapeLookup
                {
                    Shape = _polygonMapper.Map(geometry.Shape as Polygon)
                };
            }

            if (geometry.Shape.GetType() == typeof(MultiPoint))
            {
                return new ShapeLookup
                {
                    Shape = _multipointMapper.Map(geometry.Shape as MultiPoint)
                };
            }

            if (geometry.Shape.GetType() == typeof(MultiPointLine))
            {
                return new ShapeLookup
                {
                    Shape = _multiPointLineMapper.Map(geometry.Shape as MultiPointLine)
                };
            }
            // Any other shape type maps to a null entry rather than throwing.
            return null;
        }
    }
}
