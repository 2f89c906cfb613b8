using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// The production allocation merger.
    /// </summary>
    public interface IProductionAllocationMerger
    {
        /// <summary>
        /// Merge working function time range periods, applying default merge options.
        /// </summary>
        /// <param name="productAllocation">Production allocation to merge into.</param>
        /// <param name="otherWorkingFunction">Working function to merge data from.</param>
        /// <returns>Updated production allocation.</returns>
        ProductAllocation Merge(ProductAllocation productAllocation, WorkingFunction otherWorkingFunction);

        /// <summary>
        /// Merge working function time range periods, applying merge options.
        /// </summary>
        /// <param name="productAllocation">Production allocation to merge into.</param>
        /// <param name="mergeOptions">Merge options.</param>
        /// <returns>Updated production allocation.</returns>
        ProductAllocation Merge(ProductAllocation productAllocation, MergeOptions mergeOptions);
    }
}
