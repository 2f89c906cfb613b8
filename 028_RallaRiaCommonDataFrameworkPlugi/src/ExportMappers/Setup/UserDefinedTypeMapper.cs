/*
 * Converts source user-defined types into model-factory types and registers each one in the
 * setup's UserDefinedTypes list, creating that list on first use. Map starts one dictionary per
 * call, and CreateUserDefinedType checks it first, so a type reached twice is built and added to
 * the setup only once. This covers a type listed twice, or listed and also an ancestor of another.
 * Each conversion sanitizes the name, passes the entity mapper the names already in the setup,
 * maps the instances, then walks the parent chain.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using UserDefinedTypeInstance = RallaRia.CommonDataFramework.ObjectModel.Setup.UserDefinedTypeInstance;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class UserDefinedTypeMapper : IUserDefinedTypeMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;
        private readonly IEntityMapper _entityMapper;

        public UserDefinedTypeMapper(IRcdModelFactory factory)
            : this(factory, new UserDefinedTypeInstanceMapper(factory), new EntityMapper())
        {
        }

        public UserDefinedTypeMapper(IRcdModelFactory factory, IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
            _entityMapper = entityMapper;
        }

        /// <summary>
        /// Example: input [C], where C's parent is P, returns [C] but leaves the setup holding C
        /// then P. Input [C, P] returns [C, P] with P reused, so the setup holds P once. Null
        /// entries stay null in the result.
        /// </summary>
        public IList<IUserDefinedType> Map(IEnumerable<UserDefinedType> userDefinedTypes, ISetup setup)
        {
            if (userDefinedTypes == null)
            {
                return new List<IUserDefinedType>();
            }

            var mapped = new Dictionary<UserDefinedType, IUserDefinedType>();
            return userDefinedTypes.Select(d => CreateUserDefinedType(d, setup, mapped)).ToList();
        }

        private IUserDefinedType CreateUserDefinedType(UserDefinedType userDefinedType, ISetup setup, IDictionary<UserDefinedType, IUserDefinedType> mapped)
        {
            if (userDefinedType == null)
            {
                return null;
            }

            IUserDefinedType existing;
            if (mapped.TryGetValue(userDefinedType, out existing))
            {
                return existing;
            }

            if (setup.UserDefinedTypes == null)
            {
                setup.UserDefinedTypes = new List<IUserDefinedType>();
            }

            IUserDefinedType rcdUserDefinedType = _factory.CreateUserDefinedType(userDefinedType.Id, NameSanitizer.Clean(userDefinedType.Name));
            // Names are read before the new type is added, so this list never contains the type's
            // own name.
            var userDefinedTypeNames = setup.UserDefinedTypes.Select(u => u.Name).ToList();

            _entityMapper.Map(userDefinedType, rcdUserDefinedType, userDefinedTypeNames);

            setup.UserDefinedTypes.Add(rcdUserDefinedType);
            // Recorded before instances and parent are mapped, so a parent chain that loops back
            // to this type ends by reusing this instance instead of recursing without end.
            mapped[userDefinedType] = rcdUserDefinedType;

            // A missing ReferenceId becomes 0.
            rcdUserDefinedType.RefID = userDefinedType.ReferenceId.GetValueOrDefault(0);

            rcdUserDefinedType.Instances = userDefinedType.UserDefinedTypeInstances?.Select(x => _userDefinedTypeInstanceMapper.Map(x)).ToList()
                ?? new List<IUserDefinedTypeInstance>();

            // Recurses up the parent chain until a null parent. Each ancestor is mapped once and
            // also added to the setup; later references reuse the mapped instance.
            rcdUserDefinedType.Parent = CreateUserDefinedType(userDefinedType.Parent, setup, mapped);
            return rcdUserDefinedType;
        }
    }
}
