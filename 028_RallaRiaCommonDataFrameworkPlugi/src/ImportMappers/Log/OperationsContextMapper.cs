/*
 * Wraps the product allocations computed for a list of log operations in an OperationsContext. All
 * mapping work is left to the product allocation mapper.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class OperationsContextMapper : IOperationsContextMapper
    {
        private readonly IProductAllocationMapper _productAllocationMapper;

        /// <summary>
        /// Uses a default ProductAllocationMapper, while the other constructor accepts any
        /// implementation.
        /// </summary>
        public OperationsContextMapper()
            : this(new ProductAllocationMapper())
        {
        }

        public OperationsContextMapper(IProductAllocationMapper productAllocationMapper)
        {
            _productAllocationMapper = productAllocationMapper;
        }

        public OperationsContext Map(IList<ILogOperation> logOperations,
            ISetupModel setup,
            Frame frame,
            EquipmentDynamicsSettings equipmentDynamicsSettings)
        {
            // A null operation list gives a null context rather than one with empty allocations.
            // An empty list is still passed to the allocation mapper.
            if (logOperations == null)
            {
                return null;
            }

            return new OperationsContext
            {
                ProductAllocations = _productAllocationMapper.Map(logOperations, setup, frame, equipmentDynamicsSettings)
            };
        }
    }
}
