using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// IFlowBasedToMassBasedDataConverter
    /// </summary>
    public interface IFlowBasedToMassBasedDataConverter
    {
        /// <summary>
        /// Convert flow based working information to mass based working data
        /// </summary>
        /// <param name="workingData">Working data</param>
        /// <param name="id">id</param>
        /// <param name="endOfStreamTime">End of stream time</param>
        /// <param name="samplingFrequency">Sampling Frequency</param>
        /// <returns>Mass based working data</returns>
        WorkingData Convert(WorkingData workingData, int id, long endOfStreamTime, int? samplingFrequency = 1);

        /// <summary>
        /// Convert Blob Unit type to double
        /// </summary>
        /// <param name="workingData">Working data</param>
        /// <param name="id">id</param>
        /// <param name="stream">rank stream</param>
        /// <returns>Converted working data</returns>
        WorkingData Convert(WorkingData workingData, int id, RankStream stream);
    }
}
