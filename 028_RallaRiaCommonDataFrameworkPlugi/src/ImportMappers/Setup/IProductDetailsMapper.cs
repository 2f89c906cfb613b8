/*
 * Contract that maps a list of IProductDetail items into ProductDetails objects, using the setup
 * model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IProductDetailsMapper
	{
		List<ProductDetails> Map(IList<IProductDetail> productDetails, ISetupModel setupModel);
	}
}
