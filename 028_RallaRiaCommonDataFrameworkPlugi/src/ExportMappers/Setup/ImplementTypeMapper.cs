/*
 * Converts common-framework implement types into RCD implement types, reusing one already held by
 * the setup with the same id and otherwise creating one and adding it to the setup. The list
 * overload sends each element through the single-item overload. A new type gets a cleaned name, is
 * passed to the entity mapper with the setup's existing type names, and takes its reference id.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ImplementTypeMapper : IImplementTypeMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        public ImplementTypeMapper(IRcdModelFactory factory)
            : this(factory, new EntityMapper())
        { }

        public ImplementTypeMapper(IRcdModelFactory factory, IEntityMapper entityMapper)
        {
            _factory = factory;
            _entityMapper = entityMapper;
        }

        public IList<IImplementType> Map(IList<ImplementType> implementTypes, ISetup setup)
        {
            if (implementTypes == null) return null;
            return implementTypes.Select(i => Map(i, setup)).ToList();
        }

        public IImplementType Map(ImplementType implementType, ISetup setup)
        {
            // A null input is replaced by a placeholder with a new Guid, so it goes through the
            // same lookup with its own fresh id.
            if (implementType == null)
                implementType = new ImplementType { Id = Guid.NewGuid(), Name = "no implement type" };

            return setup.FindImplementType(implementType.Id) ?? CreateAndAddImplementType(implementType, setup);
        }        
        
        private IImplementType CreateAndAddImplementType(ImplementType implementType, ISetup setup)
        {
            // The setup may start with no list, so one is created here before the name lookup and
            // the Add below use it.
            if (setup.ImplementTypes == null)
                setup.ImplementTypes = new List<IImplementType>();

            var rcdImplementType = CreateImplementType(implementType, setup);
            setup.ImplementTypes.Add(rcdImplementType);

            return rcdImplementType;
        }

        private IImplementType CreateImplementType(ImplementType implementType, ISetup setup)
        {
            // Names are gathered before the new type is added, so the list holds only the types
            // already in the setup.
            var existingImplementNames = setup.ImplementTypes.Select(i => i.Name).ToList();
            var rcdImplementType = _factory.CreateImplementType(implementType.Id, NameSanitizer.Clean(implementType.Name));
            _entityMapper.Map(implementType, rcdImplementType, existingImplementNames);

            // A missing reference id is stored as 0.
            rcdImplementType.RefID = implementType.ReferenceId ?? 0;
            return rcdImplementType;
        }
    }
}
