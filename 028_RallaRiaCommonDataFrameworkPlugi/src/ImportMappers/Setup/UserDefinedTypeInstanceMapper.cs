using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class UserDefinedTypeInstanceMapper.
    /// </summary>
    public class UserDefinedTypeInstanceMapper : IUserDefinedTypeInstanceMapper
    {
        /// <summary>
        /// The _entity mapper
        /// </summary>
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedTypeInstanceMapper"/> class.
        /// </summary>
        public UserDefinedTypeInstanceMapper()
        {
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// Maps the specified user defined type instance.
        /// </summary>
        /// <param name="userDefinedTypeInstance">The user defined type instance.</param>
        /// <returns>UserDefinedTypeInstance.</returns>
        public UserDefinedTypeInstance Map(IUserDefinedTypeInstance userDefinedTypeInstance)
        {
            // RefID is copied by hand after the generic entity mapping, and ReferenceIdSpecified
            // is always set, even when RefID has a default value.
            var cdfUserDefinedTypeInstance = _entityMapper.Map<UserDefinedTypeInstance>(userDefinedTypeInstance);
            cdfUserDefinedTypeInstance.ReferenceId = userDefinedTypeInstance.RefID;
            cdfUserDefinedTypeInstance.ReferenceIdSpecified = true;

            return cdfUserDefinedTypeInstance;
        }

    }
}
