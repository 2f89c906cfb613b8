/*
 * Contract for building CropVariety objects: the list form starts from crops rather than
 * varieties, and the single form also needs the parent Crop.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface ICropVarietyMapper
	{
		List<CropVariety> Map(IList<ICrop> crops, ISetupModel setupModel);
		CropVariety Map(ICropVariety cropVariety, Crop crop, ISetupModel setupModel);
	}
}
