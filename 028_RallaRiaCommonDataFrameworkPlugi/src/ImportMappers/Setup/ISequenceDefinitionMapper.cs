/*
 * Contract for mapping ISequence items into SequenceDefinition objects, either one at a time or as
 * a whole list, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface ISequenceDefinitionMapper
	{
		SequenceDefinition Map(ISequence sequence, ISetupModel setupModel);
		List<SequenceDefinition> Map(IList<ISequence> sequences, ISetupModel setupModel);
	}
}
