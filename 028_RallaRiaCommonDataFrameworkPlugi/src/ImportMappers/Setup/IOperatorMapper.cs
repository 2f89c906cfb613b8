/*
 * Contract for mapping IOperator items into Operator objects, either one at a time or as a whole
 * list, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IOperatorMapper
	{
		Operator Map(IOperator operatorType, ISetupModel setupModel);
		List<Operator> Map(IList<IOperator> operatorTypes, ISetupModel setupModel);
	}
}
