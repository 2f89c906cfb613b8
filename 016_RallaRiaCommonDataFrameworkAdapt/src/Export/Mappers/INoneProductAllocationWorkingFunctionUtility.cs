/*
 * Declares one call that returns a list of JOL.WorkingFunction objects for a given
 * JOL.SessionContext.
 */
using System.Collections.Generic;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;




namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface INoneProductAllocationWorkingFunctionUtility {
        List<JOL.WorkingFunction> GetOtherTypeWorkingFunctions(JOL.SessionContext sessionContext);
    }
}
