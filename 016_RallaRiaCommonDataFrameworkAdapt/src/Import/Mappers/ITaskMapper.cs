/*
 * Declares building Tasks from ADAPT work documents, taking documents first and catalog second,
 * the reverse of the job task mapper's order.
 */
using System.Collections.Generic;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ITaskMapper
    {
        List<Task> Map(AdaptApplicationDataModel.ADM.Documents documents, AdaptApplicationDataModel.ADM.Catalog catalog, IEnumerable<AdaptApplicationDataModel.Documents.WorkOrder> workOrders);

        /// <summary>
        /// This overload takes a single WorkItem and returns one Task.
        /// </summary>
        Task Map(AdaptApplicationDataModel.ADM.Documents documents, AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.Documents.WorkItem workOrders);
    }
}
