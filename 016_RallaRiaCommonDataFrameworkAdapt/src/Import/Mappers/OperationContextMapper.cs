/*
 * Builds an OperationsContext whose product allocations come from the injected product-allocation
 * mapper. That mapper receives the catalog, documents, operation data and the start time of the
 * logged data.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class OperationContextMapper : IOperationContextMapper
    {
        private readonly IProductAllocationMapper _productAllocationMapper;

        public OperationContextMapper() : this(new ProductAllocationMapper()) { }

        public OperationContextMapper(IProductAllocationMapper productAllocationMapper)
        {
            _productAllocationMapper = productAllocationMapper;
        }

        public OperationsContext Map(Catalog catalog, Documents documents, LoggedData loggedData)
        {
            // The start time is the earliest TimeStamp1 among TimeSpan scopes. With no such scopes
            // it stays at DateTime.MinValue. A scope lacking TimeStamp1 also contributes
            // DateTime.MinValue through GetValueOrDefault, which then wins the Min.
            var timeStamp = new DateTime();
            var timeSpanScopes = loggedData.TimeScopes.Where(x => x.DateContext == DateContextEnum.TimeSpan).ToList();
            if (timeSpanScopes.Any())
            {
                timeStamp = timeSpanScopes.Select(x => x.TimeStamp1.GetValueOrDefault()).Min();
            }
            var productAllocations = _productAllocationMapper.Map(catalog, documents, loggedData.OperationData, timeStamp, loggedData);
            return new OperationsContext { ProductAllocations = productAllocations };
        }
    }
}
