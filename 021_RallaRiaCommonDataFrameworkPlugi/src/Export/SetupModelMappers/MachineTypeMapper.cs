/*
 * Maps setup machine types to exported ones. It reuses a type already in the supplied setup model,
 * matched by Id, and otherwise builds a new type from the reference-entity mapping with its
 * implement types reduced to their StringGuid strings.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class MachineTypeMapper : IMachineTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public MachineTypeMapper() : this(new UniqueReferenceEntityMapper())
        {
        }

        public MachineTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public List<MachineType> Map(List<ObjectModel.Setup.MachineType> comMachineTypes, ISetupModel gen4SetupModel)
        {
            if (comMachineTypes == null)
            {
                // A null list yields an empty list rather than null.
                return new List<MachineType>();
            }
            // gen4SetupModel is dereferenced once per item, so it must be non-null whenever the
            // list has any non-null entries.
            return comMachineTypes.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList();
        }
        private MachineType Map(ObjectModel.Setup.MachineType comMachineType, ISetupModel gen4SetupModel)
        {

            // An existing type found by Id is returned unchanged; implement types are only mapped
            // for newly built types.
            return gen4SetupModel.FindMachineType(comMachineType.Id) ?? GetGen4MachineType(comMachineType);
        }

        private MachineType GetGen4MachineType(ObjectModel.Setup.MachineType comMachineType)
        {
            var machineType = _uniqueReferenceEntityMapper.Map<MachineType>(comMachineType);
            if (machineType == null)
            {
                // When the base mapping yields null, the list entry stays null, and implement
                // types are not mapped.
                return null;
            }
            machineType.ImplementType = GetImplementTypes(comMachineType.ImplementTypes);
            return machineType;
        }

        /// <summary>
        /// Implement types become a flat list of their StringGuid values, in their original order.
        /// </summary>
        private List<string> GetImplementTypes(List<ObjectModel.Setup.ImplementType> implementTypes)
        {
            if (implementTypes != null)
            {
                return implementTypes.Select(x => x.StringGuid).ToList();
            }
            // A null list becomes an empty list, so a newly built type never has a null
            // ImplementType.
            return new List<string>();
        }
    }
}
