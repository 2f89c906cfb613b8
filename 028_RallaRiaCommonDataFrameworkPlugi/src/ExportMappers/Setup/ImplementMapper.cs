/*
 * Converts source implements into the setup's implement objects. When the setup finds one by id it
 * is reused; otherwise a new one is created and appended to setup.Implements. Creation maps the
 * implement type first, because the factory needs it, then copies the shared entity data and the
 * ISO name, and maps the definition and model, each with the same setup. In the short constructor
 * the definition mapper comes from the mapper factory, and the setup is shared state that changes
 * across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ImplementMapper : IImplementMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IImplementDefinitionMapper _implementDefinitionMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IEntityMapper _entityMapper;

        public ImplementMapper(IRcdModelFactory factory, IMapperFactory mapperFactory)
            : this(factory, mapperFactory.CreateImplementDefinitionMapper(factory), new ImplementModelMapper(factory), new ImplementTypeMapper(factory), new EntityMapper())
        {
        }

        public ImplementMapper(IRcdModelFactory factory, IImplementDefinitionMapper implementDefinitionMapper, IImplementModelMapper implementModelMapper, IImplementTypeMapper implementTypeMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _implementDefinitionMapper = implementDefinitionMapper;
            _implementModelMapper = implementModelMapper;
            _implementTypeMapper = implementTypeMapper;
            _entityMapper = entityMapper;
        }

        public IList<IImplement> Map(IList<Implement> implements, ISetup setup)
        {
            if (implements == null)
            {
                // Unlike the field mapper, a null list returns null here rather than an empty
                // list.
                return null;
            }

            return implements.Select(i => Map(i, setup)).ToList();
        }

        public IImplement Map(Implement implement, ISetup setup)
        {
            if (implement == null)
            {
                return null;
            }

            // When FindImplement returns an implement for the id, that implement is returned as it
            // is and nothing is created or added.
            return setup.FindImplement(implement.Id) ?? CreateAndAddImplement(implement, setup);
        }

        private IImplement CreateAndAddImplement(Implement implement, ISetup setup)
        {
            if (setup.Implements == null)
            {
                setup.Implements = new List<IImplement>();
            }

            // The instance is added only after creation succeeds. The Add itself sits outside the
            // try, so only failures inside CreateImplement are wrapped.
            var newImplement = CreateImplement(implement, setup);

            setup.Implements.Add(newImplement);
            return newImplement;
        }

        private IImplement CreateImplement(Implement implement, ISetup setup)
        {
            try
            {
                var implementType = _implementTypeMapper.Map(implement.ImplementType, setup);
                // A null serial number is passed as an empty string, and the name goes through
                // NameSanitizer.Clean.
                var newImplement = _factory.CreateImplement(implement.Id, NameSanitizer.Clean(implement.Name), implement.SerialNumber ?? string.Empty, implementType);
                _entityMapper.Map(implement, newImplement);
                newImplement.ISOName = implement.ISOName;
                newImplement.EquipmentDefinition = _implementDefinitionMapper.Map(implement.ImplementDefinition, setup);
                newImplement.EquipmentModel = _implementModelMapper.Map(implement.ImplementModel, setup);
                return newImplement;
            }
            catch (Exception exception)
            {
                // Any failure is rethrown as an EntityMappingException with the implement's id,
                // name and entity type, keeping the original as the inner exception.
                throw new EntityMappingException(implement.Id.ToString(), implement.Name, EntityType.Implement, exception.Message, exception);
            }
        }
    }
}
