/*
 * Converts ADAPT field boundaries into framework Boundary objects. For each boundary it resolves
 * the catalog field, builds the polygon, and then builds the headland offsets. It fills in MBR and
 * signal type through the injected mappers and converter. A single feature list is created empty
 * for each boundary and handed to both the polygon and headland mappers. That same list becomes
 * the boundary's BoundaryFeature collection. The parameterless constructor wires default
 * collaborators, and the other constructor accepts substitutes.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class BoundaryMapper : IBoundaryMapper
	{
		private readonly IFieldMapper _fieldMapper;
		private readonly IBoundaryPolygonMapper _boundaryPolygonMapper;
		private readonly IHeadlandMapper _headlandMapper;
		private readonly IMbrMapper _mbrMapper;
		private readonly ISignalTypeConverter _signalTypeConverter;

		public BoundaryMapper()
			: this(new FieldMapper(),
				   new BoundaryPolygonMapper(),
				   new HeadlandMapper(),
				   new MbrMapper(),
				   new SignalTypeConverter())
		{
		}

		public BoundaryMapper(IFieldMapper fieldMapper,
							  IBoundaryPolygonMapper boundaryPolygonMapper,
							  IHeadlandMapper headlandMapper,
							  IMbrMapper mbrMapper,
							  ISignalTypeConverter signalTypeConverter)
		{
			_fieldMapper = fieldMapper;
			_boundaryPolygonMapper = boundaryPolygonMapper;
			_headlandMapper = headlandMapper;
			_mbrMapper = mbrMapper;
			_signalTypeConverter = signalTypeConverter;
		}

		public List<Boundary> Map(Catalog catalog, List<FieldBoundary> fieldBoundaries)
		{
			// A null input list yields an empty list. Otherwise each boundary maps independently,
			// in input order.
			return fieldBoundaries?.Select(x => Map(catalog, x)).ToList() ?? new List<Boundary>();
		}

		private Boundary Map(Catalog catalog, FieldBoundary fieldBoundary)
		{
			// SingleOrDefault returns null when no catalog field has this id. It throws if more
			// than one field shares the id.
			var field = catalog.Fields.SingleOrDefault(x => x.Id.ReferenceId == fieldBoundary.FieldId);
			var timeScopes = fieldBoundary.TimeScopes;
			var boundaryFeatures = new List<BoundaryFeature>();
			// The polygon mapper runs before the headland mapper because the headland mapper takes
			// the resulting polygon as input. Both mappers receive the same boundaryFeatures list,
			// so entries either one adds end up on the boundary.
			var boundaryPolygon = _boundaryPolygonMapper.Map(fieldBoundary, boundaryFeatures);
			var headlandOffsets = _headlandMapper.Map(fieldBoundary, boundaryFeatures, boundaryPolygon);
			var boundary = new Boundary
			{
				Id = fieldBoundary.Id.FindRallaRiaId(),
				Name = fieldBoundary.Description,
				Active = true,
				LastModified = timeScopes.GetLastModified(),
				TaggedEntity = _fieldMapper.Map(catalog, field),
				Mbr = _mbrMapper.Map(fieldBoundary.SpatialData),
				SignalType = GetSignalType(fieldBoundary),
				BoundaryFeature = boundaryFeatures,
				HeadlandOffsets = headlandOffsets,
				GeometryCollection = new List<Geometry> { boundaryPolygon.ToGeometry() }
			};

			return boundary;
		}

		private DefinedTypeValue GetSignalType(FieldBoundary fieldBoundary)
		{
			// A boundary with no GpsSource is converted as GpsSourceEnum.Other, so a signal type
			// is always produced.
			return fieldBoundary.GpsSource == null
				? _signalTypeConverter.Convert(AgGateway.ADAPT.ApplicationDataModel.Logistics.GpsSourceEnum.Other)
				: _signalTypeConverter.Convert(fieldBoundary.GpsSource.SourceType);
		}
	}
}
