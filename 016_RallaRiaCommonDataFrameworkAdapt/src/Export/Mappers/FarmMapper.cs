/*
 * Turns CDF farms, or a bare client, into ADAPT farms registered in the catalog, linking each farm
 * to the grower produced by the grower mapper. A CDF farm is first looked up in the catalog by its
 * RallaRia id, so mapping the same farm twice returns the first ADAPT farm instead of adding a
 * second one. The client overload does no such lookup and builds a new farm on each call. Each
 * farm built here carries one context item holding the Context value as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

using Client = RallaRia.CommonDataFramework.ObjectModel.Setup.Client;
using Farm = AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IGrowerMapper _growerMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;

        public FarmMapper() : this(new UniqueIdMapper(), new GrowerMapper(), new TimeScopeMapper()) { }

        public FarmMapper(IUniqueIdMapper uniqueIdMapper, IGrowerMapper growerMapper, ITimeScopeMapper timeScopeMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _growerMapper = growerMapper;
            _timeScopeMapper = timeScopeMapper;
        }

        /// <summary>
        /// Returns null for a null list; a null element maps to a null entry, so the result keeps
        /// the input's length and order.
        /// </summary>
        public List<Farm> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Farm> farms, Catalog catalog, Context isSetupOrDoc)
        {
            if (farms == null) return null;
            return farms.Select(x => Map(x, catalog, isSetupOrDoc)).ToList();
        }

        public Farm Map(ObjectModel.Setup.Farm cdfFarm, Catalog catalog, Context isSetupOrDoc)
        {
            if (cdfFarm == null) return null;
            // Compares the id that FindRallaRiaId extracts from each catalog farm's identifier
            // with cdfFarm.Id, and takes the first match.
            var farm = catalog.FindBy<Farm>(farms => farms.FirstOrDefault(f => f.Id.FindRallaRiaId() == cdfFarm.Id));
            if (farm != null) return farm;

            farm = new Farm
            {
                Description = cdfFarm.Name,
                GrowerId = FindAndMapGrower(catalog, cdfFarm.Client, isSetupOrDoc),
                TimeScopes = FindAndMapTimeScope(cdfFarm.LastModified, catalog),
                ContextItems = new List<ContextItem>
                {
                    new ContextItem
                    {
                        Code = ContextItemCodes.IsSetupOrDoc,
                        Value = isSetupOrDoc.ToString()
                    }
                }
            };
            // The unique id is attached before the farm is added to the catalog, which lets the
            // lookup above find this farm on a later call.
            farm.Id.UniqueIds.Add(_uniqueIdMapper.Map(cdfFarm.Id));
            catalog.AddToCollection(farm);
            return farm;
        }

        private List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope> FindAndMapTimeScope(DateTime? lastModified, Catalog catalog)
        {
            // A missing time scope yields an empty list rather than null; otherwise the list holds
            // exactly one element.
            var timeScope = _timeScopeMapper.Map(lastModified, catalog, DateContextEnum.EntityLastModified);if (timeScope == null) return new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope>();
            return new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope> { timeScope };
        }

        /// <summary>
        /// Produces a farm with no description or time scopes; its grower comes from the same
        /// client that was passed in.
        /// </summary>
        public Farm Map(Client cdfClient, Catalog catalog, Context isSetupOrDoc)
        {
            if (cdfClient == null) return null;

            var farm = new Farm();
            farm.ContextItems = new List<ContextItem>
            {
                new ContextItem
                {
                    Code = ContextItemCodes.IsSetupOrDoc,
                    Value = isSetupOrDoc.ToString()
                }
            };
            farm.Id.UniqueIds.Add(_uniqueIdMapper.Map(Guid.Empty));
            farm.GrowerId = FindAndMapGrower(catalog, cdfClient, isSetupOrDoc);
            catalog.AddToCollection(farm);

            return farm;
        }

        /// <summary>
        /// Returns null when the grower mapper returns null, which leaves the farm's GrowerId null.
        /// </summary>
        private int? FindAndMapGrower(Catalog catalog, Client client, Context isSetupOrDoc)
        {
            var grower = _growerMapper.Map(client, catalog, isSetupOrDoc);
            return grower?.Id.ReferenceId;
        }
    }
}
