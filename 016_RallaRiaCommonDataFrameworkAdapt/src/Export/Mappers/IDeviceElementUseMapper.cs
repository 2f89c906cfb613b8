/*
 * Declares building ADAPT DeviceElementUse lists from a WorkingFunction, log equipment data uses
 * and frames, grouped in a dictionary keyed by an int depth. The product argument is optional and
 * defaults to null.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IDeviceElementUseMapper
    {
        Dictionary<int, List<DeviceElementUse>> MapAllDeviceElementUsesByDepth(
            WorkingFunction workingFunction,
            IEnumerable<OpEquipmentDataUse> equipmentDataUses,
            int operationDataReferenceId,
            IEnumerable<Frame> frames,
            Catalog catalog,
            Product product = null);
    }
}
