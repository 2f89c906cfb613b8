/*
 * Contract that turns a whole List of VarietyInfo into a single IVarietyData result rather than
 * one per entry.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IVarietyDataMapper
    {
        IVarietyData Map(List<VarietyInfo> varieties);
    }
}
