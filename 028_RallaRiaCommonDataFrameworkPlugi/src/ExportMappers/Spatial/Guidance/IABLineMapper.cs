/*
 * Contract mapping a list of ABLine objects, passed as cdfAbLine, into a list of IABLine results.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public interface IABLineMapper
    {
        IList<IABLine> Map(IList<ABLine> cdfAbLine);
    }
}
