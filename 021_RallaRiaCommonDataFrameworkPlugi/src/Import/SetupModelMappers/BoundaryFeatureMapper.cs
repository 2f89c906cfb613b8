/*
 * Turns the features of a GeoJSON boundary into setup-model BoundaryFeature objects. The public
 * Map drops features that have no properties and passes each remaining one to the private Map. The
 * private Map copies the scalar properties and hands the boundary type string to the injected
 * IBoundaryTypeMapper. It also converts each optional range list with the static helpers, which
 * wrap raw domain tags in DefinedTypeValue. Nullable ids become a value plus a Specified flag, and
 * nullable measurements become VariableNumber values with a unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.Representation.RepresentationSystem;
using DatumRange = RallaRia.CommonDataFramework.ObjectModel.Setup.DatumRange;
using LocationSourceRange = RallaRia.CommonDataFramework.ObjectModel.Setup.LocationSourceRange;
using SignalTypeRange = RallaRia.CommonDataFramework.ObjectModel.Setup.SignalTypeRange;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	public class BoundaryFeatureMapper : IBoundaryFeatureMapper
	{
		/// <summary>
		/// Converts the GeoJSON boundarytype string. With the default constructor this is
		/// BoundaryTypeMapper, which throws for any string it does not recognise.
		/// </summary>
		private readonly IBoundaryTypeMapper _boundaryTypeMapper;

		public BoundaryFeatureMapper()
			: this(new BoundaryTypeMapper())
		{ }

		public BoundaryFeatureMapper(IBoundaryTypeMapper boundaryTypeMapper)
		{
			_boundaryTypeMapper = boundaryTypeMapper;
		}

		public List<BoundaryFeature> Map(GeoJsonBoundary geoJsonBoundary)
		{
			// A null boundary or a null features list gives an empty list rather than null.
			// Features that are null or have null properties are skipped, so three features with
			// one lacking properties give two results. The private Map reads properties without a
			// null check and depends on this filter.
			return geoJsonBoundary?.features?.Where(x => x?.properties != null).Select(Map).ToList() ?? new List<BoundaryFeature>();
		}

		private BoundaryFeature Map(Feature feature)
		{
			BoundaryAttributes properties = feature.properties;

			var boundaryFeature = new BoundaryFeature
				{
					Id = feature.id,
					IsPassable = properties.ispassable,
					Name = properties.name,
					BoundaryType = _boundaryTypeMapper.Map(properties.boundarytype),
					Active = properties.isactive,
					HorizontalErrorEstimates = properties.horizontalErrorEstimates_mm?.Select(MapHorizontalErrorEstimates).ToList() ?? new List<VariableNumber>(),
					LocationSources = properties.locationSources?.Select(MapLocationSourceRange).ToList() ?? new List<LocationSourceRange>(),
					Datums = properties.datums?.Select(MapDatumRange).ToList() ?? new List<DatumRange>(),
					SignalTypes = properties.signalTypes?.Select(MapSignalTypeRange).ToList() ?? new List<SignalTypeRange>(),
					CreationMethod = properties.creationMethod != null ? DefinedTypeValueConverter.Convert(RepresentationInstanceList.dtBoundaryCreationMethod,
					                                                                   properties.creationMethod.Value) : null,
					SimplificationAlgorithm = properties.simplificationAlgorithm != null ? DefinedTypeValueConverter.Convert(RepresentationInstanceList.dtBoundarySimplificationAlgorithm,
					                                                                          properties.simplificationAlgorithm.Value) : null
				};

			// The Specified flag is always set, in both branches, so a missing offset can be told
			// apart from an offset id of zero.
			if(properties.offsetid.HasValue)
			{
				boundaryFeature.OffsetId = properties.offsetid.Value;
				boundaryFeature.OffsetIdSpecified = true;
			}
			else
			{
				boundaryFeature.OffsetIdSpecified = false;
			}

			// The parent id uses the same value-plus-flag pattern as the offset id.
			if(properties.parent.HasValue)
			{
				boundaryFeature.ParentId = properties.parent.Value;
				boundaryFeature.ParentIdSpecified = true;
			}
			else
			{
				boundaryFeature.ParentIdSpecified = false;
			}

			// Unlike the ids, this has no flag: MaxDistanceSnap is simply left unassigned when
			// absent, and a value of 2.5 becomes 2.5 m.
			if(properties.maxDistanceSnap_m.HasValue)
			{
				boundaryFeature.MaxDistanceSnap = new VariableNumber(RepresentationInstanceList.vrMaxDistanceSnap.DomainId, "m", properties.maxDistanceSnap_m.Value);
			}

			return boundaryFeature;
		}

		/// <summary>
		/// Point indices are copied as given without range checks, and the numeric domain tag is
		/// cast to long to build the signal type value.
		/// </summary>
		private SignalTypeRange MapSignalTypeRange(CardModel.GeoJson.SignalTypeRange signalTypeRange)
		{
			return new SignalTypeRange
				{
					StartPointIndex = signalTypeRange.startPointIndex,
					EndPointIndex = signalTypeRange.endPointIndex,
					SignalType = new DefinedTypeValue(RepresentationInstanceList.dtSignalType.DomainTag, (long) signalTypeRange.signalTypeDomainTag)
				};
		}

		/// <summary>
		/// Copies the datum id and its point index range unchanged.
		/// </summary>
		private static DatumRange MapDatumRange(CardModel.GeoJson.DatumRange datumRange)
		{
			return new DatumRange
				{
					DatumId = datumRange.datumId,
					StartPointIndex = datumRange.startPointIndex,
					EndPointIndex = datumRange.endPointIndex
				};
		}

		/// <summary>
		/// Follows the same shape as the signal type range, but tags the value with the location
		/// source domain.
		/// </summary>
		private static LocationSourceRange MapLocationSourceRange(CardModel.GeoJson.LocationSourceRange locationSourceRange)
		{
			return new LocationSourceRange
				{
					StartPointIndex = locationSourceRange.startPointIndex,
					EndPointIndex = locationSourceRange.endPointIndex,
					LocationSource = new DefinedTypeValue(RepresentationInstanceList.dtLocationSource.DomainTag, (long) locationSourceRange.locationSourceDomainTag)
				};
		}

		/// <summary>
		/// Each integer is read as millimetres, so an estimate of 25 becomes a VariableNumber of 25
		/// mm in the horizontal error estimate domain.
		/// </summary>
		private static VariableNumber MapHorizontalErrorEstimates(int valueInMm) =>
			new VariableNumber(RepresentationInstanceList.vrHorizontalErrorEstimate.DomainId, "mm", valueInMm);
	}
}
