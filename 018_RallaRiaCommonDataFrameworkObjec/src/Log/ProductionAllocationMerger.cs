/*
 * Merges a product allocation's working function with either another working function or a set of
 * merge options, handing the merge itself to an injected working-function merger. The
 * working-function overload builds a new allocation and rebuilds its equipment data uses from the
 * merged function. The options overload updates the given allocation in place. Both return null
 * for a null allocation.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    public class ProductionAllocationMerger : IProductionAllocationMerger
    {
        private readonly IWorkingFunctionMerger _workingFunctionMerger;
        private readonly IMergedOpEquipmentDataUseMapper _mergedOpEquipmentDataUseMapper;

        /// <summary>
        /// Wires up the default merger and mapper implementations.
        /// </summary>
        public ProductionAllocationMerger()
            : this(new WorkingFunctionMerger(), new MergedOpEquipmentDataUseMapperMapper())
        {
        }

        public ProductionAllocationMerger(IWorkingFunctionMerger workingFunctionMerger, IMergedOpEquipmentDataUseMapper mergedOpEquipmentDataUseMapper)
        {
            _workingFunctionMerger = workingFunctionMerger;
            _mergedOpEquipmentDataUseMapper = mergedOpEquipmentDataUseMapper;
        }

        public ProductAllocation Merge(ProductAllocation productAllocation, WorkingFunction otherWorkingFunction)
        {
            if (productAllocation == null)
            {
                return null;
            }

            WorkingFunction mergedWorkingFunction =
                _workingFunctionMerger.MergeWorkingFunction(productAllocation.WorkingFunction, otherWorkingFunction);
            
            // Crop, settings and products are carried over as they are, while equipment data uses
            // are derived from the merged function rather than taken from the input.
            return new ProductAllocation
            {
                Crop = productAllocation.Crop,
                EquipmentDynamicsSettings = productAllocation.EquipmentDynamicsSettings,
                Products = productAllocation.Products,
                WorkingFunction = mergedWorkingFunction,
                EquipmentDataUses = _mergedOpEquipmentDataUseMapper.Map(mergedWorkingFunction),
            };
        }

        public ProductAllocation Merge(ProductAllocation productAllocation, MergeOptions mergeOptions)
        {
            if (productAllocation == null)
            {
                return null;
            }

            // Changes the caller's allocation and leaves its EquipmentDataUses untouched, unlike
            // the other overload, which rebuilds them.
            productAllocation.WorkingFunction =
                _workingFunctionMerger.MergeWorkingFunction(productAllocation.WorkingFunction, mergeOptions);

            return productAllocation;
        }
    }
}
