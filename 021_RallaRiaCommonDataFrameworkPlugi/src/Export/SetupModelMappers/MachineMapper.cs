/*
 * Builds the card-model machine list for export from setup-model machines. The public Map drops
 * null entries and maps each remaining machine one by one. A machine the target setup model
 * already holds under the same Id is reused. Otherwise GetGen4Machine creates one through the
 * equipment mapper and fills in its type, definition and model.
 */
using System.Linq;
using Machine = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Machine;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IMachineDefinitionMapper _machineDefinitionMapper;
        private readonly IEquipmentMapper _equipmentMapper;

		public MachineMapper() : this(new MachineDefinitionMapper(), new EquipmentMapper()) { }

        public MachineMapper(IMachineDefinitionMapper machineDefinitionMapper, IEquipmentMapper equipmentMapper)
        {
            _machineDefinitionMapper = machineDefinitionMapper;
            _equipmentMapper = equipmentMapper;
        }

        public System.Collections.Generic.List<Machine> Map(System.Collections.Generic.List<Setup.Machine> comMachines, ISetupModel gen4SetupModel)
        {
            // A null source list gives an empty list rather than null.
            if (comMachines == null)
                return new System.Collections.Generic.List<Machine>();

            // Null source entries are skipped, so [A, null, B] yields two results. A null from
            // GetGen4Machine is still added to the list.
            return comMachines.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList();
        }

        Machine Map(Setup.Machine comMachine, ISetupModel gen4SetupModel)
        {
            // A found machine is returned unchanged, without refreshing its type, definition or
            // model. gen4SetupModel is dereferenced for every entry, so it must be non-null
            // whenever the list has entries.
            return gen4SetupModel.FindMachine(comMachine.Id) ?? GetGen4Machine(comMachine);
        }

        Machine GetGen4Machine(Setup.Machine comMachine)
        {
            // The equipment mapper creates the machine and fills its shared equipment fields. A
            // null result stops the remaining steps.
            var gen4Machine = _equipmentMapper.Map<Machine>(comMachine);
            if (gen4Machine == null)
                return null;

            // Type and model references are stored as their StringGuid, and a missing reference
            // leaves the property null.
            gen4Machine.MachineType = comMachine.MachineType?.StringGuid;
            gen4Machine.MachineDefinition = _machineDefinitionMapper.Map(comMachine.MachineDefinition);
            gen4Machine.MachineModel = comMachine.MachineModel?.StringGuid;

            return gen4Machine;
        }
    }
}
