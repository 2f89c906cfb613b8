/*
 * Declares mapping of ADAPT AbCurve objects to JOD.ABCurve, either singly or as a list, with each
 * call taking the Catalog and a list of JOD.Field.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
    public interface IAbCurveMapper {
        List<JOD.ABCurve> Map(List<AbCurve> adaptAbCurve, Catalog catalog, List<JOD.Field> fields);
        JOD.ABCurve  Map(AbCurve adaptAbCurve, Catalog catalog, List<JOD.Field> fields);
    }
}
