using System.Collections.Generic;

using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Merged Working Element Running Map Updater interface
    /// </summary>
    public interface IMergedRankWorkingElementUpdater
    {
        /// <summary>
        /// Update working element's rank property because rank are created maped after working element has been mapped
        /// </summary>
        /// <param name="primaryWorkingFunction">source working function</param>
        /// <param name="newRanks">merged ranks</param>
        /// <param name="newWorkingElements">merged working elements</param>
        /// <param name="newWorkingDatas">merged working datas</param>
        /// <returns>merged working element</returns>
        List<WorkingElement> UpdateWorkingElementRank(WorkingFunction primaryWorkingFunction, List<Rank> newRanks, List<WorkingElement> newWorkingElements, List<WorkingData> newWorkingDatas);
    }
}
