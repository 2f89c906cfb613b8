/*
 * Turns source machine models into object-model MachineModel entries that are registered once in
 * the shared setup model. Each input is first looked up in the setup model by its ID. Only on a
 * miss is a new entry built: its machine type is mapped through the injected machine type mapper,
 * and the result is appended to the setup model's MachineModels list. The setup model therefore
 * acts as a registry across calls, so an ID it already resolves returns the stored entry instead
 * of a new one.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class MachineModelMapper : IMachineModelMapper
    {
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// The parameterless constructor wires in a default MachineTypeMapper, while the other
        /// constructor lets a different machine type mapper be supplied.
        /// </summary>
        public MachineModelMapper() : this(new MachineTypeMapper())
        {
        }

        public MachineModelMapper(IMachineTypeMapper machineTypeMapper)
        {
            _machineTypeMapper = machineTypeMapper;
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// A null list yields null rather than an empty list, and a null element yields a null
        /// entry in the same position because the single-item overload returns null for it.
        /// </summary>
        public List<MachineModel> Map(IList<IMachineModel> machineModels, ISetupModel setupModel)
        {
            if (machineModels == null)
            {
                return null;
            }

            return machineModels.Select(m => Map(m, setupModel)).ToList();
        }

        public MachineModel Map(IMachineModel machineModel, ISetupModel setupModel)
        {
            if (machineModel == null)
            {
                return null;
            }

            // The lookup comes before creation, so an ID the setup model already resolves is
            // reused and not added a second time.
            return setupModel.FindMachineModel(machineModel.ID) ?? CreateAndAddMachineModel(machineModel, setupModel);
        }

        private MachineModel CreateAndAddMachineModel(IMachineModel machineModel, ISetupModel setupModel)
        {
            var m = CreateMachineModel(machineModel, setupModel);

            // The list is created lazily, so a setup model whose MachineModels starts out null can
            // still receive entries.
            if (setupModel.MachineModels == null)
            {
                setupModel.MachineModels = new List<MachineModel>();
            }

            setupModel.MachineModels.Add(m);
            return m;
        }

        private MachineModel CreateMachineModel(IMachineModel machineModel, ISetupModel setupModel)
        {
            var eicMachineModel = _entityMapper.Map<MachineModel>(machineModel);
            eicMachineModel.ModelId = machineModel.ModelID;
            // Mapping the machine type may itself register a machine type in the setup model, and
            // this happens before this model is added.
            eicMachineModel.MachineType = _machineTypeMapper.Map(machineModel.MachineType, setupModel);
            eicMachineModel.FunctionTypeChoices = MapFunctionTypes(machineModel);

            return eicMachineModel;
        }

        private static List<DefinedTypeValue> MapFunctionTypes(IMachineModel machineModel)
        {
            // A null FunctionTypes stays null instead of becoming an empty list; otherwise the
            // values are copied into a new list.
            List<DefinedTypeValue> defTypeValue = null;
            if (machineModel.FunctionTypes != null)
            {
                defTypeValue = machineModel.FunctionTypes.ToList();
            }

            return defTypeValue;
        }
    }
}
