using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Working Function Mapper Merger validator interface
    /// </summary>
    public interface IWorkingFunctionMergerValidator
    {
        /// <summary>
        /// Check whether the merge is invalid for two working functions
        /// </summary>
        /// <param name="primaryWorkingFunction">primary working function</param>
        /// <param name="otherWorkingFunction">other working function</param>
        /// <returns>True if invalid merge otherwise false</returns>
        bool IsInvalidMerge(WorkingFunction primaryWorkingFunction, WorkingFunction otherWorkingFunction);
    }
}
