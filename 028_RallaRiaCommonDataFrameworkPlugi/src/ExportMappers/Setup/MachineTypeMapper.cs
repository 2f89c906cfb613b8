/*
 * Turns RCD machine types into setup machine types. A type the setup already holds under the same
 * Id is reused; otherwise a new one is built and appended to setup.MachineTypes. While building,
 * the names of the types already in the setup are handed to the entity mapper. The type's
 * implement types are mapped through the implement type mapper against the same setup.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class MachineTypeMapper : IMachineTypeMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IEntityMapper _entityMapper;

        public MachineTypeMapper(IRcdModelFactory factory) : this(factory, new ImplementTypeMapper(factory),new EntityMapper())
        {
        }

        public MachineTypeMapper(IRcdModelFactory factory, IImplementTypeMapper implementTypeMapper,IEntityMapper entityMapper)
        {
            _factory = factory;
            _implementTypeMapper = implementTypeMapper;
            _entityMapper = entityMapper;
        }

        public IList<IMachineType> Map(IList<MachineType> machineTypes, ISetup setup)
        {
            // A null list gives null, and a null element gives a null entry.
            if (machineTypes == null) return null;
            return machineTypes.Select(m => Map(m, setup)).ToList();
        }

        public IMachineType Map(MachineType machineType, ISetup setup)
        {
            if (machineType == null) return null;
            // setup must be non-null. A type already held under this Id is returned without being
            // rebuilt.
            return setup.FindMachineType(machineType.Id) ?? CreateAndAddMachineType(machineType, setup);
        }

        private IMachineType CreateAndAddMachineType(MachineType machineType, ISetup setup)
        {
            // The list must exist before CreateMachineType runs, because it reads
            // setup.MachineTypes to collect names.
            if(setup.MachineTypes == null) setup.MachineTypes = new List<IMachineType>();

            var newMachineType = CreateMachineType(machineType, setup);
            setup.MachineTypes.Add(newMachineType);
            return newMachineType;
        }

        private IMachineType CreateMachineType(MachineType machineType, ISetup setup)
        {
            var newMachineType = _factory.CreateMachineType(
                machineType.Id,
                NameSanitizer.Clean(machineType.Name));

            // The names are taken before the new type is added, so they cover only the other
            // types.
            var existingMachineTypeNames = setup.MachineTypes.Select(m => m.Name).ToList();

            _entityMapper.Map(machineType, newMachineType, existingMachineTypeNames);

            // A missing ReferenceId becomes the default value of its type.
            newMachineType.RefID = machineType.ReferenceId.GetValueOrDefault();

            // With no implement types, CompatibleImplementTypes is left as the factory set it.
            if (machineType.ImplementTypes != null)
            {
                newMachineType.CompatibleImplementTypes = _implementTypeMapper.Map(machineType.ImplementTypes, setup);
            }

            return newMachineType;
        }
    }
}
