/*
 * Declares conversion of ADAPT device element uses into working elements, as a sequence or one use
 * at a time, with the catalog first.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkingElementMapper
    {
        List<WorkingElement> Map(ADM.ADM.Catalog catalog, IEnumerable<ADM.Equipment.DeviceElementUse> deviceElementUses);

        WorkingElement Map(ADM.ADM.Catalog catalog, ADM.Equipment.DeviceElementUse deviceElementUse);

        /// <summary>
        /// Merge takes a list of uses but returns a single WorkingElement.
        /// </summary>
        WorkingElement Merge(ADM.ADM.Catalog catalog, List<ADM.Equipment.DeviceElementUse> deviceElementUses);
    }
}
