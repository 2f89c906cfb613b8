/*
 * Declares conversion of a list of ADAPT notes into job instructions, returned as a list.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IJobNoteMapper
    {
        List<JobInstruction> Map(List<AdaptApplicationDataModel.Notes.Note> notes);
    }
}
