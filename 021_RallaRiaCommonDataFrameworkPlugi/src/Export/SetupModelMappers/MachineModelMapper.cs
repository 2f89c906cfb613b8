/*
 * Maps setup machine models to exported ones. It reuses a model already present in the supplied
 * setup model, matched by Id, and only otherwise builds a new one from the base named-entity
 * fields plus the machine type and model id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class MachineModelMapper : IMachineModelMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public MachineModelMapper() : this(new UniqueNamedEntityMapper())
        {
        }

        public MachineModelMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<MachineModel> Map(List<ObjectModel.Setup.MachineModel> comMachineModels, ISetupModel gen4SetupModel)
        {
            if (comMachineModels == null)
            {
                // A null list yields an empty list rather than null.
                return new List<MachineModel>();
            }
            // gen4SetupModel is dereferenced once per item, so it must be non-null whenever the
            // list has any non-null entries.
            return comMachineModels.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList();
        }
        private MachineModel Map(ObjectModel.Setup.MachineModel comMachineModel, ISetupModel gen4SetupModel)
        {

            // An existing model found by Id is returned as is, and none of the fields from
            // comMachineModel are applied to it.
            return gen4SetupModel.FindMachineModel(comMachineModel.Id) ?? GetGen4MachineModel(comMachineModel);
        }


        private MachineModel GetGen4MachineModel(ObjectModel.Setup.MachineModel comMachineModel)
        {
            var machineModel = _uniqueNamedEntityMapper.Map<MachineModel>(comMachineModel);
            if (machineModel == null)
            {
                // When the base mapping yields null, the list entry stays null.
                return null;
            }
            // A missing machine type becomes an empty string, not null, so consumers can compare
            // it without a null check.
            machineModel.MachineType = comMachineModel.MachineType != null ? comMachineModel.MachineType.StringGuid : String.Empty;
            machineModel.ModelId = comMachineModel.ModelId;
            return machineModel;
        }
    }
}
