using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;


namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Merged WorkingElement running mapper interface
    /// </summary>
    public interface IMergedWorkingElementsMapper
    {
        /// <summary>
        /// Map the working element property running along with respect to other properties which has been mapped
        /// </summary>
        /// <param name="primaryWorkingFunction">source working function</param>
        /// <param name="otherWorkingFunction">other working function</param>
        /// <param name="newWorkingDatas">merged working datas</param>
        /// <returns>merged working element</returns>
        IEnumerable<WorkingElement> Map(WorkingFunction primaryWorkingFunction, WorkingFunction otherWorkingFunction, List<WorkingData> newWorkingDatas);
    }
}
