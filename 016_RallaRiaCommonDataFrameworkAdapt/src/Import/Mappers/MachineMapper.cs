/*
 * Maps ADAPT device elements to Machine objects, resolving each element's configuration and device
 * model from the catalog. The out-of-box converter supplies the machine type, the model mapper
 * builds the model, and the settings and automation settings mappers fill the machine definition.
 * When a model exists, it is given the same machine type and its own definition.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IMachineSettingsMapper _machineSettingsMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;
        private readonly IMachineModelMapper _machineModelMapper;
	    readonly IMachineAutomationSettingsMapper _machineAutomationSettingsMapper;

        public MachineMapper() : this(new MachineSettingsMapper(), new OutOfBoxDataConverter(), new MachineModelMapper(), new MachineAutomationSettingsMapper())
        {

        }

        public MachineMapper(IMachineSettingsMapper machineSettingsMapper, IOutOfBoxDataConverter outOfBoxDataConverter,
                            IMachineModelMapper machineModelMapper, IMachineAutomationSettingsMapper machineAutomationSettingsMapper)
        {
            _machineSettingsMapper = machineSettingsMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
            _machineModelMapper = machineModelMapper;
	        _machineAutomationSettingsMapper = machineAutomationSettingsMapper;
        }

        /// <summary>
        /// A null list gives an empty list, and null entries come back as null entries because the
        /// single-element overload returns null for them.
        /// </summary>
        public List<Machine> Map(Catalog catalog, List<DeviceElement> machines)
        {
            if (machines == null)
            {
                return new List<Machine>();
            }

            return machines.Select(x => Map(catalog, x)).ToList();
        }

        public Machine Map(Catalog catalog, DeviceElement machine)
        {
            if (machine == null)
            {
                return null;
            }

            // Only the first configuration for this element is considered; if it is not a
            // MachineConfiguration, the cast gives null and MapMachineDefinition then returns null
            // as well.
            var relatedMachineConfig = catalog.DeviceElementConfigurations.FirstOrDefault(x => x.DeviceElementId == machine.Id.ReferenceId) as MachineConfiguration;
            var machineType = _outOfBoxDataConverter.ConvertMachineType(machine.DeviceClassification);
            var machineModel = FindAndMapMachineModel(catalog, machine);
            var machineDefinition = MapMachineDefinition(relatedMachineConfig, catalog);

            // The model gets the machine type here; the definition assigned to it here is replaced
            // further down.
            if (machineModel != null)
            {
                machineModel.MachineType = machineType;
                machineModel.MachineDefinition = machineDefinition;
            }
            // Every mapped machine is marked Active.
            var machineFromAdapt = new Machine
            {
                Id = machine.Id.FindRallaRiaId(),
                Active = true,
                MachineDefinition = machineDefinition,
                MachineModel = machineModel,
                MachineType = machineType,
                Name = machine.Description,
                SerialNumber = machine.SerialNumber
            };
            // This replaces the model's earlier definition with a new object built by calling both
            // settings mappers again, so the model's and the machine's definitions are distinct
            // instances. Unlike MapMachineDefinition, this path passes relatedMachineConfig on
            // even when it is null.
            if (machineFromAdapt.MachineModel != null)
            {
                machineFromAdapt.MachineModel.MachineDefinition = new MachineDefinition
                {
                    MachineSettings = _machineSettingsMapper.Map(relatedMachineConfig, catalog),
                    MachineAutomationSettings = _machineAutomationSettingsMapper.Map(relatedMachineConfig)
                };
            }

            return machineFromAdapt;
        }

        /// <summary>
        /// SingleOrDefault throws on duplicate model ids; when no model matches, null goes to the
        /// model mapper, and the default MachineModelMapper returns null for it.
        /// </summary>
        private MachineModel FindAndMapMachineModel(Catalog catalog, DeviceElement machine)
        {
            var relatedMachineModel = catalog.DeviceModels.SingleOrDefault(x => x.Id.ReferenceId == machine.DeviceModelId);
            return _machineModelMapper.Map(relatedMachineModel);
        }

        /// <summary>
        /// Returns null for a missing configuration, so the machine gets no definition.
        /// </summary>
        private MachineDefinition MapMachineDefinition(MachineConfiguration relatedMachineConfig, Catalog catalog)
        {
            if (relatedMachineConfig == null)
            {
                return null;
            }
            var machineDefinition = new MachineDefinition
            {
                MachineSettings = _machineSettingsMapper.Map(relatedMachineConfig, catalog),
                MachineAutomationSettings = _machineAutomationSettingsMapper.Map(relatedMachineConfig)
            };

            return machineDefinition;
        }

    }
}
