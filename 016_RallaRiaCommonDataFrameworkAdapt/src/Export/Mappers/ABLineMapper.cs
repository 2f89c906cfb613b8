/*
 * Converts a RallaRia AB line into an ADAPT AbLine guidance pattern and registers it in the
 * catalog. Map first looks for the line among the catalog's guidance patterns by its RallaRia id.
 * On a miss it builds the pattern from the A and B points, the bounding polygon from the polygon
 * mapper, the GPS source from the converter, and the shift and heading values. It then attaches
 * the unique id and adds the result to the catalog, so a later call with the same id gets the
 * stored pattern back.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Enums;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ABLineMapper : IABLineMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBoundingPolygonMapper _boundingPolygonMapper;
        private readonly IGpsSourceTypeConverter _gpsSourceTypeConverter;

        /// <summary>
        /// Wires the default implementations; the other constructor lets callers supply their own
        /// mapper and converter instances.
        /// </summary>
        public ABLineMapper()
            : this(new UniqueIdMapper(), new BoundingPolygonMapper(), new GpsSourceTypeConverter())
        {
        }

        public ABLineMapper(IUniqueIdMapper uniqueIdMapper, IBoundingPolygonMapper boundingPolygonMapper, IGpsSourceTypeConverter gpsSourceTypeConverter)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _boundingPolygonMapper = boundingPolygonMapper;
            _gpsSourceTypeConverter = gpsSourceTypeConverter;
        }

        public AbLine Map(ABLine cdfAbLine, Catalog catalog)
        {
            // The lookup matches on the RallaRia id so a line mapped earlier is returned instead
            // of duplicated.
            var existingPattern = catalog.FindBy(
                (List<GuidancePattern> patterns) => patterns.FirstOrDefault(p => p.Id.FindRallaRiaId() == cdfAbLine.Id));

            if (existingPattern != null)
            {
                // If the matching pattern is not an AbLine, such as a curve with the same id, the
                // as-cast returns null instead of building a new line.
                return existingPattern as AbLine;
            }

            // A and B are the only points; OriginalEpsgCode is fixed to WGS84, and extension and
            // propagation direction to None, whatever the source holds.
            var adaptAbLine = new AbLine
                                  {
                                      A = cdfAbLine.APoint.ToAdaptPoint(),
                                      B = cdfAbLine.BPoint.ToAdaptPoint(),
                                      BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(cdfAbLine.Mbr),
                                      Description = cdfAbLine.Name,
                                      EastShiftComponent = GetShiftSourceValueOrNull(cdfAbLine.EastShiftComponent),
                                      Extension = GuidanceExtensionEnum.None,
                                      GpsSource = GetGpsSource(cdfAbLine),
                                      GuidancePatternType = GuidancePatternTypeEnum.AB_LINE,
                                      Heading = GetSourceValueOrNull(cdfAbLine.Heading),
                                      NorthShiftComponent = GetShiftSourceValueOrNull(cdfAbLine.NorthShiftComponent),
                                      OriginalEpsgCode = "WGS84",
                                      PropagationDirection = PropagationDirectionEnum.None
                                  };

            // The unique id goes on before the pattern enters the catalog, which the lookup above
            // relies on for later calls.
            adaptAbLine.Id.UniqueIds.Add(_uniqueIdMapper.Map(cdfAbLine.Id));

            catalog.AddToCollection<GuidancePattern>(adaptAbLine);
            return adaptAbLine;
        }

        private GpsSource GetGpsSource(ABLine cdfAbLine)
        {
            return new GpsSource
                       {
                           SourceType = _gpsSourceTypeConverter.Convert(cdfAbLine.SignalType)
                       };
        }

        /// <summary>
        /// Heading is read as TargetValue without setting a unit first, so it comes out in whatever
        /// target unit the value already holds; null gives null.
        /// </summary>
        private static double? GetSourceValueOrNull(global::RallaRia.Representation.RepresentationSystem.VariableNumber value)
        {
            return value == null
                       ? (double?)null
                       : value.TargetValue;
        }

        private static double? GetShiftSourceValueOrNull(global::RallaRia.Representation.RepresentationSystem.VariableNumber value)
        {
            if (value == null)
            {
                return null;
            }

            // Sets the target unit to metres on the passed value itself before reading, so a shift
            // held as 150 cm comes out as 1.5.
            value.SetTarget(global::RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures["m"]);
            return value.TargetValue;
        }
    }
}
