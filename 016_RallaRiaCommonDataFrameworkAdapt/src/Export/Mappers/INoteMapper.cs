/*
 * Declares two ways to build lists of ADAPT Note objects: from JOD.JobInstruction objects with the
 * Catalog, or from a single comment string.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface INoteMapper {
        List<Note> Map(List<JOD.JobInstruction> jobInstructions, Catalog catalog);
        List<Note> Map(string comment);
    }
}
