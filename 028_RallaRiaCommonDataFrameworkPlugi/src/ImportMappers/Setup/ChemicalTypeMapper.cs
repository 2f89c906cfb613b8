/*
 * Maps imported product-type records for chemicals onto framework ProductType objects kept in the
 * setup model's ChemicalTypes list. Lookup is by ID through FindChemicalType, and a found instance
 * is returned as is. A miss makes the product type mapper build a new ProductType, which is
 * appended to ChemicalTypes, created on first use, and then returned.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public class ChemicalTypeMapper : IChemicalTypeMapper
	{
		private readonly IProductTypeMapper _productTypeMapper;

		/// <summary>
		/// The default constructor uses the concrete ProductTypeMapper; the other accepts any
		/// IProductTypeMapper.
		/// </summary>
		public ChemicalTypeMapper() : this(new ProductTypeMapper())
		{ }

		public ChemicalTypeMapper(IProductTypeMapper productTypeMapper)
		{
			_productTypeMapper = productTypeMapper;
		}

		public List<ProductType> Map(IList<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IProductType> eicChemicalTypes, ISetupModel cdfSetupModel)
		{
			if(eicChemicalTypes == null) {
				return new List<ProductType>();
			}

			// Map each of the chemical types and add it the result
			return eicChemicalTypes.Select(p => Map(p, cdfSetupModel)).ToList();
		}

		public ProductType Map(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IProductType eicChemicalType, ISetupModel cdfSetupModel)
		{
			if (eicChemicalType == null) {
				// A null type maps to null, which is what ChemicalMapper receives when a chemical
				// has no type.
				return null;
			}

			// Get the product type from the common data framework setup model
			var cdfChemicalType = cdfSetupModel.FindChemicalType(eicChemicalType.ID);

			return cdfChemicalType ?? CreateAndAddChemicalType(eicChemicalType, cdfSetupModel);
		}

		private ProductType CreateAndAddChemicalType(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IProductType eicChemicalType, ISetupModel cdfSetupModel)
		{
			var cdfChemicalType = _productTypeMapper.Map(eicChemicalType);

			if (cdfSetupModel.ChemicalTypes == null) {
				cdfSetupModel.ChemicalTypes = new List<ProductType>();
			}
			cdfSetupModel.ChemicalTypes.Add(cdfChemicalType);
			return cdfChemicalType;
		}
	}
}
