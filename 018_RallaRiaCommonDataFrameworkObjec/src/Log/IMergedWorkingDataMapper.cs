using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Merged WorkingData mapper interface
    /// </summary>
    public interface IMergedWorkingDataMapper
    {
        /// <summary>
        /// Map the source working data into the merged working data
        /// </summary>
        /// <param name="workingData">source working data</param>
        /// <returns>merged working data</returns>
        WorkingData Map(WorkingData workingData);
    }
}
