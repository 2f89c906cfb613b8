/*
 * Converts ADAPT reference layers into flag instances for the common data framework. The public
 * Map goes through each layer and builds a FlagInstance from its shapes, first unique id, first
 * time scope, bounding polygon, description, first field id and context items. Geometry,
 * bounding-rectangle and field conversion are handed to injected mappers. Context items are found
 * by code: a width becomes an equipment width in metres, and a named-flag id and name pair becomes
 * a category. A flag type of line turns the mapped geometry into a line shape.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;
using ReferenceLayer = AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.ReferenceLayer;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FlagSessionMapper : IFlagSessionMapper
    {
        private readonly IGeometryMapper _geometryMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IGeometryUtil _geometryUtil;

        /// <summary>
        /// Uses the concrete geometry, bounding-rectangle, field and geometry-utility
        /// implementations; the other constructor lets callers pass in substitutes.
        /// </summary>
        public FlagSessionMapper() :
            this(new GeometryMapper(), new MbrMapper(), new FieldMapper(), new GeometryUtil())
        {
        }

        public FlagSessionMapper(IGeometryMapper geometryMapper, IMbrMapper mbrMapper, IFieldMapper fieldMapper, IGeometryUtil geometryUtil)
        {
            _geometryMapper = geometryMapper;
            _mbrMapper = mbrMapper;
            _fieldMapper = fieldMapper;
            _geometryUtil = geometryUtil;
        }

        /// <summary>
        /// Null or empty input gives an empty list rather than null; otherwise the output has one
        /// flag per layer, in input order.
        /// </summary>
        public List<FlagInstance> Map(List<ReferenceLayer> referenceLayers, Catalog catalog)
        {
            return (referenceLayers == null || !referenceLayers.Any())
                ? new List<FlagInstance>()
                : referenceLayers.Select(s => Map(s, catalog)).ToList();
        }

        private FlagInstance Map(ReferenceLayer referenceLayer, Catalog catalog)
        {
            // Each layer is cast to ShapeReferenceLayer, so any other reference-layer type throws
            // InvalidCastException. The Id is the first unique id parsed as a Guid; it is
            // Guid.Empty when there is none, and a non-Guid string throws FormatException.
            // LastModified is TimeStamp1 of the first time scope, falling back to
            // DateTime.MinValue when there are no scopes or the stamp is null.
            var flagInstance = new FlagInstance
                               {
                                   GeometryCollection = _geometryMapper.Map(((ShapeReferenceLayer) referenceLayer).ShapeLookups),
                                   Id = referenceLayer.Id == null || referenceLayer.Id.UniqueIds == null || !referenceLayer.Id.UniqueIds.Any()
                                            ? Guid.Empty
                                            : Guid.Parse(referenceLayer.Id.UniqueIds.FirstOrDefault()
                                                                       .Id),
                                   LastModified =
                                       referenceLayer.TimeScopes == null || !referenceLayer.TimeScopes.Any()
                                           ? DateTime.MinValue
                                           : referenceLayer.TimeScopes.FirstOrDefault()
                                                           .TimeStamp1 == null
                                                 ? DateTime.MinValue
                                                 : (DateTime)referenceLayer.TimeScopes.FirstOrDefault()
                                                                                                .TimeStamp1,
                                   Mbr = _mbrMapper.Map(referenceLayer.BoundingPolygon),
                                   Name = referenceLayer.Description,
                                   TaggedEntity = MapTaggedEntityField(referenceLayer, catalog),
                                   Width = MapWidth(referenceLayer.ContextItems),
                                   FlagCategory = MapNamedFlag(referenceLayer.ContextItems)
                               };

            // The flag type is applied after construction because it rewrites the geometry already
            // mapped above; area and point types keep that geometry unchanged.
            var flagType = MapFlagType(referenceLayer.ContextItems);
            if (flagType == FlagType.Line)
            {
                flagInstance.GeometryCollection = _geometryUtil.ConvertMultiPointToMultiPointLineShape(flagInstance.GeometryCollection);
            }

            return flagInstance;
        }

        /// <summary>
        /// Needs a non-null list, and both the id item and the name item must be present, or no
        /// category is produced. When several items share a code, the first one is used. Guid.Parse
        /// throws on a malformed id value.
        /// </summary>
        private FlagCategory MapNamedFlag(List<ContextItem> contextItems)
        {
            var namedFlagIdContextItem = contextItems.FirstOrDefault(a => a.Code == ContextItemCodes.NamedFlagId);
            var namedFlagNameContextItem = contextItems.FirstOrDefault(a => a.Code == ContextItemCodes.NamedFlagName);
            if (namedFlagIdContextItem == null || namedFlagNameContextItem == null)
            {
                return null;
            }

            var flagCategory = new FlagCategory
                               {
                                   Id = Guid.Parse(namedFlagIdContextItem.Value),
                                   Name = namedFlagNameContextItem.Value
                               };

            return flagCategory;
        }

        /// <summary>
        /// Returns null unless the catalog has fields and the layer has field ids. Only the first
        /// field id is matched against each catalog field's ReferenceId. If nothing matches, Find
        /// returns null and that null is passed on to the field mapper.
        /// </summary>
        private Field MapTaggedEntityField(ReferenceLayer referenceLayer, Catalog catalog)
        {
            if (catalog == null || catalog.Fields == null || !catalog.Fields.Any() || referenceLayer.FieldIds == null || !referenceLayer.FieldIds.Any())
            {
                return null;
            }

            return _fieldMapper.Map(catalog, catalog.Fields.Find(a => a.Id.ReferenceId == referenceLayer.FieldIds.FirstOrDefault()));
        }

        /// <summary>
        /// The value goes through double.Parse, so it depends on the current culture and throws on
        /// non-numeric text. For example, "12.5" gives an equipment width of 12.5 metres.
        /// </summary>
        private VariableNumber MapWidth(List<ContextItem> contextItems)
        {
            var widthContextItem = contextItems.FirstOrDefault(a => a.Code == ContextItemCodes.Width);
            if (widthContextItem == null)
            {
                return null;
            }

            return new VariableNumber(RepresentationInstanceList.vrEquipmentWidth,
                                      UnitSystemManager.Instance.UnitOfMeasures["m"],
                                      double.Parse(widthContextItem.Value));
        }

        /// <summary>
        /// Returns the raw value of the first width data-plane item, or null when there is none.
        /// </summary>
        private string MapWidthDataPlaneID(List<ContextItem> contextItems)
        {
            var widthDataPlaneIDContextItem = contextItems.FirstOrDefault(a => a.Code == ContextItemCodes.WidthDataPlaneID);
            if (widthDataPlaneIDContextItem == null)
            {
                return null;
            }

            return widthDataPlaneIDContextItem.Value;
        }

        private string MapSession(List<ContextItem> contextItems)
        {
            var sessionContextItem = contextItems.FirstOrDefault(a => a.Code == ContextItemCodes.Session);
            if (sessionContextItem == null)
            {
                return null;
            }

            return sessionContextItem.Value;
        }

        /// <summary>
        /// A missing flag-type item defaults to Point.
        /// </summary>
        private FlagType MapFlagType(List<ContextItem> contextItems)
        {
            var flagTypeContextItem = contextItems.FirstOrDefault(a => a.Code == ContextItemCodes.FlagType);
            if (flagTypeContextItem == null)
            {
                return FlagType.Point;
            }

            return ConvertFlagType(flagTypeContextItem.Value);
        }

        /// <summary>
        /// Matching is exact and case-sensitive on the "FlagType."-prefixed names, so any other
        /// string, including null, maps to Point.
        /// </summary>
        private FlagType ConvertFlagType(string flagType)
        {
            switch (flagType)
            {
                case "FlagType.Area":
                    return FlagType.Area;
                case "FlagType.Line":
                    return FlagType.Line;
                case "FlagType.Point":
                    return FlagType.Point;
                default:
                    return FlagType.Point;
            }
        }
    }
}
