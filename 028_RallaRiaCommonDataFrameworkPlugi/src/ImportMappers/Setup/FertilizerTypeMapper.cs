/*
 * Resolves RCD product types used as fertilizer types into common-model ProductType objects. A
 * type already in the setup model with the same ID is reused; otherwise the product type mapper
 * converts it and the result is added to setupModel.FertilizerTypes. Null input gives null, a null
 * list gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Mapper for FertilizerTypes.
    /// </summary>
    public class FertilizerTypeMapper : IFertilizerTypeMapper
    {
        private readonly IProductTypeMapper _productTypeMapper;

        public FertilizerTypeMapper()
            : this(new ProductTypeMapper())
        {
        }

        public FertilizerTypeMapper(IProductTypeMapper productTypeMapper)
        {
            _productTypeMapper = productTypeMapper;
        }

        public List<ProductType> Map(IList<IProductType> fertilizerTypes, ISetupModel setupModel)
        {
            if (fertilizerTypes == null)
            {
                return new List<ProductType>();
            }

            // Null entries in the input list map to null entries.
            return fertilizerTypes.Select(f => Map(f, setupModel)).ToList();
        }

        public ProductType Map(IProductType fertilizerType, ISetupModel setupModel)
        {
            if (fertilizerType == null)
            {
                return null;
            }

            // Reusing by ID means repeated fertilizers sharing a type get one ProductType
            // instance.
            var fertType = setupModel.FindFertilizerType(fertilizerType.ID);

            if (fertType != null)
            {
                return fertType;
            }

            return CreateAndAddFertilizerType(fertilizerType, setupModel);
        }

        private ProductType CreateAndAddFertilizerType(IProductType fertilizerType, ISetupModel setupModel)
        {
            // Conversion is left entirely to the product type mapper; no EntityMapper is used
            // here.
            var fertType = _productTypeMapper.Map(fertilizerType);

            // FertilizerTypes is created on first use.
            if (setupModel.FertilizerTypes == null)
            {
                setupModel.FertilizerTypes = new List<ProductType>();
            }

            setupModel.FertilizerTypes.Add(fertType);

            return fertType;
        }
    }
}
