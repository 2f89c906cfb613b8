/*
 * Declares mapping setup-model brands to ADAPT logistics Brand objects, singly or as a list, with
 * a Catalog passed to each call.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IBrandMapper
    {
        List<Brand> Map(IEnumerable<ObjectModel.Setup.Brand> cdfBrands, Catalog catalog);
        Brand Map(ObjectModel.Setup.Brand cdfBrand, Catalog catalog);
    }
}
