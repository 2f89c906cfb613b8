/*
 * Contract mapping SequenceDefinition objects to ISequence results, either one at a time or as a
 * whole list, with each call receiving the ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface ISequenceDefinitionMapper
    {
        ISequence Map(SequenceDefinition sequenceDefinition, ISetup setup);
        IList<ISequence> Map(IList<SequenceDefinition> sequenceDefinitions, ISetup setup);
    }
}
