/*
 * Converts common-model seasons into protobuf seasons for export. The shared named-entity mapper
 * builds each result and fills its common fields, and then the start and end dates are copied on
 * top.
 */
using System.Collections.Generic;
using System.Linq;
using CommonDataFrameworkMapperPluginInterface.Interfaces;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ComSeason = RallaRia.CommonDataFramework.ObjectModel.Setup.Season;
using Season = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Season;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class SeasonMapper : ISeasonMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public SeasonMapper() : this(new UniqueNamedEntityMapper())
        {
        }

        public SeasonMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<Season> Map(List<ComSeason> seasons)
        {
            // A null list gives an empty list, and null seasons are skipped, so only non-null
            // entries reach the private overload.
            return seasons?.Where(s => s != null).Select(Map).ToList() ?? new List<Season>();
        }

        private Season Map(ComSeason comSeason)
        {
            // The dates are assigned straight away, so this relies on the named-entity mapper
            // returning an instance.
            var gen4Season = _uniqueNamedEntityMapper.Map<Season>(comSeason);
            gen4Season.StartDate = comSeason.StartDate;
            gen4Season.EndDate = comSeason.EndDate;
            return gen4Season;
        }
    }
}
