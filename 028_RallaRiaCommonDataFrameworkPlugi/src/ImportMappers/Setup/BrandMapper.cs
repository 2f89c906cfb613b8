/*
 * Turns imported brand records into framework Brand objects kept in the setup model. Each brand is
 * first looked up by ID through FindBrand, and a found instance is returned as is; only when the
 * lookup yields null is a new Brand built by the entity mapper and appended to the model's Brands
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using IBrand = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IBrand;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public class BrandMapper : IBrandMapper
	{
		private readonly EntityMapper _entityMapper;

		public BrandMapper()
		{
			_entityMapper = new EntityMapper();
		}

		public List<Brand> Map(IList<IBrand> brands, ISetupModel cdfSetupModel)
		{
			// A null input list yields null here, not an empty list as in the other mappers.
			if (brands == null) {
				return null;
			}

			// Map each of the brands
			return brands.Select(b => Map(b, cdfSetupModel)).ToList();
		}

		public Brand Map(IBrand eicBrand, ISetupModel cdfSetupModel)
		{
			if (eicBrand == null) {
				return null;
			}

			// Get the brand from the common data framework setup model
			var cdfBrand = cdfSetupModel.FindBrand(eicBrand.ID);

			return cdfBrand ?? CreateAndAddBrand(eicBrand, cdfSetupModel);
		}

		private Brand CreateAndAddBrand(IBrand eicBrand, ISetupModel cdfSetupModel)
		{
			var cdfBrand = CreateBrand(eicBrand);

			if (cdfSetupModel.Brands == null) {
				// Brands is created on first use so the first new brand can be added.
				cdfSetupModel.Brands = new List<Brand>();
			}
			cdfSetupModel.Brands.Add(cdfBrand);
			return cdfBrand;
		}

		private Brand CreateBrand(IBrand eicBrand)
		{
			//Try to map the brand
			var cdfBrand = _entityMapper.Map<Brand>(eicBrand);
			
			// A RefID of -1 is stored as 0; any other value, for example 42, is copied unchanged.
			cdfBrand.ReferenceId = (eicBrand.RefID != -1) ? eicBrand.RefID : 0;
			cdfBrand.ReferenceIdSpecified = true;
			return cdfBrand;
		}
	}
}
