/*
 * Contract for mapping IBrand items into setup-model Brand objects, either as a whole list or one
 * at a time.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IBrandMapper
	{
		List<Brand> Map(IList<IBrand> eicBrands, ISetupModel cdfSetupModel);
		Brand Map(IBrand eicBrand, ISetupModel cdfSetupModel);
	}
}
