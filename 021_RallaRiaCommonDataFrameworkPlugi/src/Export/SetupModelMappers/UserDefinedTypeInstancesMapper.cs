/*
 * Converts object-model user-defined type instances into protobuf card-model instances, one at a
 * time or as a list, by handing each non-null instance to an injected unique-reference entity
 * mapper. A null list yields an empty list, null entries inside a list are dropped, and a null
 * single instance maps to null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ComUserDefinedTypeInstance = RallaRia.CommonDataFramework.ObjectModel.Setup.UserDefinedTypeInstance;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class UserDefinedTypeInstancesMapper : IUserDefinedTypeInstancesMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        /// <summary>
        /// Parameterless construction wires in a new UniqueReferenceEntityMapper; the other
        /// constructor lets callers supply their own.
        /// </summary>
        public UserDefinedTypeInstancesMapper() : this(new UniqueReferenceEntityMapper())
        {
        }

        public UserDefinedTypeInstancesMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public List<UserDefinedTypeInstance> Map(List<ComUserDefinedTypeInstance> userDefinedTypeInstances)
        {
            if (userDefinedTypeInstances != null)
            {
                // Nulls are filtered before Select, so the single-item overload never sees null
                // here and the result can be shorter than the input, e.g. [a, null, b] gives two
                // instances.
                return userDefinedTypeInstances.Where(x => x != null).Select(Map).ToList();
            }
            return new List<UserDefinedTypeInstance>();
        }

        public UserDefinedTypeInstance Map(ComUserDefinedTypeInstance userDefinedTypeInstance)
        {
            if (userDefinedTypeInstance != null)
            {
                // The generic argument picks the protobuf type that the shared reference fields
                // are copied into.
                return _uniqueReferenceEntityMapper.Map<UserDefinedTypeInstance>(userDefinedTypeInstance);
            }
            return null;
        }
    }
}
