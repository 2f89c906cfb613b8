/*
 * Maps a list of card-model seasons to setup-model seasons, building each one through the shared
 * unique-entity mapping and then copying its start and end dates.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class SeasonMapper : ISeasonMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        public SeasonMapper()
            : this(new UniqueEntityMapper())
        { }

        public SeasonMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        /// <summary>
        /// A null list gives an empty list, and null entries are dropped, so the result can be
        /// shorter than the input but is never null.
        /// </summary>
        public List<Season> Map(List<CardModel.SetupModel.Season> seasons)
        {
            if (seasons != null)
                return seasons.Where(s => s != null).Select(Map).ToList();

            return new List<Season>();
        }

        private Season Map(CardModel.SetupModel.Season comSeason)
        {
            var result = _uniqueEntityMapper.Map<Season>(comSeason);

            result.StartDate = comSeason.StartDate;
            result.EndDate = comSeason.EndDate;

            return result;
        }
    }
}
