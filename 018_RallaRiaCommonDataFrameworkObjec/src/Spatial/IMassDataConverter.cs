using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// IMassDataConverter
    /// </summary>
    public interface IMassDataConverter
    {
        /// <summary>
        /// Convert Blob Unit type to double
        /// </summary>
        /// <param name="massWorkingData">Mass working data</param>
        /// <param name="rankStream">rank stream</param>
        /// <returns>Converted working data</returns>
        WorkingData Convert(WorkingData massWorkingData, RankStream rankStream);
    }
}
