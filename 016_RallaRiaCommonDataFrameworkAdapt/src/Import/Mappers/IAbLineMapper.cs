/*
 * Declares mapping of ADAPT AbLine objects to JOD.ABLine, either singly or as a list, with each
 * call taking the Catalog and a list of JOD.Field.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
    public interface IAbLineMapper {
        List<JOD.ABLine> Map(List<AbLine> adaptAbLines, Catalog catalog, List<JOD.Field> fields);
        JOD.ABLine  Map(AbLine adaptAbLine, Catalog catalog, List<JOD.Field> fields);
    }
}
