/*
 * Maps a list of framework JobInstruction objects to RCD IJobNote objects, with an ISetup passed
 * alongside.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IJobNoteMapper
    {
        IList<IJobNote> Map(IList<JobInstruction> jobInstructions, ISetup setup);
    }
}
