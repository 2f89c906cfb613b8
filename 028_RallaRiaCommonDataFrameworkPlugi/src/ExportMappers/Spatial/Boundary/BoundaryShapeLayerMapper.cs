/*
 * Builds the arc-degree polygon shape layer for an RCD boundary from the first geometry of a CDF
 * boundary. Map first adds land bridges to the source and registers five integer spatial columns
 * on the RCD boundary. It then writes the exterior rings as a single shape and each interior ring
 * as its own shape. A ring is kept only when a boundary feature has the same id and the matching
 * boundary type. For every shape, the column values are set before its points are added through
 * BoundaryMultipointMapper.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.Linq;
using Cdf = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    /// <summary>
    /// Boundary shape layer mapper. 
    /// </summary>
    public class BoundaryShapeLayerMapper : IBoundaryShapeLayerMapper
    {
        private readonly BoundaryMultipointMapper _boundaryMultipointMapper;
        /// <summary>
        /// Both axes of the layer use arc degrees, which matches the longitude/latitude values
        /// written as X/Y.
        /// </summary>
        private readonly UnitOfMeasure _shapeLayerUom = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundaryShapeLayerMapper"/> class.
        /// </summary>
        public BoundaryShapeLayerMapper()
        {
            _boundaryMultipointMapper = new BoundaryMultipointMapper();
        }

        /// <summary>
        /// Maps the specified CDF Boundary to RCD BoundaryShapeLayer.
        /// </summary>
        /// <param name="cdfBoundary">The CDF boundary.</param>
        /// <param name="eicBoundary">The RCD boundary.</param>
        /// <returns>Returns <see cref="ISpatialShapeLayer"/>.</returns>
        public ISpatialShapeLayer Map(Cdf.Boundary cdfBoundary, IBoundary eicBoundary)
        {
            // This changes the source boundary, and it happens on every call, even when the
            // geometry turns out to be empty.
            cdfBoundary.AddLandBridges();
            DefPolygonShapeLayer shapeLayer = new DefPolygonShapeLayer(_shapeLayerUom, _shapeLayerUom);
            // The columns are attached before any early return, so the RCD boundary always gets
            // SpatialColumns, even when the layer has no shapes.
            eicBoundary.SpatialColumns = CreateSpatialColumns(shapeLayer);

            if (cdfBoundary.GeometryCollection == null || !cdfBoundary.GeometryCollection.Any())
            {
                return shapeLayer;
            }

            // Only the first geometry is read, and only if it is a polygon. Any other geometry
            // gives an empty layer.
            Cdf.Polygon polygon = cdfBoundary.GeometryCollection.First().Shape as Cdf.Polygon;
            if (polygon == null)
            {
                return shapeLayer;
            }

            // An exterior ring is kept only if some boundary feature has the same Id and the type
            // ExcludedHeadlandBoundary; interiors need InteriorBoundary instead. A null Exteriors
            // or Interiors gives a null list, which the Map methods treat as nothing to write.
            List<Cdf.MultiPoint> exteriors = polygon.Exteriors?.Where(x => cdfBoundary.BoundaryFeature.Any(bf => bf.Id == x.Id && bf.BoundaryType == Cdf.BoundaryType.ExcludedHeadlandBoundary)).ToList();
            List<Cdf.MultiPoint> interiors = polygon.Interiors?.Where(x => cdfBoundary.BoundaryFeature.Any(bf => bf.Id == x.Id && bf.BoundaryType == Cdf.BoundaryType.InteriorBoundary)).ToList();

            MapExteriors(exteriors, eicBoundary, shapeLayer);
            MapInteriors(interiors, eicBoundary, shapeLayer);

            return shapeLayer;
        }

        /// <summary>
        /// Two columns are added with AddSpatialValueInt32 and three with AddSpatialICValueInt32.
        /// Keying them by column type lets MapExteriors and MapInteriors set values by key.
        /// </summary>
        private IDictionary<BoundaryColumnType, ISpatialValueInt32> CreateSpatialColumns(DefPolygonShapeLayer shapeLayer)
        {
            return new Dictionary<BoundaryColumnType, ISpatialValueInt32>
            {
                { BoundaryColumnType.BoundaryType, shapeLayer.AddSpatialValueInt32() },
                { BoundaryColumnType.BoundaryId, shapeLayer.AddSpatialValueInt32() },
                { BoundaryColumnType.BoundaryMultipointType, shapeLayer.AddSpatialICValueInt32() },
                { BoundaryColumnType.BoundaryMultipointId, shapeLayer.AddSpatialICValueInt32() },
                { BoundaryColumnType.BoundaryMultipointSignalType, shapeLayer.AddSpatialICValueInt32() }
            };
        }

        private void MapExteriors(List<Cdf.MultiPoint> exteriors, IBoundary eicBoundary, DefPolygonShapeLayer shapeLayer)
        {
            if (exteriors == null || !exteriors.Any())
            {
                return;
            }

            // All kept exteriors share one shape, one part each, while the column values come from
            // the first exterior only. For example, exteriors with ids 5 and 7 give BoundaryId 5
            // and a shape with two parts.
            IShape shape = shapeLayer.NewShape();
            
            eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryType].Value = 0;
            // A null ring id is written as 0.
            eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryId].Value = exteriors.First().Id ?? 0;
            eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryMultipointSignalType].Value = MapSignalType(exteriors.First());

            _boundaryMultipointMapper.Map(exteriors, shape);
        }

        private void MapInteriors(List<Cdf.MultiPoint> interiors, IBoundary eicBoundary, DefPolygonShapeLayer shapeLayer)
        {
            if (interiors == null || !interiors.Any())
            {
                return;
            }
 
            // Each interior gets its own shape. The shared column values are reassigned on every
            // pass, just before that shape's points are added.
            foreach (Cdf.MultiPoint multipoint in interiors)
            {
                IShape shape = shapeLayer.NewShape();

                // Interiors use BoundaryType 2, while exteriors use 0.
                eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryType].Value = 2;
                eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryId].Value = multipoint.Id ?? 0;
                eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryMultipointSignalType].Value = MapSignalType(multipoint);

                _boundaryMultipointMapper.Map(new List<Cdf.MultiPoint>() { multipoint }, shape);
            }
        }

        private int MapSignalType(Cdf.MultiPoint multiPointPath)
        {
            // Returns the domain tag of the ring's signal type member, or the tag for an unknown
            // signal type when SignalType or its EnumerationMember is null.
            return multiPointPath.SignalType?.EnumerationMember != null ? (int)multiPointPath.SignalType.EnumerationMember.DomainTag : (int)RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown.DomainTag;
        }
    }
}
