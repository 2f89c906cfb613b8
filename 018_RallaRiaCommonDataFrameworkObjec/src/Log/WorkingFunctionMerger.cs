/*
 * Merges working functions in two ways. The two-function overload checks the pair with a validator
 * and then builds a new function from a shallow copy of the primary. It combines working data from
 * both functions, maps ranks and elements, and fixes up element ranks and parent/child links. The
 * options overload instead changes the primary in place. It copies working data from data
 * collection functions whose representation DomainId is requested and not already present, adding
 * it to the primary's WorkingData and to each of its ranks.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    public class WorkingFunctionMerger : IWorkingFunctionMerger
    {
        private readonly IMergedWorkingFunctionMapper _workingFunctionMapper;
        private readonly IMergedWorkingDataMapper _workingDataMapper;
        private readonly IMergedWorkingElementsMapper _workingElementsMapper;
        private readonly IMergedWorkingElementParentUpdater _mergedWorkingElementParentUpdater;
        private readonly IWorkingFunctionMergerValidator _workingFunctionMergerValidator;
        private readonly IMergedRankMapper _mergedRankMapper;
        private readonly IMergedRankWorkingElementUpdater _mergedRankWorkingElementUpdater;

        /// <summary>
        /// Wires the default implementations. The other constructor lets callers inject their own
        /// collaborators.
        /// </summary>
        public WorkingFunctionMerger() : this(new MergedWorkingFunctionMapper(),
            new MergedWorkingDataMapper(),
            new MergedWorkingElementsMapper(),
            new MergedWorkingElementParentUpdater(),
            new WorkingFunctionMergerValidator(),
            new MergedRankMapper(),
            new MergedRankWorkingElementUpdater())
        {
        }

        public WorkingFunctionMerger(IMergedWorkingFunctionMapper workingFunctionMapper,
            IMergedWorkingDataMapper workingDataMapper, IMergedWorkingElementsMapper workingElementsMapper,
            IMergedWorkingElementParentUpdater mergedWorkingElementParentUpdater,
            IWorkingFunctionMergerValidator workingFunctionMergerValidator, IMergedRankMapper mergedRankMapper,
            IMergedRankWorkingElementUpdater mergedRankWorkingElementUpdater)
        {
            _workingFunctionMapper = workingFunctionMapper;
            _workingDataMapper = workingDataMapper;
            _workingElementsMapper = workingElementsMapper;
            _mergedWorkingElementParentUpdater = mergedWorkingElementParentUpdater;
            _workingFunctionMergerValidator = workingFunctionMergerValidator;
            _mergedRankMapper = mergedRankMapper;
            _mergedRankWorkingElementUpdater = mergedRankWorkingElementUpdater;
        }

        public WorkingFunction MergeWorkingFunction(WorkingFunction primaryWorkingFunction, WorkingFunction otherWorkingFunction)
        {
            // When the validator rejects the pair, the primary instance is returned as is and no
            // copy is made.
            if (_workingFunctionMergerValidator.IsInvalidMerge(primaryWorkingFunction, otherWorkingFunction))
            {
                return primaryWorkingFunction;
            }

            // The mapped copy is created first, then its elements, data and ranks are replaced by
            // AddWorkingElementsAndData.
            var newWorkingFunction = _workingFunctionMapper.Map(primaryWorkingFunction);
            AddWorkingElementsAndData(newWorkingFunction, primaryWorkingFunction, otherWorkingFunction);

            return newWorkingFunction;
        }

        /// <summary>
        /// Unlike the other overload, this one mutates and returns the same primary instance.
        /// </summary>
        public WorkingFunction MergeWorkingFunction(WorkingFunction primaryWorkingFunction,
            MergeOptions mergeOptions)
        {
            if (SkipMerge(primaryWorkingFunction, mergeOptions))
            {
                return primaryWorkingFunction;
            }

            // Lazy query that keeps only working data with a representation whose DomainId is in
            // RepresentationsToCopy. The Representation null check also guarantees that Contains
            // can read wd.Representation.
            var workingData = mergeOptions.DataCollectionWorkingFunctions.SelectMany(dc =>
                dc.WorkingData.Where(wd => wd.Representation != null &&
                                           mergeOptions.RepresentationsToCopy.Any(r => r.DomainId == wd.Representation.DomainId))
            );

            // Example: two data collection functions each hold air temperature data and the
            // primary has none. Grouping by DomainId keeps only the first, so one mapped copy is
            // added. ToList runs the mapper once, so the primary and all ranks share the same
            // copies.
            var workingDataToCopy = workingData
                .Where(wd => !Contains(primaryWorkingFunction.WorkingData, wd))
                .GroupBy(wd => wd.Representation.DomainId)
                .Select(g => _workingDataMapper.Map(g.First()))
                .ToList();

            primaryWorkingFunction.WorkingData = primaryWorkingFunction.WorkingData.Concat(workingDataToCopy).ToList();

            // Each rank is changed in place and receives the shared copies, except those whose
            // DomainId the rank already holds.
            primaryWorkingFunction.Ranks = primaryWorkingFunction.Ranks.Select(r => CopyWorkingDataToRank(r, workingDataToCopy)).ToList();

            return primaryWorkingFunction;
        }

        private static bool SkipMerge(WorkingFunction primaryWorkingFunction, MergeOptions mergeOptions)
        {
            // Also skips when the primary has no WorkingData or Ranks, since both are extended
            // below.
            return primaryWorkingFunction?.WorkingData == null || primaryWorkingFunction?.Ranks == null ||
                   mergeOptions == null || mergeOptions.DataCollectionWorkingFunctions.IsNullOrEmpty() ||
                   mergeOptions.RepresentationsToCopy.IsNullOrEmpty();
        }

        private static Rank CopyWorkingDataToRank(Rank rank, IEnumerable<WorkingData> workingData)
        {
            var workingDataToCopy = workingData.Where(wd => !Contains(rank.WorkingData, wd));
            rank.WorkingData = rank.WorkingData.Concat(workingDataToCopy).ToList();
            return rank;
        }

        private static bool Contains(IEnumerable<WorkingData> workingDatas, WorkingData wd)
        {
            // Matching is by representation DomainId alone. Existing entries without a
            // representation never match, so they never block a copy.
            return workingDatas.Any(pwd =>
                pwd.Representation != null &&
                pwd.Representation.DomainId == wd.Representation.DomainId);
        }

        private void AddWorkingElementsAndData(WorkingFunction newWorkingFunction,
            WorkingFunction primaryWorkingFunction, WorkingFunction otherWorkingFunction)
        {
            // Working data is mapped first because the elements mapper links elements to these new
            // instances by Id. Ranks come from the primary only. The rank updater and then the
            // parent updater each replace the element list with the list they return.
            var newWorkingDatas = MergeWorkingDatas(primaryWorkingFunction, otherWorkingFunction).Select(x => _workingDataMapper.Map(x)).ToList();
            var newRanks = _mergedRankMapper.Map(primaryWorkingFunction).ToList();
            var wkEles = _workingElementsMapper.Map(primaryWorkingFunction, otherWorkingFunction, newWorkingDatas).ToList();
            wkEles = _mergedRankWorkingElementUpdater.UpdateWorkingElementRank(primaryWorkingFunction, newRanks, wkEles, newWorkingDatas);
            wkEles = _mergedWorkingElementParentUpdater.UpdateParentChildElements(primaryWorkingFunction, wkEles);

            newWorkingFunction.WorkingElements = wkEles;
            newWorkingFunction.WorkingData = newWorkingDatas;
            newWorkingFunction.Ranks = newRanks;
        }

        private static IEnumerable<WorkingData> MergeWorkingDatas(WorkingFunction primaryWorkingFunction, WorkingFunction otherWorkingFunction)
        {
            // Null functions or data lists count as empty. Primary data comes first, and
            // duplicates between the two are not removed.
            var p = primaryWorkingFunction?.WorkingData ?? new List<WorkingData>();
            var o = otherWorkingFunction?.WorkingData ?? new List<WorkingData>();

            return p.Concat(o);
        }
    }
}
