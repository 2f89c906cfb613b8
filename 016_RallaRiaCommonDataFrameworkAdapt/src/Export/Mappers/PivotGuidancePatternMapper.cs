/*
 * Converts a circle track into an ADAPT centre-pivot guidance pattern, or returns the pattern
 * already held in the catalog for the same id. Map first looks the id up in the catalog, builds a
 * new pattern only when none is found, and then registers it. The result is cached in the catalog,
 * so repeated exports of one track yield a single shared pattern. GetEndPoint derives the end
 * point by shifting the centre in UTM space by the radius offset, converted to metres.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PivotGuidancePatternMapper : IPivotGuidancePatternMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public PivotGuidancePatternMapper() : this(new NumericRepresentationValueMapper(), new UniqueIdMapper())
        {
        }

        public PivotGuidancePatternMapper(INumericRepresentationValueMapper numericRepresentationValueMapper,
            IUniqueIdMapper uniqueIdMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        /// Returns null for a null track, and also when the catalog match is not a
        /// PivotGuidancePattern, because of the "as" cast.
        /// </summary>
        public PivotGuidancePattern Map(CircleTrack circleTrack, Catalog catalog)
        {
            if (circleTrack == null)
                return null;

            // Matches on the RallaRia id stored in each pattern's unique ids. Any earlier call
            // that added a pattern for this track is found here.
            var existingPatterns = catalog.FindBy<GuidancePattern>(patterns => patterns.FirstOrDefault(p => p.Id.FindRallaRiaId() == circleTrack.Id));
            if (existingPatterns != null)
                return existingPatterns as PivotGuidancePattern;

            // Center and StartPoint are both the track centre, so StartPoint is not a point on the
            // circle.
            var adaptPattern = new PivotGuidancePattern
            {
                Description = circleTrack.Name,
                Center = (circleTrack.CenterPoint != null) ? circleTrack.CenterPoint.ToAdaptPoint() : null,
                EndPoint = GetEndPoint(circleTrack),
                Extension = AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidanceExtensionEnum.None,
                GuidancePatternType = AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidancePatternTypeEnum.CenterPivot,
                OriginalEpsgCode = "WGS84",
                PropagationDirection = AgGateway.ADAPT.ApplicationDataModel.Guidance.PropagationDirectionEnum.RightOnly,
                StartPoint = (circleTrack.CenterPoint != null) ? circleTrack.CenterPoint.ToAdaptPoint() : null,
                SwathWidth = _numericRepresentationValueMapper.Map(circleTrack.RadialShift)
            };

            // The RallaRia id has to be attached before the pattern is added to the catalog, so
            // that the lookup above can match it on later calls.
            adaptPattern.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(circleTrack.Id));
            catalog.AddToCollection<GuidancePattern>(adaptPattern);
            return adaptPattern;
        }
        /// <summary>
        /// Returns null when either the centre or the radius offset is missing, so Map then leaves
        /// EndPoint unset.
        /// </summary>
        private static AgGateway.ADAPT.ApplicationDataModel.Shapes.Point GetEndPoint(CircleTrack circleTrack)
        {
            if (circleTrack.CenterPoint == null || circleTrack.RadiusOffset == null)
                return null;

            var offset = circleTrack.RadiusOffset;
            // The offset is converted to metres because UTM eastings are in metres. TargetValue
            // below reads the converted value.
            offset.SetTarget(UnitSystemManager.Instance.UnitOfMeasures["m"]);

            var utmPoint = circleTrack.CenterPoint.ToUtmPoint();

            // Only the easting changes, so the end point lies due east of the centre on the UTM
            // grid. For example, a centre at easting 500000 with an offset of 250 m gives an end
            // point at easting 500250 with the same northing.
            utmPoint.Easting = utmPoint.Easting + offset.TargetValue;

            return utmPoint.ToPoint().ToAdaptPoint();
        }
    }
}
