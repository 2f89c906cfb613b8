/*
 * Contract for building WorkingData log objects in the context of a log task region and operation.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
	public interface IWorkingDataMapper
	{
		/// <summary>
		/// The list overloads start from meters or from task measurements.
		/// </summary>
		IList<WorkingData> Map(IList<IMeter> meters, ILogTaskRegion logTaskRegion, ILogOperation logOperation);
		IList<WorkingData> Map(IList<ITaskMeasurement> taskMeasurements, ILogTaskRegion logTaskRegion, ILogOperation logOperation);
		/// <summary>
		/// This overload takes a product entity and a long id chosen by the caller, and returns one
		/// WorkingData.
		/// </summary>
		WorkingData Map(UniqueEntity product, long id, ILogTaskRegion logTaskRegion, ILogOperation logOperation);
	}
}
