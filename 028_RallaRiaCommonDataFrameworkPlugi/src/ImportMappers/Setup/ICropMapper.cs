/*
 * Contract for mapping ICrop items into Crop objects, either as a list or one at a time, using the
 * setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface ICropMapper
	{
		IList<Crop> Map(IList<ICrop> crops, ISetupModel cdfSetup);
		Crop Map(ICrop crop, ISetupModel cdfSetup);
	}
}
