/*
 * Maps imported implement models onto the setup model and reuses any model already present there.
 * For each source model, Map first asks setupModel.FindImplementModel for its ID. Only when that
 * returns null is a new model built and appended to setupModel.ImplementModels, so the setup model
 * is changed as a side effect. The implement type and the definition are each mapped by their own
 * injected mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ImplementModelMapper : IImplementModelMapper
    {
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IImplementDefinitionMapper _implementDefinitionMapper;
        /// <summary>
        /// Always created inside the constructor and never injected; it supplies the base object
        /// that CreateImplementModel fills in.
        /// </summary>
        private readonly EntityMapper _entityMapper;

        public ImplementModelMapper()
            : this(new ImplementTypeMapper(), new ImplementDefinitionMapper())
        {
        }

        public ImplementModelMapper(IImplementTypeMapper implementTypeMapper, IImplementDefinitionMapper implementDefinitionMapper)
        {
            _implementTypeMapper = implementTypeMapper;
            _implementDefinitionMapper = implementDefinitionMapper;
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// A null list gives an empty list, not null. Null elements become null entries, so the
        /// result has the same count and order as the input.
        /// </summary>
        public List<ImplementModel> Map(IList<IImplementModel> implementModels, ISetupModel setupModel)
        {
            if (implementModels == null)
            {
                return new List<ImplementModel>();
            }

            return implementModels.Select(i => Map(i, setupModel)).ToList();
        }

        /// <summary>
        /// The ?? means a null result from FindImplementModel for this ID leads to creating and
        /// registering a new model.
        /// </summary>
        public ImplementModel Map(IImplementModel implementModel, ISetupModel setupModel)
        {
            if (implementModel == null)
            {
                return null;
            }

            // Try to find an existing implement model from the mapped setup model
            return setupModel.FindImplementModel(implementModel.ID) ?? CreateAndAddImplementModel(implementModel, setupModel);
        }

        /// <summary>
        /// The model is fully mapped before it is added. Afterwards it is in
        /// setupModel.ImplementModels for any later lookup.
        /// </summary>
        private ImplementModel CreateAndAddImplementModel(IImplementModel implementModel, ISetupModel setupModel)
        {
            // Implement model didn't exist, so let's map it and add it to the setup model
            var mappedImplementModel = CreateImplementModel(implementModel, setupModel);

            // The first model added to a setup model with no list creates that list.
            if (setupModel.ImplementModels == null)
            {
                setupModel.ImplementModels = new List<ImplementModel>();
            }

            setupModel.ImplementModels.Add(mappedImplementModel);

            return mappedImplementModel;
        }

        /// <summary>
        /// Starts from _entityMapper's result, then sets ModelId from ModelID and maps the type and
        /// the definition, passing setupModel along to both.
        /// </summary>
        private ImplementModel CreateImplementModel(IImplementModel implementModel, ISetupModel setupModel)
        {
            var mappedImplementModel = _entityMapper.Map<ImplementModel>(implementModel);

            mappedImplementModel.ModelId = implementModel.ModelID;
            mappedImplementModel.ImplementType = _implementTypeMapper.Map(implementModel.ImplementType, setupModel);
            mappedImplementModel.ImplementDefinition = _implementDefinitionMapper.Map(implementModel.ImplementDefinition, setupModel);

            return mappedImplementModel;
        }
    }
}
