/*
 * Picks the converter for a shape by its ShapeType, falling back to the null-shape converter for
 * any type without an entry.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class ShapeConverters : IShapeConverters
    {
        private readonly IShapeConverter _nullShapeConverter = new NullShapeConverter();

        /// <summary>
        /// One converter per type, created with this object and reused for every shape.
        /// </summary>
        private readonly Dictionary<ShapeType, IShapeConverter> _converters =
            new Dictionary<ShapeType, IShapeConverter>
            {
                {ShapeType.MultiPoint, new MultipointShapeConverter()},
                {ShapeType.Point, new PointShapeConverter()},
                {ShapeType.PolyLine, new PolyLineShapeConverter()},
                {ShapeType.Polygon, new PolygonShapeConverter()}
            };

        public IShapeConverter Get(ShapeModel shape)
        {
            // A null shape throws NullReferenceException here.
            return _converters.ContainsKey(shape.ShapeType) ? _converters[shape.ShapeType] : _nullShapeConverter;
        }
    }
}
