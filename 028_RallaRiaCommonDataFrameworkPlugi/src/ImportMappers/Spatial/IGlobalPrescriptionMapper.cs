/*
 * Contract that returns a list of Prescription objects for the card at the given path.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
	public interface IGlobalPrescriptionMapper
	{
		IList<Prescription> Map(string cardPath);
	}
}
