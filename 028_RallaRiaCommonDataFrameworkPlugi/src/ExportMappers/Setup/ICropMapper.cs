/*
 * Maps framework crops to RCD ICrop objects, with the crop varieties list and an ISetup passed in
 * alongside the crops.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface ICropMapper
    {
        IList<ICrop> Map(IList<Crop> crops, IList<CropVariety> cropVarieties, ISetup setup);
    }
}
