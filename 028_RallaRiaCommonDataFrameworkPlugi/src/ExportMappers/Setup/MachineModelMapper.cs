/*
 * Turns RCD machine models into setup machine models, using the same find-by-Id, otherwise
 * build-and-register pattern against setup.MachineModels. Each model's machine type comes from the
 * type mapper, which registers new types in the setup. When no type results, an out-of-box Tractor
 * type is used instead and added to setup.MachineTypes unless that list already holds its ID.
 * Names are sanitised, shared entity data is copied, and the function type choices are copied into
 * a list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class MachineModelMapper : IMachineModelMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly IEntityMapper _entityMapper;

        public MachineModelMapper(IRcdModelFactory factory) : this(factory, new MachineTypeMapper(factory),new EntityMapper())
        {
        }

        public MachineModelMapper(IRcdModelFactory factory, IMachineTypeMapper machineTypeMapper,IEntityMapper entityMapper)
        {
            _factory = factory;
            _machineTypeMapper = machineTypeMapper;
            _entityMapper = entityMapper;
        }

        /// <summary>
        /// A null list gives null. Entries with the same Id resolve to one shared instance, because
        /// each new model is registered before the next lookup.
        /// </summary>
        public IList<IMachineModel> Map(IList<MachineModel> machineModels, ISetup setup)
        {
            if (machineModels == null) return null;
            return machineModels.Select(x => Map(x, setup)).ToList();
        }

        public IMachineModel Map(MachineModel machineModel, ISetup setup)
        {
            if (machineModel == null) return null;

            // setup must be non-null. A model already held under this Id is returned as is.
            return setup.FindMachineModel(machineModel.Id) ?? CreateAndAddMachineModel(machineModel, setup);
        }

        private IMachineModel CreateAndAddMachineModel(MachineModel machineModel, ISetup setup)
        {
            if (setup.MachineModels == null) setup.MachineModels = new List<IMachineModel>();

            // The model is built before it is added, so a failing build registers nothing.
            var newMachineModel = CreateMachineModel(machineModel, setup);
            setup.MachineModels.Add(newMachineModel);
            return newMachineModel;
        }

        private IMachineModel CreateMachineModel(MachineModel machineModel, ISetup setup)
        {

            // A null MachineType on the record gives null here and leads to the fallback below.
            var matchingType = _machineTypeMapper.Map(machineModel.MachineType, setup);

            if (matchingType == null)
            {
                matchingType = _factory.CreateOutOfBoxMachineType(RCD.Models.RCD.Enums.MachineType.Tractor);

                if (setup.MachineTypes == null) setup.MachineTypes = new List<IMachineType>();
                // The check compares IDs rather than references, so a fallback type whose ID is
                // already listed is not added again.
                if (setup.MachineTypes.All(x => x.ID != matchingType.ID))
                {
                    setup.MachineTypes.Add(matchingType);
                }
            }

            var newMachineModel = _factory.CreateMachineModel(
                machineModel.Id,
                NameSanitizer.Clean(machineModel.Name),
                machineModel.ModelId,
                matchingType);

            _entityMapper.Map(machineModel, newMachineModel);

            // When there are no choices, FunctionTypes keeps whatever the factory set. Otherwise
            // the choices are copied into a new list.
            if (machineModel.FunctionTypeChoices != null)
            {
                newMachineModel.FunctionTypes = machineModel.FunctionTypeChoices.ToList();
            }

            return newMachineModel;
        }

    }
}
