/*
 * Imports machine types from the gen4 setup model into the common setup model, returning the
 * existing type for a GUID or creating and registering a new one. A new type gets its base fields
 * from the unique-reference-entity mapper. Its ImplementTypes list is built from the GUID strings
 * it carries, each resolved against the gen4 setup model's ImplementType collection and passed to
 * the implement type mapper. The common setup model is mutated as types are created, so later
 * calls can find earlier results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class MachineTypeMapper : IMachineTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;
        private readonly IImplementTypeMapper _implementTypeMapper;

        public MachineTypeMapper()
            : this(new UniqueReferenceEntityMapper(), new ImplementTypeMapper())
        {
        }

        public MachineTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper, IImplementTypeMapper implementTypeMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
            _implementTypeMapper = implementTypeMapper;
        }

        public List<ObjectModel.Setup.MachineType> Map(SetupModel gen4SetupModel, ObjectModel.Setup.ISetupModel comSetupModel)
        {
            // A null MachineType collection gives an empty list; null entries are skipped, while
            // entries with an empty GUID map to null and stay in the list.
            return (gen4SetupModel.MachineType?.Where(x => x != null)
                .Select(gen4MachineType => Map(gen4MachineType, comSetupModel, gen4SetupModel)))?.ToList()
                ?? new List<ObjectModel.Setup.MachineType>();
        }

        public ObjectModel.Setup.MachineType Map(CardModel.SetupModel.MachineType gen4MachineType,
            ObjectModel.Setup.ISetupModel comSetupModel, SetupModel gen4SetupModel)
        {
            // Null input or an empty StringGuid returns null. A malformed GUID string makes
            // Guid.Parse throw.
            if (string.IsNullOrEmpty(gen4MachineType?.StringGuid)) return null;

            // A new type is created and registered only if FindMachineType returns null for this
            // GUID.
            return comSetupModel.FindMachineType(Guid.Parse(gen4MachineType.StringGuid))
                ?? CreateAndAddMachineType(gen4MachineType, comSetupModel, gen4SetupModel);
        }

        private ObjectModel.Setup.MachineType CreateAndAddMachineType(CardModel.SetupModel.MachineType gen4MachineType, ObjectModel.Setup.ISetupModel comSetupModel, SetupModel gen4SetupModel)
        {
            var comMachineType = _uniqueReferenceEntityMapper.Map<ObjectModel.Setup.MachineType>(gen4MachineType);

            // Implement types are mapped before this type is added, so comSetupModel.MachineTypes
            // does not yet contain it while they are mapped.
            comMachineType.ImplementTypes = MapImplementTypes(gen4MachineType.ImplementType, comSetupModel, gen4SetupModel);

            if (comSetupModel.MachineTypes == null) comSetupModel.MachineTypes = new List<ObjectModel.Setup.MachineType>();
            comSetupModel.MachineTypes.Add(comMachineType);

            return comMachineType;
        }

        private List<ObjectModel.Setup.ImplementType> MapImplementTypes(
            List<string> gen4ImplementTypes,
            ObjectModel.Setup.ISetupModel comSetupModel, SetupModel gen4SetupModel)
        {
            // Null or empty GUID strings are dropped before lookup, so a list such as one empty
            // string plus one GUID produces a single mapped implement type.
            return (gen4ImplementTypes?.Where(x => !string.IsNullOrEmpty(x))
                .Select(gen4ImplementTypeGuid => MapImplementType(gen4ImplementTypeGuid, comSetupModel, gen4SetupModel)))?.ToList()
                ?? new List<ObjectModel.Setup.ImplementType>();
        }

        private ObjectModel.Setup.ImplementType MapImplementType(string gen4ImplementTypeGuid, ObjectModel.Setup.ISetupModel comSetupModel, SetupModel gen4SetupModel)
        {
            // When no gen4 implement type matches, null is passed on, and what comes back depends
            // on the implement type mapper.
            return _implementTypeMapper.Map(FindGen4ImplementType(gen4ImplementTypeGuid, gen4SetupModel), comSetupModel);
        }

        private ImplementType FindGen4ImplementType(string gen4ImplementTypeGuid, SetupModel gen4SetupModel)
        {
            // A null ImplementType collection or no exact StringGuid match yields null; with
            // duplicates the first match wins.
            return gen4SetupModel.ImplementType?.FirstOrDefault(x => x.StringGuid == gen4ImplementTypeGuid);
        }
    }
}
