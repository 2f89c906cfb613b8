/*
 * Converts setup-model product types into card-model product types, singly or as a list, by
 * handing each one to a unique-reference entity mapper that builds the target object.
 */
using System.Collections.Generic;
using System.Linq;
using CommonDataFramework.ObjectModel.ObjectModelReferenceInterface.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ProductTypeMapper:IProductTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;
        /// <summary>
        /// The parameterless constructor wires in a default UniqueReferenceEntityMapper, and the
        /// other overload lets a caller supply its own.
        /// </summary>
        public ProductTypeMapper():this(new UniqueReferenceEntityMapper())
        {
        }

        public ProductTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper )
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }
        public List<ProductType> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType> comProductTypes)
        {
            // A null element maps to null and the Where then drops it, so a list of three with one
            // null yields two items; a null list yields an empty list.
            return
                comProductTypes?.Select(Map)
                .Where(x => x != null)
                    .ToList() ?? new List<ProductType>();
        }

        public ProductType Map(RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType comProductType)
        {
            if (comProductType == null) return null;
            return _uniqueReferenceEntityMapper.Map<ProductType>(comProductType);
        }


    }

}
