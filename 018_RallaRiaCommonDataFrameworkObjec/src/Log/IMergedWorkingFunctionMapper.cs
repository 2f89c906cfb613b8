using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Working Function Running Map Merger interface
    /// </summary>
    public interface IMergedWorkingFunctionMapper
    {
        /// <summary>
        /// Create a new one based on working function as source
        /// </summary>
        /// <param name="workingFunction">source working function</param>
        /// <returns>merged working function</returns>
        WorkingFunction Map(WorkingFunction workingFunction);
    }
}
