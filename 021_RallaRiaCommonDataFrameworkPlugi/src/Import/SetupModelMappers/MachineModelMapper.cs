/*
 * Imports machine models from the gen4 setup model into the common setup model, reusing an
 * existing entry with the same GUID or creating and registering a new one. A new model takes its
 * base fields from the unique-named-entity mapper, its ModelId directly, and its MachineType from
 * the gen4 machine type whose StringGuid matches the model's MachineType reference. That type goes
 * through the machine type mapper, which can itself register types in the same common setup model.
 * The common setup model is shared state that every call may add to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using SetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class MachineModelMapper : IMachineModelMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;

        public MachineModelMapper()
            : this(new UniqueNamedEntityMapper(), new MachineTypeMapper())
        {
        }

        public MachineModelMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper, IMachineTypeMapper machineTypeMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
            _machineTypeMapper = machineTypeMapper;
        }

        /// <summary>
        /// A null MachineModel collection gives an empty list and null entries are skipped, but an
        /// entry with an empty GUID still adds a null to the result.
        /// </summary>
        public List<ObjectModel.Setup.MachineModel> Map(SetupModel gen4SetupModel, ObjectModel.Setup.ISetupModel comSetupModel)
        {
            return (gen4SetupModel.MachineModel?.Where(x => x != null)
                .Select(machineModel => Map(machineModel, gen4SetupModel, comSetupModel)))?.ToList()
                ?? new List<ObjectModel.Setup.MachineModel>();
        }

        public ObjectModel.Setup.MachineModel Map(MachineModel gen4MachineModel, SetupModel gen4SetupModel,
            ObjectModel.Setup.ISetupModel comSetupModel)
        {
            // A null model or a null or empty StringGuid yields null; a non-empty string that is
            // not a valid GUID makes Guid.Parse throw a FormatException.
            if (string.IsNullOrEmpty(gen4MachineModel?.StringGuid)) return null;

            // Registration happens only when the lookup returns null, so mapping the same gen4
            // GUID again returns the instance created the first time, provided the lookup finds
            // it.
            return comSetupModel.FindMachineModel(Guid.Parse(gen4MachineModel.StringGuid))
                ?? CreateAndAddMachineModel(gen4MachineModel, comSetupModel, gen4SetupModel);
        }

        private ObjectModel.Setup.MachineModel CreateAndAddMachineModel(MachineModel gen4MachineModel, ObjectModel.Setup.ISetupModel comSetupModel, SetupModel gen4SetupModel)
        {
            var comMachineModel = _uniqueNamedEntityMapper.Map<ObjectModel.Setup.MachineModel>(gen4MachineModel);

            comMachineModel.ModelId = gen4MachineModel.ModelId;
            // The machine type is resolved before the model is added, so any type it creates is
            // registered in comSetupModel first.
            comMachineModel.MachineType = MapMachineType(gen4MachineModel, comSetupModel, gen4SetupModel);

            // The list is created lazily on the first addition.
            if (comSetupModel.MachineModels == null) comSetupModel.MachineModels = new List<ObjectModel.Setup.MachineModel>();
            comSetupModel.MachineModels.Add(comMachineModel);

            return comMachineModel;
        }

        private ObjectModel.Setup.MachineType MapMachineType(MachineModel gen4MachineModel, ObjectModel.Setup.ISetupModel comSetupModel, SetupModel gen4SetupModel)
        {
            // Matching is exact string equality on StringGuid and takes the first hit. With no
            // match the result is null, and the default MachineTypeMapper then returns null,
            // leaving the model without a type.
            var gen4MachineType = gen4SetupModel.MachineType.FirstOrDefault(x => x.StringGuid == gen4MachineModel.MachineType);
            return _machineTypeMapper.Map(gen4MachineType, comSetupModel, gen4SetupModel);
        }
    }
}
