/*
 * Flattens an operation's device element uses into one list by requesting them at each depth.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class OperationDataExtensions
    {
        public static List<DeviceElementUse> GetAllDeviceElementUses(this OperationData operationData)
        {
            var deviceElementUses = new List<DeviceElementUse>();
            if (operationData.GetDeviceElementUses == null)
            {
                return deviceElementUses;
            }

            // The bound is inclusive, so MaxDepth 2 queries depths 0, 1 and 2. A depth that
            // returns null is skipped, and a missing delegate gives an empty list.
            for (var i = 0; i <= operationData.MaxDepth; i++)
            {
                var singleList = operationData.GetDeviceElementUses(i);

                if (singleList != null)
                {
                    deviceElementUses.AddRange(singleList);
                }
            }

            return deviceElementUses;
        }
    }
}
