/*
 * Declares one call that takes the whole object model, the Catalog and the ADAPT Documents and
 * returns a sequence of LoggedData. Here JOD aliases the ObjectModel root namespace.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using JOD = RallaRia.CommonDataFramework.ObjectModel;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {

    public interface ILoggedDataMapper {
        IEnumerable<LoggedData> Map(JOD.IObjectModel objectModel, Catalog catalog, Documents documents);
    }
}
