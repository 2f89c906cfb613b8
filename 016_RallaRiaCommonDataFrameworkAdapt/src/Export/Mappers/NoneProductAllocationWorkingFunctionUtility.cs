/*
 * Finds the product allocation working function of the first hitch frame in the session's
 * equipment model. It maps that function with the merged working function mapper and returns it as
 * a one-item list. The returned function has its working elements and working data replaced by
 * empty lists, so only the function itself is carried.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class NoneProductAllocationWorkingFunctionUtility : INoneProductAllocationWorkingFunctionUtility
    {
        private readonly IMergedWorkingFunctionMapper _mergedWorkingFunctionMapper;

        public NoneProductAllocationWorkingFunctionUtility()
            : this(new MergedWorkingFunctionMapper())
        {
        }

        public NoneProductAllocationWorkingFunctionUtility(IMergedWorkingFunctionMapper mergedWorkingFunctionMapper)
        {
            _mergedWorkingFunctionMapper = mergedWorkingFunctionMapper;
        }

        public List<WorkingFunction> GetOtherTypeWorkingFunctions(SessionContext sessionContext)
        {
            // Only hitch frames with at least one working function are searched, and the first
            // product allocation function in frame order wins. A null session context or equipment
            // model makes the whole expression null, which gives an empty list below.
            var frontRearHitchWorkingFunction =
                sessionContext?.EquipmentModel?.Frames
                    .Where(f => f.FrameType == FrameType.FrameHitch && f.WorkingFunctions != null && f.WorkingFunctions.Any())
                    .SelectMany(x => x.WorkingFunctions.Where(wf => wf.WorkingFunctionType == OperationType.ProductAllocation))
                    .FirstOrDefault();

            var workingFunction = frontRearHitchWorkingFunction;

            if (workingFunction == null)
            {
                return new List<WorkingFunction>();
            }

            var mergedFrontRearHitchWorkingFunction = _mergedWorkingFunctionMapper.Map(workingFunction);
            mergedFrontRearHitchWorkingFunction.WorkingElements = new List<WorkingElement>();
            mergedFrontRearHitchWorkingFunction.WorkingData = new List<WorkingData>();
            return new List<WorkingFunction> { mergedFrontRearHitchWorkingFunction };
        }
    }
}
