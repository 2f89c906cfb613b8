/*
 * Builds the headland groups of an exported boundary from the source boundary's headland features
 * and stores them in DrivenHeadlandGroupLookups, keyed by a running index. Driven features always
 * yield a group and also write their matching polygon rings into a new shape on the boundary's
 * shape layer. Other headland features yield a group only when a HeadlandOffsets entry matches
 * their OffsetId, and those whose offsets hold TopBottomOffsets are sent down the driven path.
 * CreateHeadlandGroup serves both paths: it chooses the offset slot from the feature's
 * BoundaryType and settles the name and id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    public class HeadlandGroupMapper : IHeadlandGroupMapper
    {
        private readonly IRcdModelFactory _factory;

        private readonly IIdGenerator _idGenerator;

        /// <summary>
        /// Built in the constructor rather than injected, so neither constructor can replace it.
        /// </summary>
        private readonly BoundaryMultipointMapper _boundaryMultipointMapper;

        /// <summary>
        /// Uses a new IdGenerator by default; the second constructor accepts one from the caller.
        /// </summary>
        public HeadlandGroupMapper(IRcdModelFactory factory) : this(factory, new IdGenerator())
        {
        }

        public HeadlandGroupMapper(IRcdModelFactory factory, 
            IIdGenerator idGenerator)
        {
            _factory = factory;
            _idGenerator = idGenerator;
            _boundaryMultipointMapper = new BoundaryMultipointMapper();
        }

        public void Map(ObjectModel.Setup.Boundary cdfBoundary, IBoundary eicBoundary)
        {
            // A null boundary or feature list gives an empty dictionary, which is still assigned
            // below and replaces any earlier lookup.
            var headlandBoundaryFeatures = cdfBoundary?.BoundaryFeature?
                    .Where(bf => bf.IsHeadLandFeature())
                    .ToList() ??
                new List<BoundaryFeature>();

            var drivenHeadlandGroups = new Dictionary<int, IHeadlandGroup>();
            foreach (var f in headlandBoundaryFeatures)
            {
                // The key is the current count, so keys run 0, 1, 2 with no gaps, because skipped
                // features take no number. Example: driven, unmatched offset, driven gives keys 0
                // and 1, and the second driven feature also writes HeadlandId 1 into the spatial
                // columns.
                var headlandId = drivenHeadlandGroups.Count;
                if (f.IsDrivenHeadLandFeature())
                {
                    drivenHeadlandGroups.Add(headlandId, MapDrivenHeadland(f, cdfBoundary, eicBoundary, headlandId));
                }
                else
                {
                    var headlandGroup = MapOffsetHeadland(f, cdfBoundary, eicBoundary, headlandId);
                    if (headlandGroup != null)
                    {
                        drivenHeadlandGroups.Add(headlandId, headlandGroup);
                    }
                }
            }
            eicBoundary.DrivenHeadlandGroupLookups = drivenHeadlandGroups;
        }

        private IHeadlandGroup MapOffsetHeadland(BoundaryFeature headlandBoundaryFeature, ObjectModel.Setup.Boundary cdfBoundary, IBoundary eicBoundary, int headlandId)
        {
            // With no OffsetId or no matching entry this returns null, and Map then skips the
            // feature.
            var headlandOffsets = !headlandBoundaryFeature.OffsetIdSpecified
                ? null
                : cdfBoundary?.HeadlandOffsets
                    ?.FirstOrDefault(x => x.OffsetId == headlandBoundaryFeature.OffsetId);

            if (headlandOffsets == null)
            {
                return null;
            }

            // TopBottomOffsets goes down the driven path, so shapes are written; IsDrivenExterior
            // is then forced true, overriding the UseDriven value that MapDrivenHeadland set.
            if (headlandOffsets.Item is TopBottomOffsets)
            {
                var drivenHeadlandGroup = MapDrivenHeadland(headlandBoundaryFeature, cdfBoundary, eicBoundary, headlandId);
                drivenHeadlandGroup.IsDrivenExterior = true;
                return drivenHeadlandGroup;
            }

            // Other offset kinds get a group but no shapes.
            var headlandGroup = CreateHeadlandGroup(headlandBoundaryFeature, cdfBoundary, headlandOffsets);
            headlandGroup.IsDrivenExterior = false;
            return headlandGroup;
        }

        private IHeadlandGroup MapDrivenHeadland(BoundaryFeature headlandBoundaryFeature, ObjectModel.Setup.Boundary cdfBoundary, IBoundary eicBoundary, int headlandId)
        {
            var headlandOffsets = !headlandBoundaryFeature.OffsetIdSpecified
                ? null
                : cdfBoundary?.HeadlandOffsets
                    ?.FirstOrDefault(x => x.OffsetId == headlandBoundaryFeature.OffsetId);

            var headlandGroup = CreateHeadlandGroup(headlandBoundaryFeature, cdfBoundary, headlandOffsets);
            // With no offsets the group counts as driven exterior.
            headlandGroup.IsDrivenExterior = headlandOffsets?.UseDriven ?? true;

            // MapShapes works on the boundary, not on the group, and may return without writing
            // anything.
            MapShapes(headlandBoundaryFeature, cdfBoundary, eicBoundary, headlandId);

            return headlandGroup;
        }

        private IHeadlandGroup CreateHeadlandGroup(BoundaryFeature headlandBoundaryFeature, ObjectModel.Setup.Boundary cdfBoundary, HeadlandOffsets headlandOffsets)
        {
            // The offset goes to the exterior slot for exterior boundary types and to the interior
            // slot for interior types; any other type gets neither.
            var exteriorOffset = headlandBoundaryFeature.BoundaryType == BoundaryType.InternalExterior
                                 || headlandBoundaryFeature.BoundaryType == BoundaryType.ExternalExterior
                ? headlandOffsets?.OffsetValue
                : null;

            var interiorOffset = headlandBoundaryFeature.BoundaryType == BoundaryType.ExternalInterior
                                 || headlandBoundaryFeature.BoundaryType == BoundaryType.InternalInterior
                ? headlandOffsets?.OffsetValue
                : null;

            // The exterior offset is never null when it reaches the factory: it falls back to zero
            // feet in the headland-offset domain, while the interior offset may stay null.
            if (exteriorOffset == null)
            {
                exteriorOffset = new VariableNumber(
                    Representation.RepresentationSystem.RepresentationInstanceList.vrHeadlandOffset.DomainId, "ft", 0);
            }

            // An empty name falls back to the ParentId's string form.
            var name = string.IsNullOrEmpty(headlandBoundaryFeature.Name)
                ? headlandBoundaryFeature.ParentId.ToString()
                : headlandBoundaryFeature.Name;
            // A non-empty Erid must parse as a Guid, or Guid.Parse throws FormatException; without
            // one, the id is generated from the boundary's StringGuid and the feature Id.
            var guid = string.IsNullOrEmpty(headlandOffsets?.Erid)
                ? _idGenerator.Generate(cdfBoundary.StringGuid, headlandBoundaryFeature.Id)
                : Guid.Parse(headlandOffsets.Erid);

            var headlandGroup = _factory.CreateHeadland(guid, name.Clean(), exteriorOffset, interiorOffset);
            headlandGroup.IsTurnPredictor = headlandOffsets?.IsTurnPredictor ?? false;
            // LastModified is copied only when it is flagged as specified.
            if (headlandOffsets?.LastModifiedSpecified == true)
            {
                headlandGroup.LastModified = headlandOffsets.LastModified;
            }

            return headlandGroup;
        }

        private void MapShapes(BoundaryFeature headlandBoundaryFeature, ObjectModel.Setup.Boundary cdfBoundary, IBoundary boundary, int headlandId)
        {
            if (cdfBoundary.GeometryCollection == null || !cdfBoundary.GeometryCollection.Any())
            {
                return;
            }
            // Only the first geometry entry is used, and only when its shape is a Polygon.
            var cdfPolygon = cdfBoundary?.GeometryCollection?.First().Shape as ObjectModel.Setup.Polygon;
            if (cdfPolygon == null)
            {
                return;
            }

            var shapeLayer = boundary.ShapeLayer;

            // Rings are matched to the feature by Id. Exterior rings win, and interior rings are
            // used only when no exterior ring matches, in which case the written type becomes
            // InternalExterior instead of ExternalExterior.
            var exteriors = cdfPolygon.Exteriors?.Where(x => x.Id == headlandBoundaryFeature.Id)
                .ToList();
            var boundaryType = RCD.Models.RCD.Enums.BoundaryType.ExternalExterior;
                     
            if (exteriors == null || !exteriors.Any())
            {
                var interiors = cdfPolygon.Interiors?.Where(x => x.Id == headlandBoundaryFeature.Id)
                    .ToList();

                if (interiors == null || !interiors.Any())
                {
                    return;
                }
                exteriors = interiors;
                boundaryType = RCD.Models.RCD.Enums.BoundaryType.InternalExterior;
            }

            if (exteriors == null || !exteriors.Any())
            {
                return;
            }

            // The shape is created only after at least one matching ring has been found.
            var shape = shapeLayer.NewShape();

            // Type records which ring list supplied the geometry, HeadlandId ties it to the
            // group's key in DrivenHeadlandGroupLookups, and ParentId is stored as an int.
            boundary.SpatialColumns[RCD.Models.RCD.Enums.BoundaryColumnType.Type].Value = (int)boundaryType;
            boundary.SpatialColumns[RCD.Models.RCD.Enums.BoundaryColumnType.HeadlandId].Value = headlandId;
            boundary.SpatialColumns[RCD.Models.RCD.Enums.BoundaryColumnType.ParentId].Value = (int)headlandBoundaryFeature.ParentId;

            // All matching rings are passed together to the new shape.
            _boundaryMultipointMapper.Map(exteriors, shape);
        }
    }
}
