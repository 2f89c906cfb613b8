/*
 * Declares mapping of JOD.Operator objects to ADAPT Person objects, either singly or as a list,
 * with each call taking the Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {

    public interface IPersonMapper {
        Person Map(JOD.Operator @operator, Catalog catalog);
        List<Person> Map(List<JOD.Operator> operators, Catalog catalog);
    }
}
