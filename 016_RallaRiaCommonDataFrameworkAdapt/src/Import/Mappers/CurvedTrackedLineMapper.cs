/*
 * Converts ADAPT guidance groups into CurvedTrackedLine objects, one per group, in input order.
 * For each group, the AB curve patterns that the catalog holds for it are looked up. The first
 * curve supplies the shift, reference point and signal type, and the remaining curves go to the
 * geometry mapper. The line is tagged with the already-imported field that the catalog links to
 * the group.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Point = AgGateway.ADAPT.ApplicationDataModel.Shapes.Point;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class CurvedTrackedLineMapper : ICurvedTrackedLineMapper
    {
        private readonly IMbrMapper _mbrMapper;
        private readonly IGeometryMapper _geometryMapper;
        private const string CurvedTrackLineName = "Adaptive curve";

        /// <summary>
        /// Wires the default Mbr and geometry mappers; the second constructor lets callers inject
        /// their own.
        /// </summary>
        public CurvedTrackedLineMapper() : this(new MbrMapper(), new GeometryMapper())
        {
        }

        public CurvedTrackedLineMapper(IMbrMapper mbrMapper, IGeometryMapper geometryMapper)
        {
            _mbrMapper = mbrMapper;
            _geometryMapper = geometryMapper;
        }

        /// <summary>
        /// A single group with no matching AbCurve makes the whole call throw, because First is
        /// used per group.
        /// </summary>
        public List<CurvedTrackedLine> Map(List<GuidanceGroup> guidanceGroup, Catalog catalog, List<Field> fields)
        {
            var curvedTrackLines = guidanceGroup.Select(x => Map(x, catalog, fields)).ToList();

            return curvedTrackLines;
        }

        private CurvedTrackedLine Map(GuidanceGroup guidanceGroup, Catalog catalog, IEnumerable<Field> fields)
        {
            // Keeps only catalog patterns whose ReferenceId the group lists and that are AbCurve,
            // so other pattern types are silently dropped.
            var guidancePatterns =
                catalog.GuidancePatterns
                    .Where(x => guidanceGroup.GuidancePatternIds.Contains(x.Id.ReferenceId))
                    .OfType<AbCurve>().ToList();

            var guidancePattern = guidancePatterns.First();
            // A null Shape yields no reference point, but a line string with zero points makes
            // First throw on the next line.
            var lineString = guidancePattern.Shape?.FirstOrDefault();
            var firstPoint = lineString?.Points.First();

            // Removal must follow the reads above: the first curve feeds only the scalar
            // properties and is left out of the geometry list, so a group with exactly one curve
            // passes an empty list.
            guidancePatterns.RemoveAt(0);

            // If catalog.Fields is null, or no field lists this group, TaggedEntity ends up null.
            var associatedField =
                catalog.Fields
                    ?.Where(x => x.GuidanceGroupIds != null)
                    .FirstOrDefault(f => f.GuidanceGroupIds.Contains(guidanceGroup.Id.ReferenceId));

            var geometryList = _geometryMapper.Map(guidancePatterns);

            // Missing shift components become 0 m; the reference latitude takes the point's Y and
            // the longitude takes its X.
            var curvedTrackLine = new CurvedTrackedLine
            {
                Id = guidanceGroup.Id.FindRallaRiaId(),
                Name = string.IsNullOrEmpty(guidanceGroup.Description)
                    ? CurvedTrackLineName
                    : guidanceGroup.Description,
                EastShiftComponent = new VariableNumber(RepresentationInstanceList.vrEastShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["m"],
                    guidancePattern.EastShiftComponent.GetValueOrDefault()),
                NorthShiftComponent = new VariableNumber(RepresentationInstanceList.vrNorthShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["m"],
                    guidancePattern.NorthShiftComponent.GetValueOrDefault()),
                Mbr = _mbrMapper.Map(guidanceGroup.BoundingPolygon),
                GeometryCollection = geometryList,
                TaggedEntity = associatedField != null
                    ? fields.FirstOrDefault(f => f.Id == associatedField.Id.FindRallaRiaId())
                    : null,
                ReferenceLatitude = firstPoint != null
                    ? new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], firstPoint.Y)
                    : null,
                ReferenceLongitude = firstPoint != null
                    ? new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], firstPoint.X)
                    : null,
                SignalType = guidancePattern.GpsSource != null
                    ? new SignalTypeConverter().Convert(guidancePattern.GpsSource.SourceType)
                    : null,
            };

            return curvedTrackLine;
        }
    }
}
