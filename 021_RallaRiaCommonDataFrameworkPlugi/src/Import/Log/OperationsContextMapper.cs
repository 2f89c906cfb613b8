using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Maps the session's operations context: its product allocations, through the product allocation mapper.
    /// </summary>
    public class OperationsContextMapper : IOperationsContextMapper
    {
        private readonly IProductAllocationMapper _productAllocationMapper;

        public OperationsContextMapper() : this(new ProductAllocationMapper()) { }

        public OperationsContextMapper(IProductAllocationMapper productAllocationMapper)
        {
            _productAllocationMapper = productAllocationMapper;
        }

        public ObjectModel.Log.OperationsContext Map(CardModel.Models.Protobuf.session.OperationsContext operationsContext,
            ReferenceDataContext referenceDataContext, List<WorkingFunction> workingFunctions, ImportSettings importSettings)
        {
            // A missing operations context maps to null rather than to an empty context.
            if (operationsContext == null)
            {
                return null;
            }
            // Only product allocations are carried over, passed with the reference data, working
            // functions and import settings they are resolved against.
            return new ObjectModel.Log.OperationsContext
            {
                ProductAllocations = _productAllocationMapper.Map(operationsContext.prod_alloc, referenceDataContext, workingFunctions, importSettings)
            };
        }
    }
}
