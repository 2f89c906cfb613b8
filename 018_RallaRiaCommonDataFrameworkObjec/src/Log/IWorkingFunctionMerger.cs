using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Working Function Mapper merger interface
    /// </summary>
    public interface IWorkingFunctionMerger
    {
        /// <summary>
        /// Merge working function time range periods, applying default merge options.
        /// </summary>
        /// <param name="primaryWorkingFunction">Working function to merge into.</param>
        /// <param name="otherWorkingFunction">Working function to merge data from.</param>
        /// <returns>Updated working function.</returns>
        WorkingFunction MergeWorkingFunction(WorkingFunction primaryWorkingFunction, WorkingFunction otherWorkingFunction);

        /// <summary>
        /// Merge working function time range periods, applying merge options.
        /// </summary>
        /// <param name="primaryWorkingFunction">Working function to merge into.</param>
        /// <param name="mergeOptions">Merge options.</param>
        /// <returns>Updated working function.</returns>
        WorkingFunction MergeWorkingFunction(WorkingFunction primaryWorkingFunction, MergeOptions mergeOptions);
    }
}
