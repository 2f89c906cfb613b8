/*
 * Declares two calls over a CDF.SessionContext. One returns nothing and receives the Catalog. The
 * other returns OperationData for a logged data reference id and a start time.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using System;
using System.Collections.Generic;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IOperationDataMapper {
        void MapSetupDataToCatalog(Catalog catalog, CDF.SessionContext session);
        /// <summary>
        /// loadId is nullable, so callers can pass no load.
        /// </summary>
        IEnumerable<OperationData> Map(Catalog catalog, Documents documents, CDF.SessionContext sessionContext, int loggedDataReferenceId, DateTime startTime, int? loadId);
    }
}
