/*
 * Converts ADAPT farms into setup Farm objects, looking up each farm's grower in the catalog and
 * turning it into a client through the injected client mapper. The list overload optionally
 * filters by the setup/document context item, maps each farm with the single-farm overload and
 * drops every farm that maps to null.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IClientMapper _clientMapper;

        public FarmMapper()
            : this(new ClientMapper())
        {
        }

        public FarmMapper(IClientMapper clientMapper)
        {
            _clientMapper = clientMapper;
        }

        public List<Farm> Map(Catalog catalog, List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm> farms, Context isSetupOrDoc)
        {
            if (farms == null)
            {
                return null;
            }

            // In Setup context a farm is kept when it has no IsSetupOrDoc item or has one whose
            // value equals the text of Context.Setup; in any other context no farm is filtered
            // out.
            if (isSetupOrDoc == Context.Setup)
            {
                farms = farms.Where(x => !x.ContextItems.Any(y => y.Code == ContextItemCodes.IsSetupOrDoc) ||
                                         x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Setup.ToString()))
                                        .ToList();
            }

            return farms
                    .Select(x => Map(catalog, x))
                    .Where(y => y != null)
                    .ToList();
        }

        public Farm Map(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm farm)
        {
            // A farm whose id lookup gives Guid.Empty maps to null and is removed by the list
            // overload.
            if (farm == null || farm.Id.FindRallaRiaId() == System.Guid.Empty)
            {
                return null;
            }

            var grower = catalog.Growers.SingleOrDefault(x => x.Id.ReferenceId == farm.GrowerId);
            var timescopes = farm.TimeScopes;

            var returnFarm = new Farm
            {
                Name = farm.Description,
                Client = _clientMapper.Map(grower),
                LastModified = timescopes.GetLastModified(),
            };

            // The id is looked up again only after Name and Client are set, because their values
            // are passed into the lookup.
            returnFarm.Id = farm.Id.FindRallaRiaId(returnFarm.Name, returnFarm.Client?.Name);

            return returnFarm;
        }
    }
}
