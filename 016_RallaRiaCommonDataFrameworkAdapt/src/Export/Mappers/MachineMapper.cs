/*
 * Finds or creates the ADAPT DeviceElement of type Machine for a setup Machine or a log Frame,
 * then fills its model link, description, serial number and classification. Device elements are
 * matched in the catalog by their RallaRia id together with an IsSetupOrDoc context item, so one
 * source id can own separate elements per context. For a setup Machine, the element's ReferenceId
 * is then handed to the machine configuration mapper, and the resulting configuration goes to the
 * connector mapper along with the hitch type. The Frame overload stops after the element and its
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IMachineConfigurationMapper _machineConfigurationMapper;
        private readonly IOutOfBoxConverter _outOfBoxConverter;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IConnectorMapper _connectorMapper;
        private readonly IValueMerger _valueMerger;
        private readonly IEquipmentTypeConverter _equipmentTypeConverter;

        public MachineMapper()
            : this(new UniqueIdMapper(),
                  new MachineConfigurationMapper(),
                  new OutOfBoxConverter(),
                  new MachineModelMapper(),
                  new ConnectorMapper(),
                  new ValueMerger(),
                  new EquipmentTypeConverter())
        {
        }

        public MachineMapper(IUniqueIdMapper uniqueIdMapper,
            IMachineConfigurationMapper machineConfigurationMapper,
            IOutOfBoxConverter outOfBoxConverter,
            IMachineModelMapper machineModelMapper,
            IConnectorMapper connectorMapper,
            IValueMerger valueMerger,
            IEquipmentTypeConverter equipmentTypeConverter)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _machineConfigurationMapper = machineConfigurationMapper;
            _outOfBoxConverter = outOfBoxConverter;
            _machineModelMapper = machineModelMapper;
            _connectorMapper = connectorMapper;
            _valueMerger = valueMerger;
            _equipmentTypeConverter = equipmentTypeConverter;
        }

        /// <summary>
        /// Every machine is mapped in the Setup context. A null list returns null, and a null entry
        /// yields a null element in the returned list.
        /// </summary>
        public List<DeviceElement> Map(List<Machine> cdfMachines, Catalog catalog)
        {
            if (cdfMachines == null)
            {
                return null;
            }

            return cdfMachines.Select(x => Map(x, catalog, Context.Setup)).ToList();
        }

        /// <summary>
        /// Returns null for a null machine. The lookup needs both the matching RallaRia id and a
        /// context item equal to isSetupOrDoc, so a Setup element is not reused for Documentation.
        /// </summary>
        public DeviceElement Map(Machine cdfMachine, Catalog catalog, Context isSetupOrDoc)
        {
            if (cdfMachine == null)
            {
                return null;
            }

            var deviceElement = catalog.FindBy<DeviceElement>(elements =>
                elements.FirstOrDefault(x => x.Id.FindRallaRiaId() == cdfMachine.Id
                    && x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == isSetupOrDoc.ToString())));

            if (deviceElement == null)
            {
                deviceElement = new DeviceElement();
                deviceElement.Id.UniqueIds.Add(_uniqueIdMapper.Map(cdfMachine.Id));
                // The lookup above matches on the context item written here; without it the
                // element would not be found again in this context.
                deviceElement.ContextItems = new List<ContextItem>() { new ContextItem() { Code = ContextItemCodes.IsSetupOrDoc, Value = isSetupOrDoc.ToString() } };
                deviceElement.DeviceElementType = DeviceElementTypeEnum.Machine;
                catalog.AddToCollection(deviceElement);
            }

            var deviceModel = _machineModelMapper.Map(cdfMachine.MachineModel, catalog);
            // DeviceModelId is set only when a model exists, so an earlier link survives a machine
            // without a MachineModel.
            if (deviceModel != null)
            {
                deviceElement.DeviceModelId = deviceModel.Id.ReferenceId;
            }

            deviceElement.Description = _valueMerger.Merge(deviceElement.Description, cdfMachine.Name);
            deviceElement.SerialNumber = _valueMerger.Merge(deviceElement.SerialNumber, cdfMachine.SerialNumber);
            // Classification is replaced only when MachineType is set.
            if (cdfMachine.MachineType != null) deviceElement.DeviceClassification = _outOfBoxConverter.ConvertMachineType(cdfMachine.MachineType);

            // Runs after the element exists because the element's ReferenceId becomes the
            // configuration's DeviceElementId.
            var machineConfig = _machineConfigurationMapper.Map(catalog, cdfMachine, deviceElement.Id.ReferenceId, isSetupOrDoc);
            var value = cdfMachine.MachineDefinition?.MachineSettings?.HitchType;
            // The hitch type is null when the definition or settings are missing; it is still
            // passed on together with the configuration.
            _connectorMapper.Map(catalog, value, machineConfig);

            return deviceElement;
        }

        /// <summary>
        /// Frame elements always use the Documentation context and are keyed by uniqueFrameId.
        /// </summary>
        public DeviceElement Map(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            if (frame == null)
            {
                return null;
            }

            var deviceElement = catalog.FindBy<DeviceElement>(elements =>
                elements.FirstOrDefault(de =>
                    de.Id.FindRallaRiaId() == uniqueFrameId && de.ContextItems.Any(i => i.Code == ContextItemCodes.IsSetupOrDoc && i.Value == Context.Documentation.ToString())));

            if (deviceElement == null)
            {
                deviceElement = new DeviceElement();
                deviceElement.Id.UniqueIds.Add(_uniqueIdMapper.Map(uniqueFrameId));
                deviceElement.DeviceElementType = DeviceElementTypeEnum.Machine;
                deviceElement.ContextItems = new List<ContextItem>() { new ContextItem() { Code = ContextItemCodes.IsSetupOrDoc, Value = Context.Documentation.ToString() } };
                catalog.AddToCollection(deviceElement);
            }

            // DeviceModelId is always overwritten here. When the model mapper returns null,
            // GetValueOrDefault stores 0.
            deviceElement.DeviceModelId = FindAndMapMachineModel(frame, uniqueFrameId, catalog).GetValueOrDefault();
            deviceElement.SerialNumber = _valueMerger.Merge(deviceElement.SerialNumber, frame.SerialNumber);
            deviceElement.Description = _valueMerger.Merge(deviceElement.Description, frame.Description);
            // EquipmentType is nullable; classification changes only when it holds a value.
            if (frame.EquipmentType.HasValue)
            {
                deviceElement.DeviceClassification = _equipmentTypeConverter.Map(frame.EquipmentType);
            }

            return deviceElement;
        }

        private int? FindAndMapMachineModel(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            return _machineModelMapper.Map(frame, uniqueFrameId, catalog)?.Id.ReferenceId;
        }
    }
}
