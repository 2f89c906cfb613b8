/*
 * Builds the working elements for a merged working function. Each element of the primary function
 * is mapped to a new element, then linked to the new working data whose Ids appear either on that
 * primary element or on the other function's element with the same Id. Links are added in both
 * directions, so each element lists its data and each data lists its elements. Results are
 * produced lazily with yield, so nothing is mapped or linked until the caller enumerates them;
 * WorkingFunctionMerger does this with ToList.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Extensions;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    public class MergedWorkingElementsMapper : IMergedWorkingElementsMapper
    {
        private readonly IMergedWorkingElementMapper _workingElemenetMapper;

        public MergedWorkingElementsMapper() : this(new MergedWorkingElementMapper())
        {
        }

        public MergedWorkingElementsMapper(IMergedWorkingElementMapper workingElemenetMapper)
        {
            _workingElemenetMapper = workingElemenetMapper;
        }

        /// <summary>
        /// Yields nothing when either function or its WorkingElements is null. So when the other
        /// function has no elements, the primary elements are dropped too.
        /// </summary>
        public IEnumerable<WorkingElement> Map(WorkingFunction primaryWorkingFunction, WorkingFunction otherWorkingFunction, List<WorkingData> newWorkingDatas)
        {
            if (primaryWorkingFunction?.WorkingElements != null)
            {
                if (otherWorkingFunction?.WorkingElements == null)
                {
                    yield break;
                }

                foreach (var workingElement in primaryWorkingFunction.WorkingElements)
                {
                    // Returns null when no other element shares this Id, and only the primary
                    // element's data Ids are then used. SingleOrDefault throws if two or more
                    // share it.
                    var matchingWorkingElement = otherWorkingFunction.WorkingElements.SingleOrDefault(x => x?.Id == workingElement.Id);
                    var newWorkingElement = _workingElemenetMapper.Map(workingElement);
                    // A primary element that the single-element mapper turns into null is skipped
                    // entirely and gets no data links.
                    if (newWorkingElement != null)
                    {
                        foreach (var workingDataId in GetWorkingDataIds(workingElement, matchingWorkingElement))
                        {
                            // Ids with no matching new working data are skipped. More than one
                            // match makes SingleOrDefault throw.
                            var newWorkData = newWorkingDatas.SingleOrDefault(x => x.Id == workingDataId);
                            if (newWorkData != null)
                            {
                                // Both sides are extended with Concat, so each holds a reference
                                // to the other.
                                newWorkingElement.WorkingData = newWorkingElement.WorkingData.Concat(newWorkData);
                                newWorkData.WorkingElements = newWorkData.WorkingElements.Concat(newWorkingElement);
                            }
                        }
                        yield return newWorkingElement;
                    }
                }
            }
        }

        private IEnumerable<long> GetWorkingDataIds(WorkingElement workingElement, WorkingElement matchingWorkingElement)
        {
            // Example: primary element data Ids [1, 2] and matching element Ids [2, 3] give [1, 2,
            // 2, 3]. Duplicates are kept, so data 2 is looked up and linked twice.
            var primaryWorkingDataIds = workingElement?.WorkingData?.Select(x => x.Id) ?? new List<long>();
            var otherWorkingDataIds = matchingWorkingElement?.WorkingData?.Select(x => x.Id) ?? new List<long>();
            return primaryWorkingDataIds.Concat(otherWorkingDataIds);
        }
    }
}
