using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class UserDefinedTypeMapper.
    /// </summary>
    public class UserDefinedTypeMapper : IUserDefinedTypeMapper
    {
        /// <summary>
        /// The _user defined type instance mapper
        /// </summary>
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;
        /// <summary>
        /// The _entity mapper
        /// </summary>
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedTypeMapper"/> class.
        /// </summary>
        public UserDefinedTypeMapper()
            : this(new UserDefinedTypeInstanceMapper())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedTypeMapper" /> class.
        /// </summary>
        /// <param name="userDefinedTypeInstanceMapper">The user defined type instance mapper.</param>
        public UserDefinedTypeMapper(IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
        {
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// Maps the specified eic user defined types.
        /// </summary>
        /// <param name="eicUserDefinedTypes">The eic user defined types.</param>
        /// <returns>List&lt;UserDefinedType&gt;.</returns>
        public System.Collections.Generic.List<UserDefinedType> Map(IList<IUserDefinedType> eicUserDefinedTypes)
        {
            // A null input gives an empty list, but null items inside the list stay as null
            // entries in the output.
            if (eicUserDefinedTypes == null)
            {
                return new List<UserDefinedType>();
            }

            return eicUserDefinedTypes.Select(MapUserDefinedType).ToList();
        }

        /// <summary>
        /// Maps the user defined type.
        /// </summary>
        /// <param name="userDefinedType">Type of the user defined.</param>
        /// <returns>UserDefinedType.</returns>
        private UserDefinedType MapUserDefinedType(IUserDefinedType userDefinedType)
        {
            if (userDefinedType == null)
            {
                return null;
            }

            // Instances are read without a null check, so a type must carry a non-null Instances
            // list.
            var cdfUserDefinedTypeInstances = userDefinedType.Instances
                .Select(_userDefinedTypeInstanceMapper.Map)
                .ToList();

            var cdfUserDefinedType = _entityMapper.Map<UserDefinedType>(userDefinedType);
            cdfUserDefinedType.ReferenceId = userDefinedType.RefID;
            cdfUserDefinedType.ReferenceIdSpecified = true;
            // Parents are mapped recursively, and a fresh copy is made each time, so two types
            // sharing a parent get separate parent objects; a parent cycle would recurse without
            // end.
            cdfUserDefinedType.Parent = MapUserDefinedType(userDefinedType.Parent);
            cdfUserDefinedType.UserDefinedTypeInstances = cdfUserDefinedTypeInstances;

            return cdfUserDefinedType;
        }
    }
}
