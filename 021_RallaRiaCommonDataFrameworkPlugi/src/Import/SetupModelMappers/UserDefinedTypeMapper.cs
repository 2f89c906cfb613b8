/*
 * Converts a list of setup-model user-defined types into object-model ones. Each entry with a
 * non-empty id is mapped on its own, along with its instances. Its Parent is then resolved
 * recursively by finding the parent id in the same input list. Because of this, a parent chain is
 * mapped again for every entry that reaches it. A visited set that is new for each top-level entry
 * stops the recursion on cycles.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Collections.Generic;
using System.Linq;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class UserDefinedTypeMapper : IUserDefinedTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;

        public UserDefinedTypeMapper()
            : this(new UniqueReferenceEntityMapper(), new UserDefinedTypeInstanceMapper())
        {
        }

        public UserDefinedTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper, IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
        }
        public List<ObjectModel.Setup.UserDefinedType> Map(List<CardModel.SetupModel.UserDefinedType> userDefinedTypes)
        {
            // A null list gives an empty list. Null entries and entries with empty ids are dropped
            // from the result, but the whole input list is still passed on for parent lookups.
            return userDefinedTypes?.Where(x => !string.IsNullOrEmpty(x?.StringGuid)).Select(x => Map(x, userDefinedTypes)).ToList() ?? new List<ObjectModel.Setup.UserDefinedType>();
        }

        private ObjectModel.Setup.UserDefinedType Map(CardModel.SetupModel.UserDefinedType gen4UserDefinedType, List<CardModel.SetupModel.UserDefinedType> userDefinedTypes)
        {
            // Each top-level entry starts with its own empty visited set, so ids seen while
            // mapping one entry's chain do not affect another entry.
            return Map(gen4UserDefinedType, userDefinedTypes, new HashSet<string>());
        }

        private ObjectModel.Setup.UserDefinedType Map(CardModel.SetupModel.UserDefinedType gen4UserDefinedType, List<CardModel.SetupModel.UserDefinedType> userDefinedTypes, HashSet<string> visited)
        {
            // Also ends the parent recursion: when no entry matches the Parent id, the lookup
            // gives null and Parent stays null. A type already seen in the chain also gives null.
            if(string.IsNullOrEmpty(gen4UserDefinedType?.StringGuid) || !visited.Add(gen4UserDefinedType.StringGuid))
                return null;

            var userDefinedType = _uniqueReferenceEntityMapper.Map<ObjectModel.Setup.UserDefinedType>(gen4UserDefinedType);
            userDefinedType.UserDefinedTypeInstances = _userDefinedTypeInstanceMapper.Map(gen4UserDefinedType.UserDefinedTypeInstance);
            // Null entries are skipped before the ids are compared. For example, if A has parent B
            // and B has parent A, mapping A adds A, then mapping B adds B and finds A already
            // visited, so B.Parent becomes null.
            userDefinedType.Parent = Map(userDefinedTypes.Where(x => x != null).FirstOrDefault(x => x.StringGuid == gen4UserDefinedType.Parent), userDefinedTypes, visited);

            return userDefinedType;
        }
    }
}
