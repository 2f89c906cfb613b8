/*
 * Converts source implements and logged frames into ADAPT DeviceElement entries in a shared
 * Catalog, reusing an element already in the catalog when its unique id and its
 * setup-or-documentation context item both match. A missing element is created, added to the
 * catalog at once and given its classification; the classification is set only then. On every call
 * the serial number and description are merged in through the value merger, and the model id is
 * resolved through the model mapper. The implement path also maps the implement configuration and
 * then hands it, with the hitch type, to the connector mapper; the frame path always works in the
 * Documentation context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using CdfImplement = RallaRia.CommonDataFramework.ObjectModel.Setup.Implement;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ImplementMapper : IImplementMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IImplementModelMapper _implementModelMapper;        
        private readonly IOutOfBoxConverter _implementTypeMapper;
        private readonly IImplementConfigurationMapper _implementConfigurationMapper;
        private readonly IConnectorMapper _connectorMapper;
        private readonly IValueMerger _valueMerger;
        private readonly IEquipmentTypeConverter _equipmentTypeConverter;

        public ImplementMapper()
            :this(new UniqueIdMapper(), new ImplementModelMapper(), new OutOfBoxConverter(), new ImplementConfigurationMapper(), new ConnectorMapper(), new ValueMerger(), new EquipmentTypeConverter())
        {
        }

        public ImplementMapper(IUniqueIdMapper uniqueIdMapper, IImplementModelMapper implementModelMapper,
            IOutOfBoxConverter implementTypeMapper, IImplementConfigurationMapper implementConfigurationMapper,
            IConnectorMapper connectorMapper, IValueMerger valueMerger, IEquipmentTypeConverter equipmentTypeConverter)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _implementModelMapper = implementModelMapper;
            _implementTypeMapper = implementTypeMapper;
            _implementConfigurationMapper = implementConfigurationMapper;
            _connectorMapper = connectorMapper;
            _valueMerger = valueMerger;
            _equipmentTypeConverter = equipmentTypeConverter;
        }

        /// <summary>
        /// A null sequence gives null rather than an empty list; each implement is mapped in order,
        /// so a null entry becomes a null element in the result.
        /// </summary>
        public List<DeviceElement> Map(IEnumerable<CdfImplement> cdfImplements, Catalog catalog, Context isSetupOrDoc)
        {
            if (cdfImplements == null) return null;
            return cdfImplements.Select(x => Map(x, catalog, isSetupOrDoc)).ToList();
        }

        public DeviceElement Map(CdfImplement cdfImplement, Catalog catalog, Context isSetupOrDoc)
        {
            if (cdfImplement == null) return null;
            // The lookup matches on both id and context, so one implement can have a separate
            // Setup element and Documentation element in the same catalog.
            var adaptImplement = FindDeviceElement(cdfImplement.Id, catalog, isSetupOrDoc);
            if (adaptImplement == null)
            {
                adaptImplement = CreateAdaptImplement(cdfImplement.Id, catalog, isSetupOrDoc);
                // An element that was found again keeps the classification it was created with;
                // only new elements get one here.
                adaptImplement.DeviceClassification = FindAndMapImplementType(cdfImplement.ImplementType);
            }
            adaptImplement.SerialNumber = _valueMerger.Merge(adaptImplement.SerialNumber, cdfImplement.SerialNumber);
            adaptImplement.Description = _valueMerger.Merge(adaptImplement.Description, cdfImplement.Name);
            // With no implement model, the model mapper returns null, the ReferenceId lookup gives
            // null, and GetValueOrDefault stores 0 as the model id.
            adaptImplement.DeviceModelId = FindAndMapImplementModel(catalog, cdfImplement.ImplementModel).GetValueOrDefault();
            // The configuration is linked to this element through its ReferenceId, so it has to
            // run after the element exists in the catalog.
            var adaptImplementConfiguration = _implementConfigurationMapper.Map(catalog, cdfImplement.ImplementDefinition, cdfImplement, adaptImplement.Id.ReferenceId, isSetupOrDoc);
            // The null-conditional chain gives a null hitch type when the definition or its
            // settings are missing; that null is still passed to the connector mapper.
            var hitchType = cdfImplement.ImplementDefinition?.ImplementSettings?.HitchType;
            _connectorMapper.Map(catalog, hitchType, adaptImplementConfiguration);
            return adaptImplement;
        }

        /// <summary>
        /// The element is keyed by the caller's uniqueFrameId rather than any id on the frame
        /// itself, always in the Documentation context.
        /// </summary>
        public DeviceElement Map(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            if (frame == null) return null;
            var adaptImplement = FindDeviceElement(uniqueFrameId, catalog, Context.Documentation);
            if (adaptImplement == null)
            {
                adaptImplement = CreateAdaptImplement(uniqueFrameId, catalog, Context.Documentation);
                adaptImplement.DeviceClassification = _equipmentTypeConverter.Map(frame.EquipmentType);
            }
            // Frame models are deduplicated per frame id, so repeated calls for one frame reuse
            // the same model id.
            adaptImplement.DeviceModelId = FindAndMapImplementModel(frame, uniqueFrameId, catalog).GetValueOrDefault();
            adaptImplement.SerialNumber = _valueMerger.Merge(adaptImplement.SerialNumber, frame.SerialNumber);
            adaptImplement.Description = _valueMerger.Merge(adaptImplement.Description, frame.Description);
            return adaptImplement;
        }

        /// <summary>
        /// The context is stored as its enum name text, for example "Documentation";
        /// FindDeviceElement compares against the same ToString text, so the two must stay in step.
        /// Adding to the catalog here lets later lookups in the same export find the element.
        /// </summary>
        private DeviceElement CreateAdaptImplement(Guid implementId, Catalog catalog, Context isSetupOrDoc)
        {
            var adaptImplement = new DeviceElement();
            adaptImplement.DeviceElementType = DeviceElementTypeEnum.PhysicalElement;
            adaptImplement.ContextItems = new List<ContextItem> { new ContextItem { Code = ContextItemCodes.IsSetupOrDoc, Value = isSetupOrDoc.ToString() } };
            adaptImplement.Id.UniqueIds.Add(_uniqueIdMapper.Map(implementId));
            catalog.AddToCollection(adaptImplement);
            return adaptImplement;
        }

        private static DeviceElement FindDeviceElement(Guid uniqueFrameId, Catalog catalog, Context isSetupOrDoc)
        {
            // FirstOrDefault returns the first match when several elements share the id and
            // context, or null when none match.
            return catalog.FindBy<DeviceElement>(elements => elements.FirstOrDefault(x => x.Id.FindRallaRiaId() == uniqueFrameId && x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == isSetupOrDoc.ToString())));
        }

        private int? FindAndMapImplementModel(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            return _implementModelMapper.Map(frame, uniqueFrameId, catalog)?.Id.ReferenceId;
        }

        private int? FindAndMapImplementModel(Catalog catalog, ImplementModel implementModel)
        {
            return _implementModelMapper.Map(implementModel, catalog)?.Id.ReferenceId;
        }

        private EnumeratedValue FindAndMapImplementType(ImplementType implementType)
        {
            return _implementTypeMapper.ConvertImplementType(implementType);
        }
    }
}
