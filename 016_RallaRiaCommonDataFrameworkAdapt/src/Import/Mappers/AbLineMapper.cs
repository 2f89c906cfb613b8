/*
 * Converts ADAPT AB guidance lines into the framework's ABLine objects. For each line it finds the
 * first catalog guidance group that lists the line's id, then the first catalog field that lists
 * that group. It matches that field by RallaRia id against the already-mapped fields to set the
 * tagged entity. The A and B points are converted to framework points and projected to UTM to
 * derive a slope. Heading, shift components and signal type come from shared guidance helpers, and
 * the bounding polygon goes through the MBR mapper. The parameterless constructor wires default
 * collaborators, and the other constructor accepts substitutes.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class AbLineMapper : IAbLineMapper
	{
		private readonly IMbrMapper _mbrMapper;
		private readonly ISignalTypeConverter _signalTypeConverter;
		private readonly IHeadingCalculator _headingCalculator;

		public AbLineMapper()
			: this(new MbrMapper(), new SignalTypeConverter(), new HeadingCalculator())
		{
		}

		public AbLineMapper(IMbrMapper mbrMapper,
							ISignalTypeConverter signalTypeConverter,
							IHeadingCalculator headingCalculator)
		{
			_mbrMapper = mbrMapper;
			_signalTypeConverter = signalTypeConverter;
			_headingCalculator = headingCalculator;
		}

		public List<ABLine> Map(List<AbLine> adaptAbLines, Catalog catalog, List<Field> fields)
		{
			// A null input list gives an empty list rather than null; otherwise each line is
			// mapped on its own, with output in input order.
			if (adaptAbLines == null) { return new List<ABLine>(); }
			return adaptAbLines.Select(l => Map(l, catalog, fields)).ToList();
		}

		public ABLine Map(AbLine adaptAbLine, Catalog catalog, List<Field> fields)
		{
			// The link from line to field goes through the guidance group's reference id. A
			// missing GuidanceGroups collection, or no group that lists the line, leaves guidGroup
			// null, and then no field lookup is attempted.
			var guidGroup = catalog.GuidanceGroups?
									.FirstOrDefault(gg => gg.GuidancePatternIds.Contains(adaptAbLine.Id.ReferenceId));

			var associatedField = guidGroup != null
				? catalog.Fields?
						 .Where(x => x.GuidanceGroupIds != null)
						 .FirstOrDefault(f => f.GuidanceGroupIds.Contains(guidGroup.Id.ReferenceId))
				: null;

			var aPoint = adaptAbLine.A.ToCdfPoint();
			var bPoint = adaptAbLine.B.ToCdfPoint();

			// The slope is taken from projected UTM coordinates, not from the source points. For
			// example, A at easting 500000 and northing 4000000 and B at 500100 and 4000050 give
			// 50 / 100 = 0.5.
			UtmPoint start = aPoint.ToUtmPoint();
			UtmPoint end = bPoint.ToUtmPoint();

			var slope = (end.Northing - start.Northing) / (end.Easting - start.Easting);

			// Active is always true and SaveMethod is always the B-point method. LastModified is
			// the local time of the import, not a value read from the source line.
			var abLine = new ABLine
						 {
							 Id = adaptAbLine.Id.FindRallaRiaId(),
							 Active = true,
							 APoint = aPoint,
							 BPoint = bPoint,
							 EastShiftComponent = SharedGuidanceMappers.GetEastShiftComponent(adaptAbLine.EastShiftComponent),
							 Heading = SharedGuidanceMappers.GetHeading(_headingCalculator, adaptAbLine.Heading, adaptAbLine.A, adaptAbLine.B, RepresentationInstanceList.vrABLineHeading),
							 LastModified = System.DateTime.Now,
							 Mbr = _mbrMapper.Map(adaptAbLine.BoundingPolygon),
							 Name = adaptAbLine.Description,
							 NorthShiftComponent = SharedGuidanceMappers.GetNorthShiftComponent(adaptAbLine.NorthShiftComponent),
							 SaveMethod = new DefinedTypeValue(RepresentationInstanceList.dtABLineSaveMethod, DefinedTypeEnumerationInstanceList.dtiABLineMethodBPoint),
							 SignalType = SharedGuidanceMappers.GetSignalType(_signalTypeConverter, adaptAbLine.GpsSource),
							 TaggedEntity = associatedField != null
								 ? fields.FirstOrDefault(f => f.Id == associatedField.Id.FindRallaRiaId())
								 : null,
							 Slope = slope
						 };

			return abLine;
		}
	}
}
