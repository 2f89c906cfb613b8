/*
 * Maps a list of framework CropVariety objects to a list of RCD ICropVariety objects, with an
 * ISetup passed alongside.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface ICropVarietyMapper
    {
        IList<ICropVariety> Map(IList<CropVariety> cropVarieties, ISetup setup);
    }
}
