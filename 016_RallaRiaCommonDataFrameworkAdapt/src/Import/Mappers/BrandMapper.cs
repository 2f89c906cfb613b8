/*
 * Converts ADAPT brands into framework Brand objects, keeping the manufacturer id as the reference
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using AgLogistics = AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
  public class BrandMapper : IBrandMapper
  {
    public List<Brand> Map(List<AgLogistics.Brand> brands)
    {
      // Unlike the other mappers, a null list returns null rather than an empty list. Null
      // elements become null entries.
      return brands?.Select(Map)
        .ToList();
    }

    public Brand Map(AgLogistics.Brand brand)
    {
      if (brand == null)
      {
        return null;
      }

      // ReferenceIdSpecified is always set to true here.
      return new Brand
             {
               Id = brand.Id.FindRallaRiaId(),
               ReferenceId = brand.ManufacturerId,
               ReferenceIdSpecified = true,
               Name = brand.Description
             };
    }
  }
}
