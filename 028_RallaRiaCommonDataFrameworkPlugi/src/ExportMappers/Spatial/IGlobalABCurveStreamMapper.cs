/*
 * Contract gathering a list of ABCurve objects into a single IGlobalABCurveStream result, with no
 * setup context.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IGlobalABCurveStreamMapper
    {
        IGlobalABCurveStream Map(IList<ABCurve> abCurves);
    }
}
