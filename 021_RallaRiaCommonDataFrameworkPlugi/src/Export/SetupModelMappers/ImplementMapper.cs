/*
 * Maps a list of setup-model implements to card-model implements. For each one it prefers an
 * implement with the same Id that the given card-model setup model already holds, and otherwise
 * builds a new one. A new implement starts from the equipment mapper's output and then gets a
 * mapped implement definition plus the string GUIDs of its model and type.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ImplementMapper : IImplementMapper
    {
        private readonly IEquipmentMapper _equipmentMapper;
        private readonly IImplementDefinitionMapper _implementDefinitionMapper;

        public ImplementMapper() : this(new EquipmentMapper(), new ImplementDefinitionMapper()) { }

        public ImplementMapper(IEquipmentMapper equipmentMapper, IImplementDefinitionMapper implementDefinitionMapper)
        {
            _equipmentMapper = equipmentMapper;
            _implementDefinitionMapper = implementDefinitionMapper;
        }

        public List<Implement> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Implement> comImplements, ISetupModel gen4SetupModel)
        {
            if (comImplements == null)
            {
                // Null input yields an empty list, not null, so callers can iterate the result
                // without a check.
                return new List<Implement>();
            }
            // Null entries are skipped before mapping, but an entry whose mapping returns null
            // from GetGen4Implement still stays in the list as null.
            return comImplements.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList();
        }

        private Implement Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Implement comImplement, ISetupModel gen4SetupModel)
        {
            // An implement found by Id wins, so its stored fields are reused as they are instead
            // of being rebuilt from comImplement.
            return gen4SetupModel.FindImplement(comImplement.Id) ?? GetGen4Implement(comImplement);
        }

        private Implement GetGen4Implement(RallaRia.CommonDataFramework.ObjectModel.Setup.Implement comImplement)
        {
            var implement = _equipmentMapper.Map<Implement>(comImplement);
            if (implement == null)
            {
                return null;
            }
            implement.ImplementDefinition = _implementDefinitionMapper.Map(comImplement.ImplementDefinition);
            // A missing model or type reference leaves the matching property null instead of
            // failing.
            implement.ImplementModel = comImplement.ImplementModel?.StringGuid;
            implement.ImplementType = comImplement.ImplementType?.StringGuid;
            return implement;
        }
    }
}
