/*
 * Resolves imported machines to Machine objects in the setup model. If the model finds one by ID,
 * that one is returned; otherwise a new one is built and appended to the model's Machines list. A
 * new machine gets its entity fields, its serial number, and a type, model and definition from
 * three injected mappers. These default to MachineTypeMapper, MachineModelMapper and
 * MachineDefinitionMapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IMachineDefinitionMapper _machineDefinitionMapper;
        private readonly EntityMapper _entityMapper;

        public MachineMapper()
            : this(new MachineTypeMapper(), new MachineModelMapper(), new MachineDefinitionMapper())
        {
        }

        public MachineMapper(IMachineTypeMapper machineTypeMapper, IMachineModelMapper machineModelMapper,
            IMachineDefinitionMapper machineDefinitionMapper)
        {
            _machineTypeMapper = machineTypeMapper;
            _machineModelMapper = machineModelMapper;
            _machineDefinitionMapper = machineDefinitionMapper;
            _entityMapper = new EntityMapper();
        }

        public List<Machine> Map(IList<IMachine> machines, ISetupModel setupModel)
        {
            // A null list gives null, not an empty list. Otherwise each element maps in order, and
            // null entries stay null.
            return machines?.Select(m => Map(m, setupModel)).ToList();
        }

        public Machine Map(IMachine machine, ISetupModel setupModel)
        {
            if (machine == null)
            {
                return null;
            }
            // A machine that is found is returned as it is, without remapping its type, model or
            // definition.
            return setupModel.FindMachine(machine.ID) ?? CreateAndAddMachine(machine, setupModel);
        }

        private Machine CreateAndAddMachine(IMachine machine, ISetupModel setupModel)
        {
            // The machine is fully built, including its sub-mapper calls, before it is added.
            // Those calls therefore run while it is not yet in Machines.
            Machine jdMachine = CreateMachine(machine, setupModel);
            // Creates the list on first use so the Add below has a target.
            if (setupModel.Machines == null)
            {
                setupModel.Machines = new List<Machine>();
            }
            setupModel.Machines.Add(jdMachine);
            return jdMachine;
        }

        private Machine CreateMachine(IMachine machine, ISetupModel setupModel)
        {
            Machine jdMachine = _entityMapper.Map<Machine>(machine);
            jdMachine.SerialNumber = machine.SerialNumber;
            jdMachine.MachineType = _machineTypeMapper.Map(machine.EquipmentType, setupModel);
            jdMachine.MachineModel = _machineModelMapper.Map(machine.EquipmentModel, setupModel);
            jdMachine.MachineDefinition = _machineDefinitionMapper.Map(machine.EquipmentDefinition, setupModel);
            return jdMachine;
        }
    }
}
