/*
 * Fills a target boundary's geometry, features and headland offsets from a source boundary whose
 * shape layer may hold any number of shapes. Map needs a non-null shape layer, then resets the
 * three target collections and creates one polygon geometry that collects every exterior and
 * interior ring. For each shape, the branch is chosen from the boundary's type column, not from
 * anything on the shape. The choices are exterior rings, non-driven interior rings, or driven
 * headlands and tramlines. Interior rings get new feature ids, and the map from old to new ids
 * goes to the headland offsets mapper. After the loop, headland groups not yet present by id are
 * mapped as offset-generated headlands.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using GeometryType = RallaRia.CommonDataFramework.ObjectModel.Setup.GeometryType;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    public class BoundaryShapeLayerMapper : IBoundaryShapeLayerMapper
    {
        private readonly IHeadlandOffsetsMapper _headlandOffsetsMapper;
        private readonly IBoundaryMultiPointMapper _boundaryMultiPointMapper;
        private readonly IBoundaryFeatureMapper _boundaryFeatureMapper;

        public BoundaryShapeLayerMapper(): this(
            new HeadlandOffsetsMapper(),
            new BoundaryMultiPointMapper(),
            new BoundaryFeatureMapper())
        {
        }

        public BoundaryShapeLayerMapper(
            IHeadlandOffsetsMapper headlandOffsetsMapper, 
            IBoundaryMultiPointMapper boundaryMultiPointMapper, 
            IBoundaryFeatureMapper boundaryFeatureMapper)
        {
            _headlandOffsetsMapper = headlandOffsetsMapper;
            _boundaryMultiPointMapper = boundaryMultiPointMapper;
            _boundaryFeatureMapper = boundaryFeatureMapper;
        }

        /// <summary>
        /// If the shape layer is null, cdfBoundary is left untouched. setupModel is only passed on
        /// to the headland offsets mapper.
        /// </summary>
        public void Map(IBoundary eicBoundary, ObjectModel.Setup.Boundary cdfBoundary, ISetupModel setupModel)
        {
            // we can have 0 shapes!
            if(eicBoundary?.ShapeLayer == null)
            {
                return;
            }

            // These assignments replace any existing collections, so a second call on the same
            // target discards the earlier results.
            cdfBoundary.GeometryCollection = CreateGeometryCollection();
            cdfBoundary.BoundaryFeature = new List<BoundaryFeature>();
            cdfBoundary.HeadlandOffsets = new List<HeadlandOffsets>();

            // Maps each source interior id (or 0 when null) to the feature id assigned in
            // AddInteriors. The map is handed to the headland offsets mapper for driven headlands.
            var interiorIds = new Dictionary<int, int>();
            // iterate over shape layer to get all shapes
            foreach (var shape in eicBoundary.ShapeLayer.GetShapes())
            {
                // if EIC shape is exterior, then create only one new Shape
                // which we will add in multipoints non-null (for not multi polygon) with appropriate points
                if (eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryType].Value == (int)RCD.Models.RCD.Enums.BoundaryType.Exterior)
                {
                    AddExteriors(cdfBoundary, shape, eicBoundary);
                }

                // if EIC shape is interior, that means we shall add one interior shape
                if (eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryType].Value == (int)RCD.Models.RCD.Enums.BoundaryType.NonDriven)
                {
                    AddInteriors(cdfBoundary, shape, eicBoundary, interiorIds);
                }

                if (IsDrivenHeadland(eicBoundary))
                {
                    AddDrivenHeadland(shape, eicBoundary, cdfBoundary, setupModel, interiorIds);
                }
            }

            AddOffsetHeadlands(eicBoundary, cdfBoundary, setupModel);
        }

        private List<Geometry> CreateGeometryCollection()
        {
            return new List<Geometry>
             {
                new Geometry
                {
                    GeometryType = GeometryType.Polygon,
                    Shape = new Polygon()
                }
             };
        }

        private void AddExteriors(ObjectModel.Setup.Boundary cdfBoundary, IShape shape, IBoundary eicBoundary)
        {
            // The cast relies on CreateGeometryCollection having put a Polygon in the first
            // geometry, so Map must create the collection before this runs.
            Polygon polygon = (Polygon) cdfBoundary.GeometryCollection.First().Shape;
            // The null check lets later shapes in the same call add to the list the first shape
            // created.
            if (polygon.Exteriors == null)
            {
                polygon.Exteriors = new List<MultiPoint>();
            }

            var multiPoints = _boundaryMultiPointMapper.MapShape(shape, eicBoundary);
            foreach (var multiPoint in multiPoints)
            {
                // The id from the multipoint mapper (a headland id or null) is replaced with a new
                // feature id, so the ring and its exterior feature share that id.
                multiPoint.Id = cdfBoundary.GetNextFeatureId();
                polygon.Exteriors.Add(multiPoint);
                var feature = _boundaryFeatureMapper.MapExteriorFeature(multiPoint.Id.GetValueOrDefault());
                cdfBoundary.BoundaryFeature.Add(feature);
            }
        }

        private void AddInteriors(ObjectModel.Setup.Boundary cdfBoundary, IShape shape, IBoundary eicBoundary, Dictionary<int, int> interiorIds)
        {
            Polygon polygon = (Polygon)cdfBoundary.GeometryCollection.First().Shape;
            if (polygon.Interiors == null)
            {
                polygon.Interiors = new List<MultiPoint>();
            }

            var multiPoints = _boundaryMultiPointMapper.MapShape(shape, eicBoundary);
            foreach (var multiPoint in multiPoints)
            {
                // The attribute is looked up by the source id before that id is overwritten below.
                // If nothing matches, MapInteriorFeature produces an impassable, unnamed feature.
                var eicAttribute = eicBoundary.InteriorBoundaryAttributes
                    .FirstOrDefault(x => x.ID == multiPoint.Id);
                polygon.Interiors.Add(multiPoint);
                
                //lets make sure that is each feature id unique within row
                var nextId = cdfBoundary.GetNextFeatureId();
                // For example, source id 4 given feature id 12 stores interiorIds[4] = 12. A
                // repeated source id keeps the later feature id.
                interiorIds[multiPoint.Id.GetValueOrDefault()] = nextId;
                multiPoint.Id = nextId;
                var feature = _boundaryFeatureMapper.MapInteriorFeature(eicAttribute, multiPoint.Id.GetValueOrDefault());
                cdfBoundary.BoundaryFeature.Add(feature);
            }
        }

        /// <summary>
        /// True only for DrivenHeadland and TramLines.
        /// </summary>
        private static bool IsDrivenHeadland(IBoundary eicBoundary)
        {
            var eicType = eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryType].Value;
            return eicType == (int)RCD.Models.RCD.Enums.BoundaryType.DrivenHeadland
                   || eicType == (int)RCD.Models.RCD.Enums.BoundaryType.TramLines;
        }

        private void AddDrivenHeadland(IShape shape, IBoundary eicBoundary, ObjectModel.Setup.Boundary cdfBoundary, ISetupModel setupModel, Dictionary<int, int> interiorIds)
        {
            _headlandOffsetsMapper.MapDrivenHeadland(
                shape,
                eicBoundary,
                setupModel,
                cdfBoundary,
                interiorIds);
        }

        private void AddOffsetHeadlands(IBoundary eicBoundary, ObjectModel.Setup.Boundary cdfBoundary, ISetupModel setupModel)
        {
            // Runs once after all shapes are processed. It skips any group whose ID, as text,
            // equals the Erid of an entry already in HeadlandOffsets; for example, group 3 is
            // skipped if an entry with Erid "3" exists.
            foreach (var eicHeadland in eicBoundary.DrivenHeadlandGroupLookups.Values)
            {
                if (cdfBoundary.HeadlandOffsets.Any(x => x.Erid == eicHeadland.ID.ToString()))
                {
                    continue;
                }

                _headlandOffsetsMapper.MapOffsetGeneratedHeadland(
                    eicBoundary,
                    eicHeadland,
                    cdfBoundary,
                    setupModel);
            }
        }
    }
}
