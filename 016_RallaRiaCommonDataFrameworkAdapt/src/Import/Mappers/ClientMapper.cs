/*
 * Converts ADAPT growers into setup clients that carry only a name and an id.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ClientMapper : IClientMapper
    {
        public List<Client> Map(List<Grower> growers, Context isSetupOrDoc)
        {
            if (growers == null) { return null; }

            if (isSetupOrDoc == Context.Setup)
            {
                // In setup context a grower survives if it has no IsSetupOrDoc item, or has one
                // with the value Setup. Other growers are dropped. In other contexts all growers
                // are kept.
                growers = growers.Where(x => !x.ContextItems.Any(y => y.Code == ContextItemCodes.IsSetupOrDoc) || 
                                             x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Setup.ToString())).ToList();
            }

            return growers.Select(Map).ToList();
        }

        public Client Map(Grower grower)
        {
            if (grower == null) { return null; }

            var client = new Client
            {
                Name = grower.Name
            };

            // Name is assigned first because it is passed to FindRallaRiaId.
            client.Id = grower.Id.FindRallaRiaId(client.Name);
            return client;
        }
    }
}
