using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Class to map a the COM flag layer to Gen4 Flag Category
    /// </summary>
    public class FlagCategoryMapper : IFlagCategoryMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlagCategoryMapper" /> class.
        /// </summary>
        public FlagCategoryMapper()
            : this(new UniqueNamedEntityMapper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlagCategoryMapper" /> class.
        /// </summary>
        /// <param name="uniqueNamedEntityMapper">The unique named entity mapper.</param>
        public FlagCategoryMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        /// <summary>
        /// Method to replace COM flag layer list with Gen4 missing flag category list.
        /// </summary>
        /// <param name="flagCategories">The flag categories.</param>
        /// <param name="gen4SetupModel">The gen4 setup model.</param>
        /// <returns>List of Gen4 flag categories.</returns>
        public List<FlagCategory> Map(List<ObjectModel.Setup.FlagCategory> flagCategories, ISetupModel gen4SetupModel)
        {
            // Unlike fields, categories are not filtered by name and null results from the inner
            // Map are kept in the list; only null source entries are skipped. A null source list
            // gives an empty list.
            return flagCategories?.Where(x=> x != null).Select(y => Map(y, gen4SetupModel)).ToList() ??
                   new List<FlagCategory>();
        }

        /// <summary>
        /// Method to replace COM flag layer with Gen4 flag category.
        /// </summary>
        /// <param name="comFlagSessionLayer">The COM flag session layer.</param>
        /// <param name="gen4SetupModel">The gen4 setup model.</param>
        /// <returns>Gen4 flag category.</returns>
        private FlagCategory Map(ObjectModel.Setup.FlagCategory comFlagSessionLayer, ISetupModel gen4SetupModel)
        {
            // An existing category with the same Id is reused; only missing ones are created from
            // the source through the named entity mapper.
            return gen4SetupModel.FindFlagCategory(comFlagSessionLayer.Id) ?? _uniqueNamedEntityMapper.Map<FlagCategory>(comFlagSessionLayer);
        }
    }
}
