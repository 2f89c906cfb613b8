/*
 * Declares building product allocations from the ADAPT operation data of one logged data entry,
 * given the catalog, documents and a start date passed as a DateTime.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductAllocationMapper
    {
        IEnumerable<ProductAllocation> Map(ADM.ADM.Catalog catalog, ADM.ADM.Documents documents,
            IEnumerable<ADM.LoggedData.OperationData> operations, DateTime startDate, ADM.LoggedData.LoggedData loggedData);
    }
}
