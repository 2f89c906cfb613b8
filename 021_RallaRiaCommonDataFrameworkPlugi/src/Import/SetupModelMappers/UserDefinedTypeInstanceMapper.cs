/*
 * Maps card-model user-defined type instances to setup-model ones by passing each item to the
 * reference-entity mapper, so every instance gets its named-entity fields plus its reference id.
 * The list overload skips null items, and it returns an empty list rather than null when the input
 * list is null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class UserDefinedTypeInstanceMapper : IUserDefinedTypeInstanceMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public UserDefinedTypeInstanceMapper() : this(new UniqueReferenceEntityMapper())
        {

        }

        public UserDefinedTypeInstanceMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public List<UserDefinedTypeInstance> Map(List<CardModel.SetupModel.UserDefinedTypeInstance> userDefinedTypeInstances)
        {
            return userDefinedTypeInstances?.Where(x => x!=null).Select(Map).ToList() ??
                   new List<UserDefinedTypeInstance>();
        }

        public UserDefinedTypeInstance Map(CardModel.SetupModel.UserDefinedTypeInstance gen4UserDefinedTypeInstance)
        {
            // A null result from the reference-entity mapper is passed straight through, so the
            // list overload can still contain null entries.
            return _uniqueReferenceEntityMapper.Map<UserDefinedTypeInstance>(gen4UserDefinedTypeInstance);
        }
    }
}
