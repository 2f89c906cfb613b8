/*
 * Converts an ADAPT load into a log load, or returns null when given null.
 */
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class LoadMapper : ILoadMapper
	{
		public Load Map(AgGateway.ADAPT.ApplicationDataModel.LoggedData.Load load)
		{
			if (load == null)
			{
				return null;
			}
			var result = 0;
			// A load number that is not an integer, such as "A7" or null, leaves Number at 0.
			int.TryParse(load.LoadNumber, out result);
			return new Load
			{
				ID = load.Id.FindRallaRiaId(),
				Name = load.Description,
				Number = result
			};
		}
	}
}
