/*
 * Decides whether two working functions must not be merged. IsInvalidMerge allows a merge only
 * when both exist and share no working-data id. Every working element of the primary must also
 * have a same-id counterpart in the other with matching width and center offset. Comparison
 * descends from elements to offsets to the source and target values of each variable number.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log {
    public class WorkingFunctionMergerValidator : IWorkingFunctionMergerValidator {
        public bool IsInvalidMerge(WorkingFunction primaryWorkingFunction, WorkingFunction otherWorkingFunction) {
            // A null other function or null WorkingData yields an empty id list, so no primary id
            // can match it.
            var otherWorkingDataIds = otherWorkingFunction?.WorkingData?.Select(y => y.Id) ?? new List<long>();

            if (primaryWorkingFunction != null && otherWorkingFunction != null) {
                // The lifted comparison is true only when primary WorkingData exists and none of
                // its ids appear in the other's; null WorkingData gives null, which is not false,
                // so the merge stays invalid.
                var doesNotMatchAtLeastOneWorkingData = primaryWorkingFunction.WorkingData?.Any(x => otherWorkingDataIds.Contains(x.Id)) == false;
                if (doesNotMatchAtLeastOneWorkingData) {
                    // The `!= false` test makes a null WorkingElements collection count as
                    // invalid, while an empty one gives Any false and allows the merge.
                    return primaryWorkingFunction.WorkingElements?.Any(we => !AreWorkingElementsEqual(we, otherWorkingFunction)) != false;
                }
            }
            // Reached when either function is null or their working data overlap.
            return true;
        }

        private bool AreWorkingElementsEqual(WorkingElement ogWorkingElement, WorkingFunction otherWorkingFunction) {
            // SingleOrDefault throws InvalidOperationException if the other function holds two
            // elements with this Id.
            var we = otherWorkingFunction?.WorkingElements?.SingleOrDefault(x => x.Id == ogWorkingElement.Id);

            if (we == null
                || !AreMatchingCenterOffset(ogWorkingElement.CenterOffset, we.CenterOffset)
                || !AreMatchingVariableNumber(ogWorkingElement.Width, we.Width)
                || ogWorkingElement.Id != we.Id
                ) {
                return false;
            }

            return true;
        }

        private bool AreMatchingCenterOffset(Offset primaryOffest, Offset otherOffset) {
            // Two missing offsets count as equal, but only one missing does not.
            if (primaryOffest == null && otherOffset == null) {
                return true;
            }
            if (primaryOffest == null || otherOffset == null) {
                return false;
            }

            if (AreMatchingVariableNumber(primaryOffest.Height, otherOffset.Height)
                && AreMatchingVariableNumber(primaryOffest.InlineOffset, otherOffset.InlineOffset)
                && AreMatchingVariableNumber(primaryOffest.LateralOffset, otherOffset.LateralOffset)
                ) {
                return true;
            }
            return false;
        }

        private bool AreMatchingVariableNumber(VariableNumber primaryVariableNumber, VariableNumber otherVariableNumber) {
            // Null-conditional access makes two null numbers compare equal, since both sides then
            // evaluate to null.
            if (primaryVariableNumber?.SourceValue == otherVariableNumber?.SourceValue
                && primaryVariableNumber?.TargetValue == otherVariableNumber?.TargetValue) {
                return true;
            }
            return false;
        }
    }
}
