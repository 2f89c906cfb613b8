/*
 * Converts source implement models into factory-built implement models registered on a setup,
 * reusing one already there when setup.FindImplementModel returns a match for the source Id. The
 * list overload maps each element against the same setup. The single overload creates a model only
 * on a lookup miss, in three steps: map the implement type, build the model through the factory,
 * then pass it to the entity mapper. The new model is appended to setup.ImplementModels, so a
 * later lookup for that Id can find it.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ImplementModelMapper : IImplementModelMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Convenience constructor that wires an ImplementTypeMapper sharing the same factory and a
        /// fresh EntityMapper.
        /// </summary>
        public ImplementModelMapper(IRcdModelFactory factory) : this(factory, new ImplementTypeMapper(factory), new EntityMapper())
        {
        }

        public ImplementModelMapper(IRcdModelFactory factory, IImplementTypeMapper implementTypeMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _implementTypeMapper = implementTypeMapper;
            _entityMapper = entityMapper;
        }

        #region IImplementModelMapper Members

        public IList<IImplementModel> Map(IList<ImplementModel> implementModels, ISetup setup)
        {
            if (implementModels == null) return null;

            // A null input list gives null rather than an empty list. A null element gives a null
            // entry, so the output keeps the input's count and order.
            return implementModels.Select(i => Map(i, setup)).ToList();
        }

        public IImplementModel Map(ImplementModel implementModel, ISetup setup)
        {
            if (implementModel == null) return null;

            // Every created model is added to the setup before the next element is mapped.
            return setup.FindImplementModel(implementModel.Id) ?? CreateAndAddImplementModel(implementModel, setup);
        }

        #endregion

        private IImplementModel CreateAndAddImplementModel(ImplementModel implementModel, ISetup setup)
        {
            // The setup's collection may be unset, so it is created on first use, before the
            // append.
            if (setup.ImplementModels == null) setup.ImplementModels = new List<IImplementModel>();
            var importedValue = CreateImplementModel(implementModel, setup);  
            setup.ImplementModels.Add(importedValue);

            return importedValue;
        }



        private IImplementModel CreateImplementModel(ImplementModel implementModel, ISetup setup)
        {
            var implementType = _implementTypeMapper.Map(implementModel.ImplementType, setup);
            // The source name is passed through NameSanitizer.Clean before it reaches the factory.
            var importedValue = _factory.CreateImplementModel(implementModel.Id, NameSanitizer.Clean(implementModel.Name), 0, implementType);
            // The entity mapper runs last, after the factory has built the model.
            _entityMapper.Map(implementModel, importedValue);

            return importedValue;
        }
    }
}
