/*
 * Converts the flag instances of a setup model into ADAPT shape reference layers, one layer per
 * flag. The public Map hands each flag to a private Map. That Map builds a ShapeReferenceLayer
 * from the flag's geometry, bounding rectangle, name and last-modified time by calling the
 * injected shape, bounding polygon, time scope and unique id mappers. MapContextItems and
 * ConvertFlagType turn the flag's type, width and category into context items. Field links come
 * from MapField through the field mapper and are only looked up when a catalog is supplied.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ADM = AgGateway.ADAPT.ApplicationDataModel.ADM;
using Logistics = AgGateway.ADAPT.ApplicationDataModel.Logistics;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using ReferenceLayer = AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.ReferenceLayer;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class FlagSessionMapper : IFlagSessionMapper
    {
        /// <summary>
        /// Each collaborator converts one part of a flag; the parameterless constructor fills them
        /// with the default implementations.
        /// </summary>
        private readonly IShapeLookupMapper _shapeLookupMapper;
        private readonly IBoundingPolygonMapper _boundingPolygonMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public FlagSessionMapper()
            : this(new ShapeLookupMapper(), new BoundingPolygonMapper(), new FieldMapper(), new TimeScopeMapper(), new UniqueIdMapper())
        {

        }

        public FlagSessionMapper(
            IShapeLookupMapper shapeLookupMapper,
            IBoundingPolygonMapper boundingPolygonMapper,
            IFieldMapper fieldMapper,
            ITimeScopeMapper timeScopeMapper,
            IUniqueIdMapper uniqueIdMapper)
        {
            _shapeLookupMapper = shapeLookupMapper;
            _boundingPolygonMapper = boundingPolygonMapper;
            _fieldMapper = fieldMapper;
            _timeScopeMapper = timeScopeMapper;
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        /// Returns an empty list when the model has no flags. Otherwise the result is a deferred
        /// Select, so flags are mapped only when the caller enumerates it, and each enumeration
        /// maps them again into new layer objects.
        /// </summary>
        public IEnumerable<ReferenceLayer> Map(ISetupModel setupModel, ADM.Catalog catalog)
        {
            if (setupModel.Flags == null || !setupModel.Flags.Any())
            {
                return new List<ReferenceLayer>();
            }

            return setupModel.Flags.Select(s => Map(s, catalog, setupModel));
        }

        private ReferenceLayer Map(FlagInstance flagInstance, ADM.Catalog catalog, ISetupModel setupModel)
        {
            // With a null catalog, FieldIds and CropZoneIds are both empty lists. With a catalog,
            // CropZoneIds takes the reference id of every crop zone already in the catalog, and
            // FieldIds comes from MapField, which can return null. TimeScopes always holds exactly
            // one entry built from the last-modified time.
            var session = new ShapeReferenceLayer
            {
                ShapeLookups = _shapeLookupMapper.Map(flagInstance.GeometryCollection),
                BoundingPolygon = _boundingPolygonMapper.Map(flagInstance.Mbr),
                Description = flagInstance.Name,
                FieldIds = catalog == null ? new List<int>() : MapField(flagInstance.TaggedEntity, catalog, setupModel),
                TimeScopes = new List<TimeScope>
                {
                    _timeScopeMapper.Map(flagInstance.LastModified, catalog, DateContextEnum.TimeLog)
                },
                ContextItems = MapContextItems(flagInstance),
                CropZoneIds = catalog == null ? new List<int>() : catalog.CropZones.Select(s => s.Id.ReferenceId).ToList()
            };

            // The flag's Guid is recorded as the layer's unique id through the unique id mapper.
            session.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(flagInstance.Id));
            return session;
        }

        /// <summary>
        /// The flag type item is always added first; width and category items follow only when
        /// their data is present.
        /// </summary>
        private List<ContextItem> MapContextItems(FlagInstance flagInstance)
        {
            var contextItems = new List<ContextItem>();
            contextItems.Add(new ContextItem { Code = ContextItemCodes.FlagType, Value = ConvertFlagType(flagInstance.FlagType) });
            if (flagInstance.Width != null)
            {
                // Width is written with the invariant culture and metres as the unit, so a target
                // value of 12.5 becomes "12.5" regardless of the machine's locale.
                contextItems.Add(new ContextItem { Code = ContextItemCodes.Width, Value = flagInstance.Width.TargetValue.ToString(CultureInfo.InvariantCulture), ValueUOM = "m" });
            }

            // Category items are added as a pair and need a category with a non-empty Guid and a
            // non-null name; if either is missing, both are left out.
            if (flagInstance.FlagCategory != null && flagInstance.FlagCategory.Id != Guid.Empty && flagInstance.FlagCategory.Name != null)
            {
                contextItems.Add(new ContextItem { Code = ContextItemCodes.NamedFlagId, Value = flagInstance.FlagCategory.Id.ToString() });
                contextItems.Add(new ContextItem { Code = ContextItemCodes.NamedFlagName, Value = flagInstance.FlagCategory.Name });
            }

            return contextItems;
        }

        /// <summary>
        /// Maps each flag type to a fixed string; any value not listed also yields the point
        /// string.
        /// </summary>
        private string ConvertFlagType(FlagType flagType)
        {
            switch (flagType)
            {
                case FlagType.Area:
                    return "FlagType.Area";
                case FlagType.Line:
                    return "FlagType.Line";
                case FlagType.Point:
                    return "FlagType.Point";
                default:
                    return "FlagType.Point";
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when the tagged entity is not a Field or the
        /// field mapper yields nothing. Otherwise it returns a one-element list holding the mapped
        /// field's reference id, mapped with an undefined context.
        /// </summary>
        private List<int> MapField(UniqueEntity taggedEntity, ADM.Catalog catalog, ISetupModel setupModel)
        {
            var field = taggedEntity as Field;
            if (field == null)
            {
                return null;
            }

            var mappedField = _fieldMapper.Map(field, catalog, Context.Undefined, setupModel);
            if (mappedField == null)
            {
                return null;
            }

            return new List<int> { mappedField.Id.ReferenceId };
        }
    }
}
