using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AgGatewayModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Reuses a catalog brand when one already carries the same RallaRia id. Otherwise it creates
    /// the brand and adds it to the catalog.
    /// </summary>
    public class BrandMapper : IBrandMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public BrandMapper()
            : this(new UniqueIdMapper())
        {
        }

        public BrandMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        public List<AgGatewayModel.Logistics.Brand> Map(IEnumerable<Brand> cdfBrands, AgGatewayModel.ADM.Catalog catalog)
        {
            // A null collection gives an empty list, never null.
            if (cdfBrands == null)
                return new List<AgGatewayModel.Logistics.Brand>();

            return cdfBrands.Select(x =>
            {
                return Map(x, catalog);
            })
                .Where(b => b != null)
                .ToList();
        }

        public AgGatewayModel.Logistics.Brand Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Brand cdfBrand, AgGatewayModel.ADM.Catalog catalog)
        {
            if (cdfBrand == null)
                return null;

            // Looking up the existing entry first means mapping the same brand twice returns one
            // catalog brand, not a duplicate.
            var adaptBrand = catalog.FindBy<AgGatewayModel.Logistics.Brand>(brands =>
                brands.FirstOrDefault(b => b.Id.FindRallaRiaId() == cdfBrand.Id));

            if (adaptBrand != null)
                return adaptBrand;

            // A missing ReferenceId becomes the default value for ManufacturerId.
            adaptBrand = new AgGatewayModel.Logistics.Brand
            {
                ManufacturerId = cdfBrand.ReferenceId.GetValueOrDefault(),
                Description = cdfBrand.Name
            };
            // Storing the RallaRia id here is what lets the lookup above find this brand on a
            // later call.
            adaptBrand.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(cdfBrand.Id));

            catalog.AddToCollection(adaptBrand);

            return adaptBrand;
        }
    }
}
