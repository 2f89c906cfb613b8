/*
 * Maps source machine types to object-model MachineType entries, registering each once in the
 * shared setup model. A lookup by ID in the setup model comes first. A miss builds a new entry,
 * maps its compatible implement types through the injected implement type mapper and appends it to
 * the setup model's MachineTypes list. MachineModelMapper reaches this class for each machine
 * model it creates.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class MachineTypeMapper : IMachineTypeMapper
    {
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly EntityMapper _entityMapper;

        public MachineTypeMapper() : this(new ImplementTypeMapper())
        {
        }

        public MachineTypeMapper(IImplementTypeMapper implementTypeMapper)
        {
            _implementTypeMapper = implementTypeMapper;
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// A null list gives null, and null elements give null entries.
        /// </summary>
        public List<MachineType> Map(IList<IMachineType> machineTypes, ISetupModel setupModel)
        {
            if (machineTypes == null)
            {
                return null;
            }

            return machineTypes.Select(m => Map(m, setupModel)).ToList();
        }

        public MachineType Map(IMachineType machineType, ISetupModel setupModel)
        {
            if (machineType == null)
            {
                return null;
            }

            // An entry the setup model already resolves for this ID is reused instead of a
            // duplicate being added.
            return setupModel.FindMachineType(machineType.ID) ?? CreateAndAddMachineType(machineType, setupModel);
        }

        private MachineType CreateAndAddMachineType(IMachineType machineType, ISetupModel setupModel)
        {
            MachineType h = CreateMachineType(machineType, setupModel);

            if (setupModel.MachineTypes == null)
            {
                setupModel.MachineTypes = new List<MachineType>();
            }

            setupModel.MachineTypes.Add(h);
            return h;
        }

        private MachineType CreateMachineType(IMachineType machineType, ISetupModel setupModel)
        {
            var eicMachineType = _entityMapper.Map<MachineType>(machineType);
            eicMachineType.ReferenceId = machineType.RefID;
            // The specified flag is set on every created type, whatever RefID holds.
            eicMachineType.ReferenceIdSpecified = true;
            // Implement types are mapped before this machine type is added to the setup model.
            eicMachineType.ImplementTypes = _implementTypeMapper.Map(machineType.CompatibleImplementTypes, setupModel);

            return eicMachineType;
        }
    }
}
