/*
 * Converts a setup-model boundary feature into the protobuf GeoJson boundary attributes record
 * used for export. Map copies the scalar fields directly and passes the boundary type to an
 * injected type mapper, which defaults to BoundaryTypeMapper. Datum, signal-type and
 * location-source range lists go through static helpers. Measured values go through
 * GetTargetValue, which converts them to metres or millimetres and truncates to whole numbers.
 * Absent optional data becomes null in the output, so the exported record leaves those fields
 * unset rather than writing defaults.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class BoundaryAttributesMapper : IBoundaryAttributesMapper
    {
        private readonly IBoundaryTypeMapper _boundaryTypeMapper;

        public BoundaryAttributesMapper()
            : this(new BoundaryTypeMapper())
        {
        }

        /// <summary>
        /// Lets callers supply their own boundary type mapper, which Map then uses for the
        /// boundarytype field.
        /// </summary>
        public BoundaryAttributesMapper(IBoundaryTypeMapper boundaryTypeMapper)
        {
            _boundaryTypeMapper = boundaryTypeMapper;
        }

        public BoundaryAttributes Map(BoundaryFeature boundaryFeature, DefinedTypeValue multiPointSignalType)
        {
            if (boundaryFeature == null)
            {
                return null;
            }

            // Optional ids are exported only when their Specified flag is set. A false flag yields
            // null even if the id holds a value. Signal type falls back to 0 when the argument or
            // its enumeration member is null. Snap distance is reported in whole metres.
            var boundaryAttributes = new BoundaryAttributes
                                      {
                                          offsetid = boundaryFeature.OffsetIdSpecified ? (int?)boundaryFeature.OffsetId : null,
                                          boundarytype = _boundaryTypeMapper.Map(boundaryFeature.BoundaryType),
                                          ispassable = boundaryFeature.IsPassable,
                                          name = boundaryFeature.Name,
                                          parent = boundaryFeature.ParentIdSpecified ? (int?)boundaryFeature.ParentId : null,
                                          signaltype = (int)(multiPointSignalType?.EnumerationMember?.DomainTag ?? 0),
                                          isactive = boundaryFeature.Active,
                                          maxDistanceSnap_m = boundaryFeature.MaxDistanceSnap == null ? (int?)null : GetTargetValue(boundaryFeature.MaxDistanceSnap, "m"),
                                          datums = MapDatumRanges(boundaryFeature.Datums),
                                          signalTypes = MapSignalTypeRanges(boundaryFeature.SignalTypes),
                                          locationSources = MapLocationSourceRanges(boundaryFeature.LocationSources),
                                          horizontalErrorEstimates_mm = MapHorizontalErrorEstimates(boundaryFeature),
                                          creationMethod = boundaryFeature.CreationMethod == null ? (int?)null : (int?)boundaryFeature.CreationMethod.EnumerationMember.DomainTag,
                                          simplificationAlgorithm = boundaryFeature.SimplificationAlgorithm == null ? (int?)null : (int?)boundaryFeature.SimplificationAlgorithm.EnumerationMember.DomainTag
                                      };

            return boundaryAttributes;
        }

        /// <summary>
        /// Returns null for a null or empty source. Null entries are skipped, so a list holding
        /// only nulls yields an empty list rather than null. Each estimate is converted to
        /// millimetres and truncated, so 12.9 mm becomes 12.
        /// </summary>
        private static List<int> MapHorizontalErrorEstimates(BoundaryFeature boundaryFeature)
        {
            return boundaryFeature.HorizontalErrorEstimates.IsNullOrEmpty() ? null
                : boundaryFeature.HorizontalErrorEstimates
                    .Where(h => h != null)
                    .Select(h => GetTargetValue(h, "mm"))
                    .ToList();
        }

        /// <summary>
        /// Point indexes are copied unchanged, and each location source is reduced to the integer
        /// domain tag of its enumeration member. A null or empty input gives null.
        /// </summary>
        private static List<CardModel.GeoJson.LocationSourceRange> MapLocationSourceRanges(List<ObjectModel.Setup.LocationSourceRange> locationSourceRanges)
        {
            return locationSourceRanges.IsNullOrEmpty() ? null :
                locationSourceRanges.Select(d => new CardModel.GeoJson.LocationSourceRange
                {
                    startPointIndex = d.StartPointIndex,
                    endPointIndex = d.EndPointIndex,
                    locationSourceDomainTag = (int)d.LocationSource.EnumerationMember.DomainTag
                })
                .ToList();
        }

        /// <summary>
        /// Works the same way as the location-source mapping: indexes are kept, and the signal type
        /// becomes its integer domain tag. A null or empty input gives null.
        /// </summary>
        private static List<CardModel.GeoJson.SignalTypeRange> MapSignalTypeRanges(List<ObjectModel.Setup.SignalTypeRange> signalTypeRanges)
        {
            return signalTypeRanges.IsNullOrEmpty() ? null :
                signalTypeRanges.Select(d => new CardModel.GeoJson.SignalTypeRange()
                {
                    startPointIndex = d.StartPointIndex,
                    endPointIndex = d.EndPointIndex,
                    signalTypeDomainTag = (int)d.SignalType.EnumerationMember.DomainTag
                })
                .ToList();
        }

        /// <summary>
        /// Copies the datum id and point-index bounds for each range. A null or empty input gives
        /// null, not an empty list.
        /// </summary>
        private static List<CardModel.GeoJson.DatumRange> MapDatumRanges(List<ObjectModel.Setup.DatumRange> datumRanges)
        {
            return datumRanges.IsNullOrEmpty() ? null :
                datumRanges.Select(d => new CardModel.GeoJson.DatumRange()
                {
                    datumId = d.DatumId,
                    startPointIndex = d.StartPointIndex,
                    endPointIndex = d.EndPointIndex
                })
                .ToList();
        }

        /// <summary>
        /// Sets the target unit on the passed VariableNumber itself, looked up by symbol in the
        /// shared unit table, before reading TargetValue. The int cast truncates toward zero, so
        /// 2.75 m returns 2.
        /// </summary>
        private static int GetTargetValue(VariableNumber variableNumber, string targetUom)
        {
            variableNumber.SetTarget(UnitSystemManager.Instance.UnitOfMeasures[targetUom]);
            return (int)variableNumber.TargetValue;
        }
    }
}
