/*
 * Builds the setup Guidance model from an ADAPT catalog. It sorts the catalog's guidance groups
 * and patterns by kind and passes each set, with the catalog and fields, to one of four injected
 * mappers. Groups are handled first, because the pattern ids they claim must be known before AB
 * curves are filtered.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class GuidanceMapper : IGuidanceMapper
    {
        private readonly IAbCurveMapper _abCurveMapper;
        private readonly IAbLineMapper _abLineMapper;
        private readonly ICurvedTrackedLineMapper _curvedTrackedLineMapper;
        private readonly ICircleTrackMapper _circleTrackMapper;

        public GuidanceMapper()
            : this(new AbCurveMapper(), new AbLineMapper(), new CurvedTrackedLineMapper(), new CircleTrackMapper())
        {
        }

        public GuidanceMapper(IAbCurveMapper abCurveMapper,
            IAbLineMapper abLineMapper,
            ICurvedTrackedLineMapper curvedTrackedLineMapper,
            ICircleTrackMapper circleTrackMapper)
        {
            _abCurveMapper = abCurveMapper;
            _abLineMapper = abLineMapper;
            _curvedTrackedLineMapper = curvedTrackedLineMapper;
            _circleTrackMapper = circleTrackMapper;
        }

        public ObjectModel.Setup.Guidance Map(Catalog catalog, List<Field> fields)
        {
            var curvedTrackGuidancePatternIds = new List<int>();
            List<CurvedTrackedLine> curvedTrackedLines = null;

            // A group listing more than one pattern id becomes a curved tracked line. Without
            // groups, CurvedTrackedLines stays null and no curves are excluded.
            if (catalog.GuidanceGroups != null)
            {
                var guidanceGroups =
                    catalog.GuidanceGroups.Where(x => x.GuidancePatternIds.Count > 1).ToList();
                curvedTrackedLines = _curvedTrackedLineMapper.Map(guidanceGroups, catalog, fields);
                curvedTrackGuidancePatternIds = guidanceGroups.SelectMany(y => y.GuidancePatternIds).ToList();
            }

            // When the catalog has no guidance patterns, each pattern list is null and is passed
            // on as null to its mapper.
            var abLines = catalog.GuidancePatterns != null ? catalog.GuidancePatterns.OfType<AbLine>().ToList() : null;
            // AB curves already claimed by a multi-pattern group are left out, so they are not
            // mapped a second time as standalone curves. AB lines and pivot patterns are not
            // filtered this way.
            var abCurves = catalog.GuidancePatterns != null ? catalog.GuidancePatterns.OfType<AbCurve>().Where(x => !curvedTrackGuidancePatternIds.Contains(x.Id.ReferenceId)).ToList() : null;
            var pivotGuidancePatterns = catalog.GuidancePatterns != null ? catalog.GuidancePatterns.OfType<PivotGuidancePattern>().ToList() : null;

            return new ObjectModel.Setup.Guidance
            {
                AbCurves = _abCurveMapper.Map(abCurves, catalog, fields),
                ABLines = _abLineMapper.Map(abLines, catalog, fields),
                CurvedTrackedLines = curvedTrackedLines,
                CircleTracks = _circleTrackMapper.Map(pivotGuidancePatterns, catalog, fields)
            };
        }
    }
}
