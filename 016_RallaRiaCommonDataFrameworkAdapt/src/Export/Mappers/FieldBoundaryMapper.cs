/*
 * Converts the setup model's operational boundaries into ADAPT field boundaries, filling
 * headlands, spatial data, GPS source, time scopes and interior attributes from the injected
 * mappers and converter. Each boundary is checked against the catalog by its RallaRia id before a
 * new one is built. After its own id is set, a new boundary is tied to its tagged field through
 * the field mapper, and that field is given this boundary as its active boundary. The time scope
 * mapper is created internally, not injected, so both constructors use a TimeScopeMapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using GpsSource = AgGateway.ADAPT.ApplicationDataModel.Logistics.GpsSource;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class FieldBoundaryMapper : IFieldBoundaryMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IInteriorBoundaryAttributeMapper _interiorBoundaryAttributeMapper;
        private readonly ISpatialDataMapper _spatialDataMapper;
        private readonly IHeadlandMapper _headlandMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IGpsSourceTypeConverter _gpsSourceTypeConverter;
        private readonly TimeScopeMapper _timeScopeMapper;

        public FieldBoundaryMapper()
            : this(new UniqueIdMapper(),
                  new InteriorBoundaryAttributeMapper(),
                  new SpatialDataMapper(),
                  new HeadlandMapper(),
                  new FieldMapper(),
                  new GpsSourceTypeConverter()) { }

        public FieldBoundaryMapper(IUniqueIdMapper uniqueIdMapper,
            IInteriorBoundaryAttributeMapper interiorBoundaryAttributeMapper, ISpatialDataMapper spatialDataMapper,
            IHeadlandMapper headlandMapper, IFieldMapper fieldMapper,
            IGpsSourceTypeConverter gpsSourceTypeConverter)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _interiorBoundaryAttributeMapper = interiorBoundaryAttributeMapper;
            _spatialDataMapper = spatialDataMapper;
            _headlandMapper = headlandMapper;
            _fieldMapper = fieldMapper;
            _gpsSourceTypeConverter = gpsSourceTypeConverter;
            _timeScopeMapper = new TimeScopeMapper();
        }

        /// <summary>
        /// Returns null when the setup model or its boundary list is null; null boundaries become
        /// null entries in the result.
        /// </summary>
        public List<FieldBoundary> Map(ISetupModel setupModel, Catalog catalog)
        {
            return setupModel?.OperationalBoundaries?.Select(x => Map(x, catalog, setupModel)).ToList();
        }

        private FieldBoundary Map(Boundary boundary, Catalog catalog, ISetupModel setupModel)
        {
            if (boundary == null) return null;
            var fieldBoundary = catalog.FindBy<FieldBoundary>(boundaries => boundaries.FirstOrDefault(b => b.Id.FindRallaRiaId() == boundary.Id));
            if (fieldBoundary != null) return fieldBoundary;

            // The EPSG code is always set to the string "WGS84", whatever the source data holds.
            fieldBoundary = new FieldBoundary
            {
                Description = boundary.Name,
                Headlands = _headlandMapper.Map(boundary),
                OriginalEpsgCode = "WGS84",
                SpatialData = _spatialDataMapper.Map(boundary),
                GpsSource = GetGPS(boundary.SignalType),
                TimeScopes = MapTimeScopes(boundary.LastModified, catalog)
            };
            // Assigned after construction because the interior attribute mapper receives the field
            // boundary object itself as an argument.
            fieldBoundary.InteriorBoundaryAttributes = _interiorBoundaryAttributeMapper.Map(boundary, fieldBoundary);
            fieldBoundary.Id.UniqueIds.Add(_uniqueIdMapper.Map(boundary.Id));
            // Must come after the unique id line, because the field records this boundary's
            // ReferenceId as its active boundary. A TaggedEntity that is not a Field becomes null
            // through the as cast.
            fieldBoundary.FieldId = FindAndMapField(catalog, boundary.TaggedEntity as Field, fieldBoundary.Id.ReferenceId, setupModel);

            catalog.AddToCollection(fieldBoundary);
            return fieldBoundary;
        }

        private GpsSource GetGPS(DefinedTypeValue signalType)
        {
            return new GpsSource
            {
                SourceType = _gpsSourceTypeConverter.Convert(signalType)
            };
        }

        private List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope> MapTimeScopes(DateTime? lastModified, Catalog catalog)
        {
            var timeScope = _timeScopeMapper.Map(lastModified, catalog, DateContextEnum.EntityLastModified);
            if (timeScope == null) return new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope>();
            return new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope> { timeScope };
        }

        /// <summary>
        /// Returns 0 when no ADAPT field is produced, for example for a null field. With the
        /// default FieldMapper, a field already in the catalog is returned as it is, so when two
        /// boundaries tag the same field, the later boundary overwrites ActiveBoundaryId. A field
        /// first created on this path records Context.Undefined in its context item.
        /// </summary>
        private int FindAndMapField(Catalog catalog, Field field, int fieldBoundaryReferenceId, ISetupModel setupModel)
        {
            var adaptField = _fieldMapper.Map(field, catalog, Context.Undefined, setupModel);
            if (adaptField == null) return 0;

            adaptField.ActiveBoundaryId = fieldBoundaryReferenceId;
            return adaptField.Id.ReferenceId;
        }
    }
}
