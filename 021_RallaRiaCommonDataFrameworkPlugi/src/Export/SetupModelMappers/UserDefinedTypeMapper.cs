/*
 * Produces the card-model user-defined types for a setup model, reusing any type already present
 * in the target setup model and building the rest. For each non-null source type, the lookup on
 * gen4SetupModel by Id is tried first. Only when that lookup returns null does
 * GetGen4UserDefinedType build a new object from the reference entity mapper, the parent's
 * StringGuid and the mapped instances.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class UserDefinedTypeMapper : IUserDefinedTypeMapper
    {
        private readonly IUserDefinedTypeInstancesMapper _userDefinedTypeInstancesMapper;
        private readonly IUniqueReferenceEntityMapper    _uniqueReferenceEntityMapper;

        public UserDefinedTypeMapper()
            : this(new UserDefinedTypeInstancesMapper(), new UniqueReferenceEntityMapper())
        {
        }

        public UserDefinedTypeMapper(IUserDefinedTypeInstancesMapper userDefinedTypeInstancesMapper, IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _userDefinedTypeInstancesMapper = userDefinedTypeInstancesMapper;
            _uniqueReferenceEntityMapper    = uniqueReferenceEntityMapper;
        }

        public List<ProtobufMappers.CardModel.SetupModel.UserDefinedType> Map(List<ObjectModel.Setup.UserDefinedType> comUserDefinedTypes, ProtobufMappers.CardModel.SetupModel.ISetupModel gen4SetupModel)
        {
            // A null list yields an empty list. Null entries are skipped, so the output has one
            // element per non-null input.
            if (comUserDefinedTypes == null)
            {
                return new List<ProtobufMappers.CardModel.SetupModel.UserDefinedType>();
            }

            return comUserDefinedTypes.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList();
        }

        private ProtobufMappers.CardModel.SetupModel.UserDefinedType Map(ObjectModel.Setup.UserDefinedType comUserDefinedType, ProtobufMappers.CardModel.SetupModel.ISetupModel gen4SetupModel)
        {
            // The found or newly built object is returned as is; this method does not add it to
            // gen4SetupModel.
            return gen4SetupModel.FindUserDefinedType(comUserDefinedType.Id) ?? GetGen4UserDefinedType(comUserDefinedType);
        }

        private ProtobufMappers.CardModel.SetupModel.UserDefinedType GetGen4UserDefinedType(ObjectModel.Setup.UserDefinedType comUserDefinedType)
        {
            var  gen4UserDefinedType = _uniqueReferenceEntityMapper.Map<ProtobufMappers.CardModel.SetupModel.UserDefinedType>(comUserDefinedType);
            // Parent is stored as the parent's StringGuid, or as null when the type has no parent.
            gen4UserDefinedType.Parent                = comUserDefinedType.Parent?.StringGuid;
            gen4UserDefinedType.UserDefinedTypeInstance          = _userDefinedTypeInstancesMapper.Map(comUserDefinedType.UserDefinedTypeInstances);
            return gen4UserDefinedType;
        }
    }
}
