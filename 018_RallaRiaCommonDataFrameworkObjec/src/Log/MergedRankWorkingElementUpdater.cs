/*
 * Fills the empty collections of newly mapped ranks from the primary working function. For each
 * new rank, the new working elements that the primary rank with the same Id lists are attached to
 * it and pointed back at it, and their working data are added. Working data with no working
 * elements are then added to every rank. All additions skip any working data whose Id the rank
 * already holds.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Extensions;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Updates Working Element ranks against the primary working function
    /// </summary>
    public class MergedRankWorkingElementUpdater : IMergedRankWorkingElementUpdater
    {
        public List<WorkingElement> UpdateWorkingElementRank(WorkingFunction primaryWorkingFunction,
            List<Rank> newRanks,
            List<WorkingElement> newWorkingElements, List<WorkingData> newWorkingDatas)
        {
            // Only these three arguments are guarded; newWorkingDatas is enumerated once the guard
            // passes.
            if (newWorkingElements == null || newRanks == null || primaryWorkingFunction?.Ranks == null)
            {
                return newWorkingElements;
            }

            // Every element is tested against every rank, so an element joins each new rank whose
            // primary counterpart lists it.
            foreach (var rank in newRanks)
            {
                foreach (var newWorkingElement in newWorkingElements)
                {
                    UpdateRank(primaryWorkingFunction, rank, newWorkingElement);
                }

                //Update rank with non working element machine working data
                foreach (var machineWorkingData in newWorkingDatas
                    .Where(x => x.WorkingElements == null || x.WorkingElements.Any() == false))
                {
                    // Dedup by Id: if a rank holds data Ids 1 and 2, machine data with Id 2 is
                    // skipped and Id 3 is added.
                    if (rank.WorkingData.All(wd => wd.Id != machineWorkingData.Id))
                    {
                        rank.WorkingData = rank.WorkingData
                            .Concat(machineWorkingData);
                    }
                }
            }

            return newWorkingElements;
        }

        private void UpdateRank(WorkingFunction primaryWorkingFunction, 
            Rank rank,
            WorkingElement newWorkingElement)
        {
            // Ranks are matched by Id; if the primary function repeats an Id, only the first rank
            // counts.
            var r = primaryWorkingFunction.Ranks.FirstOrDefault(x => x.Id == rank.Id);
            // The element is attached only if the matching primary rank lists an element with the
            // same Id.
            if (r == null || r.WorkingElements.Any(x => x.Id == newWorkingElement.Id) == false)
            {
                return;
            }

            // ParentRank points to the new rank, not to the primary one.
            newWorkingElement.ParentRank = rank;
            rank.WorkingElements = rank.WorkingElements.Concat(newWorkingElement);

            // Only data already on the element at this point is carried to the rank, again
            // skipping Ids the rank holds.
            foreach (var workingData in newWorkingElement.WorkingData)
            {
                if (rank.WorkingData.All(wd => wd.Id != workingData.Id))
                {
                    rank.WorkingData = rank.WorkingData
                        .Concat(workingData);
                }
            }
        }
    }
}
