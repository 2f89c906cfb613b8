/*
 * Contract converting a list of ABCurve objects into a list of IABCurve results, with no context
 * argument.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public interface IABCurveMapper
    {
        IList<IABCurve> Map(IList<ABCurve> abCurves);
    }
}
