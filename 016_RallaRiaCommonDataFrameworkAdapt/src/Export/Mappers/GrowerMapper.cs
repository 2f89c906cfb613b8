/*
 * Turns setup clients into ADAPT growers. A grower already in the catalog whose RallaRia id equals
 * the client's id is reused. Otherwise a new grower is created, tagged with the setup-or-document
 * context, and added to the catalog. The list overload maps each client through the single
 * overload in input order.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using ADM = AgGateway.ADAPT.ApplicationDataModel.ADM;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class GrowerMapper : IGrowerMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public GrowerMapper()
            : this(new UniqueIdMapper())
        {
        }

        public GrowerMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        /// A null list gives null, and null entries map to null, so the result keeps the same count
        /// and order as the input.
        /// </summary>
        public List<Grower> Map(List<Setup.Client> clients, ADM.Catalog catalog, Context isSetupOrDoc)
        {
            if (clients == null)
            {
                return null;
            }

            return clients.Select(c => Map(c, catalog, isSetupOrDoc)).ToList();
        }

        public Grower Map(Setup.Client client, ADM.Catalog catalog, Context isSetupOrDoc)
        {
            if (client == null)
            {
                return null;
            }

            // A found grower is returned as it stands, so the context passed on a later call does
            // not change an existing grower's context item.
            var grower = catalog.FindBy<Grower>(growers => growers.FirstOrDefault(g => g.Id.FindRallaRiaId() == client.Id));
            if (grower != null)
            {
                return grower;
            }

            grower = new Grower
            {
                Name = client.Name,
                ContextItems = new List<ContextItem>
                    {
                        new ContextItem
                        {
                            Code = ContextItemCodes.IsSetupOrDoc,
                            Value = isSetupOrDoc.ToString()
                        }
                    }
            };

            grower.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(client.Id));
            // Adding the grower to the catalog makes the next lookup for the same client find it
            // instead of creating a second grower.
            catalog.AddToCollection(grower);
            return grower;
        }
    }
}
