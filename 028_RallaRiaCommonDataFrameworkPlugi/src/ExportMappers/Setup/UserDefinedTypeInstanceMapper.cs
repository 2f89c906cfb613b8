/*
 * Converts an object-model user-defined type instance into an RCD-model one, returning null for
 * null input. The factory builds the target from the source's id and cleaned name, the entity
 * mapper then copies shared entity data onto it, and the reference id is set last.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class UserDefinedTypeInstanceMapper : IUserDefinedTypeInstanceMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Falls back to a new EntityMapper when the caller supplies none.
        /// </summary>
        public UserDefinedTypeInstanceMapper(IRcdModelFactory factory)
            : this(factory, new EntityMapper())
        {
        }

        public UserDefinedTypeInstanceMapper(IRcdModelFactory factory, IEntityMapper entityMapper)
        {
            _factory = factory;
            _entityMapper = entityMapper;
        }

        public IUserDefinedTypeInstance Map(UserDefinedTypeInstance userDefinedTypeInstance)
        {
            if (userDefinedTypeInstance == null)
            {
                return null;
            }
            IUserDefinedTypeInstance instance = _factory.CreateUserDefinedTypeInstance(userDefinedTypeInstance.Id, NameSanitizer.Clean(userDefinedTypeInstance.Name));
            _entityMapper.Map(userDefinedTypeInstance, instance);
            // A missing ReferenceId becomes the default value of its underlying type instead of
            // throwing.
            instance.RefID = userDefinedTypeInstance.ReferenceId.GetValueOrDefault();
            return instance;
        }
    }
}
