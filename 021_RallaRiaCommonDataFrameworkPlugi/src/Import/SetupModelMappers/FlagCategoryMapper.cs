/*
 * Maps a list of Gen4 flag categories to common-model categories, copying only what the
 * unique-named-entity mapper copies. A null list gives an empty list, and null entries are
 * skipped, so the output keeps source order with nulls removed.
 */
using System.Collections.Generic;
using System.Linq;
using ComModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using Gen4Model = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class FlagCategoryMapper : IFlagCategoryMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        /// <summary>
        /// The parameterless constructor uses a default UniqueNamedEntityMapper. The other
        /// constructor accepts any implementation.
        /// </summary>
        public FlagCategoryMapper() : this(new UniqueNamedEntityMapper()) { }

        public FlagCategoryMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<ComModel.FlagCategory> Map(List<Gen4Model.FlagCategory> flagCategories)
        {
            return flagCategories?.Where(x => x != null).Select(Map).ToList() ?? new List<ComModel.FlagCategory>();
        }

        private ComModel.FlagCategory Map(Gen4Model.FlagCategory flagCategory)
        {
            return _uniqueNamedEntityMapper.Map<ComModel.FlagCategory>(flagCategory);
        }
    }
}
