/*
 * Converts ADAPT AB curves into framework ABCurve objects. Each curve first receives its common
 * properties: name, id, bounding rectangle, shift components, signal type, and the field tagged
 * through its guidance group. Track data comes next. Geometry is built from the shape's line
 * strings, minus the first point of the first line string and the last point of the last one. The
 * A point is the first point of the first non-empty line string, and the B point is the last point
 * of the last non-empty one. The heading is derived from the ADAPT heading and those two points.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using AbCurve = AgGateway.ADAPT.ApplicationDataModel.Guidance.AbCurve;
using Point = AgGateway.ADAPT.ApplicationDataModel.Shapes.Point;
using UniqueEntity = RallaRia.CommonDataFramework.ObjectModel.Setup.UniqueEntity;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class AbCurveMapper : IAbCurveMapper
    {
        private readonly IHeadingCalculator _headingCalculator;
        private readonly IMbrMapper _mbrMapper;
        private readonly ISignalTypeConverter _signalTypeConverter;

        public AbCurveMapper() : this(new MbrMapper(), new SignalTypeConverter(), new HeadingCalculator())
        {
        }

        public AbCurveMapper(IMbrMapper mbrMapper, ISignalTypeConverter signalTypeConverter, IHeadingCalculator headingCalculator)
        {
            _mbrMapper = mbrMapper;
            _signalTypeConverter = signalTypeConverter;
            _headingCalculator = headingCalculator;
        }

        public List<ABCurve> Map(List<AbCurve> adaptAbCurve, Catalog catalog, List<Field> fields)
        {
            // A null input list gives an empty result rather than null.
            return adaptAbCurve != null ? adaptAbCurve.Select(c => Map(c, catalog, fields)).ToList() : new List<ABCurve>();
        }

        public ABCurve Map(AbCurve adaptAbCurve, Catalog catalog, List<Field> fields)
        {
            var cdfAbCurve = new ABCurve();
            // Common properties must be filled first, because MapShapeLayer copies the curve's
            // SignalType into every MultiPoint it builds.
            FillCommonProperties(cdfAbCurve, adaptAbCurve, catalog, fields);

            FillTrackDataProperties(cdfAbCurve, adaptAbCurve);
            return cdfAbCurve;
        }

        private void FillTrackDataProperties(ABCurve cdfAbCurve, AbCurve adaptAbCurve)
        {
            cdfAbCurve.GeometryCollection = MapShapeLayer(cdfAbCurve, adaptAbCurve);

            var firstAdaptPoint = GetFirstCdfPoint(adaptAbCurve);
            var lastAdaptPoint = GetLastCdfPoint(adaptAbCurve);

            // The endpoints become A and B here, which is why MapShapeLayer drops them from the
            // geometry.
            cdfAbCurve.APoint = firstAdaptPoint.ToCdfPoint();
            cdfAbCurve.BPoint = lastAdaptPoint.ToCdfPoint();

            // Passes the ADAPT heading together with both endpoints, so the shared mapper can use
            // either source.
            cdfAbCurve.Heading = SharedGuidanceMappers.GetHeading(_headingCalculator, adaptAbCurve.Heading,
                firstAdaptPoint, lastAdaptPoint, RepresentationInstanceList.vrHeading);
        }

        private static Point GetLastCdfPoint(AbCurve adaptAbCurve)
        {
            // Enumerable.Last with a predicate throws InvalidOperationException when no line
            // string has any points.
            return adaptAbCurve.Shape.Last(s => s.Points != null && s.Points.Any()).Points.Last();
        }

        private static Point GetFirstCdfPoint(AbCurve adaptAbCurve)
        {
            return adaptAbCurve.Shape.First(s => s.Points != null && s.Points.Any()).Points.First();
        }

        private void FillCommonProperties(ABCurve cdfAbCurve, AbCurve adaptAbCurve, Catalog catalog, List<Field> fields)
        {
            // The field is found in two steps: first the guidance group listing this curve's id,
            // then the catalog field whose GuidanceGroupIds include that group's id.
            var guidanceGroup = catalog.GuidanceGroups?.FirstOrDefault(gg => gg.GuidancePatternIds.Contains(adaptAbCurve.Id.ReferenceId));
            var associatedField = guidanceGroup != null && catalog.Fields != null ? catalog.Fields.Where(x => x.GuidanceGroupIds != null).FirstOrDefault(f => f.GuidanceGroupIds.Contains(guidanceGroup.Id.ReferenceId)) : null;

            cdfAbCurve.Mbr = _mbrMapper.Map(adaptAbCurve.Shape);
            cdfAbCurve.Name = adaptAbCurve.Description;
            cdfAbCurve.Id = adaptAbCurve.Id.FindRallaRiaId();
            cdfAbCurve.NorthShiftComponent = SharedGuidanceMappers.GetNorthShiftComponent(adaptAbCurve.NorthShiftComponent);
            cdfAbCurve.EastShiftComponent = SharedGuidanceMappers.GetEastShiftComponent(adaptAbCurve.EastShiftComponent);
            cdfAbCurve.Active = true;
            // Records the local time at which the mapping ran, not any time taken from the ADAPT
            // data.
            cdfAbCurve.LastModified = DateTime.Now;
            cdfAbCurve.NumberOfSegments = adaptAbCurve.NumberOfSegments;
            // Links the ADAPT field to the already mapped framework field with the same RallaRia
            // id, and leaves it null when none matches.
            cdfAbCurve.TaggedEntity = associatedField != null ? fields.FirstOrDefault(f => f.Id == associatedField.Id.FindRallaRiaId()) : null;
            cdfAbCurve.SignalType = SharedGuidanceMappers.GetSignalType(_signalTypeConverter, adaptAbCurve.GpsSource);
        }

        private List<Geometry> MapShapeLayer(ABCurve abCurve, AbCurve adaptAbCurve)
        {
            var lineStrings = new List<Geometry>();
            for (var i = 0; i < adaptAbCurve.Shape.Count; i++)
            {
                var lineString = adaptAbCurve.Shape[i];
                // Example: line strings [p1,p2,p3] and [p4,p5] yield [p2,p3] and [p4]. A lone line
                // string [p1,p2] yields nothing.
                var pointsList = ExcludeFirstAndLastPoint(adaptAbCurve.Shape, lineString, i).ToList();
                var pointsCount = pointsList.Count;
                // Line strings left empty after trimming add no geometry.
                if (pointsCount <= 0)
                {
                    continue;
                }

                var multiPoint = new MultiPoint
                {
                    Id = lineString.Id,
                    Points = pointsList.Select(p => p.ToCdfPoint()).ToList(),
                    SignalType = abCurve.SignalType,
                    IdSpecified = true
                };
                lineStrings.Add(multiPoint.ToGeometry());
            }

            return lineStrings;
        }

        private static IEnumerable<Point> ExcludeFirstAndLastPoint(List<AgGateway.ADAPT.ApplicationDataModel.Shapes.LineString> shape, AgGateway.ADAPT.ApplicationDataModel.Shapes.LineString lineString, int i)
        {
            IEnumerable<Point> points = lineString.Points;
            if (i == 0)
            {
                points = points.Skip(1);
            }
            if (i == shape.Count - 1)
            {
                // Count is taken after any Skip, so a lone three-point line string drops to two
                // points and then keeps only the middle one.
                points = points.Take(points.Count() - 1);
            }

            return points;
        }
    }
}
