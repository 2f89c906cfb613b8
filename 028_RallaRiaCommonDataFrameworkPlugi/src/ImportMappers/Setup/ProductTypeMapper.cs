/*
 * Converts imported product types into object-model ProductType instances, copying the shared
 * named-entity fields through an EntityMapper and then adding the reference id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ProductTypeMapper : IProductTypeMapper
    {
        private readonly EntityMapper _entityMapper;

        public ProductTypeMapper()
        {
            _entityMapper = new EntityMapper();
        }

        public IList<ProductType> Map(IList<IProductType> productTypes)
        {
            // A null input list gives an empty list rather than null, while null elements inside a
            // list come back as null entries through the single-item overload.
            return productTypes == null ? new List<ProductType>() : productTypes.Select(Map).ToList();
        }

        public ProductType Map(IProductType productType)
        {
            if (productType == null)
            {
                return null;
            }
            // The common Guid-keyed named-entity fields are copied first. The reference id is then
            // layered on the result.
            var mappedProductType = _entityMapper.Map<ProductType>((INamedEntity<Guid>)productType);
            mappedProductType.ReferenceId = productType.RefID;
            // The specified flag is set on every mapped item, whatever RefID holds.
            mappedProductType.ReferenceIdSpecified = true;
            return mappedProductType;
        }
    }
}
