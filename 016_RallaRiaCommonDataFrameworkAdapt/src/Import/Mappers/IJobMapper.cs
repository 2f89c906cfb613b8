/*
 * Declares building jobs from ADAPT work orders, given the catalog, documents and already mapped
 * fields; the sequences are IEnumerable, so lists or arrays both fit.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IJobMapper
    {
        List<Job> Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.ADM.Documents documents,
            IEnumerable<AdaptApplicationDataModel.Documents.WorkOrder> workOrder, IEnumerable<Field> fields);
    }
}
