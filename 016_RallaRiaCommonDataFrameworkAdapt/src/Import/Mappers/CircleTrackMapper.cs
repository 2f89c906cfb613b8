/*
 * Turns pivot guidance patterns into CircleTrack records. Each pattern is linked to a field in two
 * hops through the catalog: first the guidance group that lists the pattern's id, then the catalog
 * field that lists that group's id. The entry with the same RallaRia id in the supplied fields
 * list becomes the tagged entity. The center comes from the pattern, and the radius is computed in
 * UTM by GetRadius.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class CircleTrackMapper : ICircleTrackMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public CircleTrackMapper() : this(new VariableNumberMapper())
        {
            
        }
        public CircleTrackMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        public List<CircleTrack> Map(List<PivotGuidancePattern> pivotGuidancePatterns, Catalog catalog,
            List<Field> fields)
        {
            // Null input gives null; otherwise each pattern yields one track, in the same order.
            if(pivotGuidancePatterns == null) { return null; }

            return pivotGuidancePatterns.Select(x => Map(x, catalog, fields)).ToList();
        }

        private CircleTrack Map(PivotGuidancePattern pivotGuidancePattern, Catalog catalog, IEnumerable<Field> fields)
        {
            // If GuidanceGroups is null, or no group contains the pattern, the track stays
            // untagged.
            var guidanceGroup = catalog.GuidanceGroups != null
                ? catalog.GuidanceGroups.FirstOrDefault(
                    gg => gg.GuidancePatternIds.Contains(pivotGuidancePattern.Id.ReferenceId))
                : null;
            var associatedField = guidanceGroup != null && catalog.Fields != null
                ? catalog.Fields.Where(x => x.GuidanceGroupIds != null)
                .FirstOrDefault(f => (f.GuidanceGroupIds.Contains(guidanceGroup.Id.ReferenceId)))
                : null;

            // CircleEdgeRadius and RadialHeading get only a representation and a unit, with no
            // value from the pattern. LastModified is today's local date at midnight, not a source
            // timestamp.
            var circleTrack = new CircleTrack
            {
                CenterPoint = pivotGuidancePattern.Center != null ? pivotGuidancePattern.Center.ToCdfPoint() : null,
                CircleEdgeRadius = new VariableNumber(RepresentationInstanceList.vrCircleEdgeRadius.DomainId, "m"),
                Id = pivotGuidancePattern.Id.FindRallaRiaId(),
                LastModified = DateTime.Today,
                Name = pivotGuidancePattern.Description,
                RadialHeading = new VariableNumber(RepresentationInstanceList.vrRadialHeading.DomainId, "arcdeg"),
                RadiusOffset = GetRadius(pivotGuidancePattern),
                RadialShift = _variableNumberMapper.Map(pivotGuidancePattern.SwathWidth),
                SaveMethod =
                    new DefinedTypeValue(RepresentationInstanceList.dtCircleSaveMethod,
                        DefinedTypeEnumerationInstanceList.dtiCircleMethodDriving),
                TaggedEntity = associatedField != null
                    ? fields.FirstOrDefault(f => f.Id == associatedField.Id.FindRallaRiaId())
                    : null
            };

            return circleTrack;
        }

        /// <summary>
        /// Returns null when either point is missing. The radius is the straight-line distance in UTM
        /// between the center and the end point. For example, eastings of 500100 and 500000 on the
        /// same northing give 100 m.
        /// </summary>
        private VariableNumber GetRadius(PivotGuidancePattern pivotGuidancePattern)
        {
            if (pivotGuidancePattern.EndPoint == null || pivotGuidancePattern.Center == null) { return null;}
            var endPoint = pivotGuidancePattern.EndPoint.ToCdfPoint().ToUtmPoint();
            var originPoint = pivotGuidancePattern.Center.ToCdfPoint().ToUtmPoint();
            var deltaEasting = endPoint.Easting - originPoint.Easting;
            var deltaNorthing = endPoint.Northing - originPoint.Northing;
            // Example: deltas of 30 m easting and 40 m northing give sqrt(900 + 1600) = 50 m.
            var radius = Math.Sqrt(deltaEasting * deltaEasting + deltaNorthing * deltaNorthing);
            return new VariableNumber(RepresentationInstanceList.vrRadiusOffset.DomainId, "m" ,radius);
        }
    }
}
