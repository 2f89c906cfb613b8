/*
 * Maps card-model machines into object-model Machine entries in the target setup model, reusing
 * any machine already found there by GUID. A new machine is built by the equipment mapper and then
 * given its definition, model and type. The card machine stores its model and type as GUID
 * strings, which are resolved against the card setup model's MachineModel and MachineType
 * collections before their own mappers run. The finished machine is appended to Machines. The list
 * form skips items with a null or empty StringGuid and returns an empty list instead of null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Machine = RallaRia.CommonDataFramework.ObjectModel.Setup.Machine;
using MachineModel = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineModel;
using MachineType = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineType;
using SetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IEquipmentMapper _equipmentMapper;
        private readonly IMachineDefinitionMapper _machineDefinitionMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;

        public MachineMapper() : this(new EquipmentMapper(), new MachineDefinitionMapper(), new MachineModelMapper(), new MachineTypeMapper()) { }

        public MachineMapper(IEquipmentMapper equipmentMapper, IMachineDefinitionMapper machineDefinitionMapper, IMachineModelMapper machineModelMapper, IMachineTypeMapper machineTypeMapper)
        {
            _equipmentMapper = equipmentMapper;
            _machineDefinitionMapper = machineDefinitionMapper;
            _machineModelMapper = machineModelMapper;
            _machineTypeMapper = machineTypeMapper;
        }

        public List<Machine> Map(CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel)
        {
            var result = gen4SetupModel.Machine?.Where(x => !string.IsNullOrEmpty(x?.StringGuid)).Select(gen4Machine => Map(gen4Machine, gen4SetupModel, comSetupModel)).ToList();
            if (result == null)
            {
                result = new List<Machine>();
            }
            return result;
        }

        public Machine Map(CardModel.SetupModel.Machine gen4Machine, CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel)
        {
            if (string.IsNullOrEmpty(gen4Machine?.StringGuid))
            {
                return null;
            }

            // Guid.Parse throws FormatException when StringGuid is non-empty but not a valid GUID.
            return comSetupModel.FindMachine(Guid.Parse(gen4Machine.StringGuid)) ?? MapAndAddMachine(gen4Machine, gen4SetupModel, comSetupModel);
        }

        private Machine MapAndAddMachine(CardModel.SetupModel.Machine gen4Machine, CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel)
        {
            Machine comMachine = _equipmentMapper.Map<Machine>(gen4Machine);
            // The definition, model and type are all mapped before this machine is added to
            // Machines, so their mappers see the target model without it.
            comMachine.MachineDefinition = _machineDefinitionMapper.Map(gen4Machine.MachineDefinition, comSetupModel);
            comMachine.MachineModel = MapMachineModel(gen4Machine, comSetupModel, gen4SetupModel);
            comMachine.MachineType = MapMachineType(gen4Machine, comSetupModel, gen4SetupModel);

            // The collection is created on first use so the add cannot hit a null list.
            if (comSetupModel.Machines == null)
            {
                comSetupModel.Machines = new List<Machine>();
            }
            comSetupModel.Machines.Add(comMachine);
            return comMachine;
        }

        private MachineModel MapMachineModel(CardModel.SetupModel.Machine gen4Machine, ISetupModel comSetupModel, CardModel.SetupModel.SetupModel gen4SetupModel)
        {
            // The reference is matched with ordinal string equality, so "ABC" and "abc" do not
            // match. With no match the model mapper receives null, and with duplicates the first
            // match wins.
            var gen4MachineModel = gen4SetupModel.MachineModel.FirstOrDefault(x => x.StringGuid == gen4Machine.MachineModel);
            return _machineModelMapper.Map(gen4MachineModel, gen4SetupModel, comSetupModel);
        }

        private MachineType MapMachineType(CardModel.SetupModel.Machine gen4Machine, ISetupModel comSetupModel, CardModel.SetupModel.SetupModel gen4SetupModel)
        {
            var gen4MachineType = gen4SetupModel.MachineType.FirstOrDefault(x => x.StringGuid == gen4Machine.MachineType);
            // Unlike the model mapper call, this one passes the target setup model before the card
            // setup model.
            return _machineTypeMapper.Map(gen4MachineType, comSetupModel, gen4SetupModel);
        }
    }
}
