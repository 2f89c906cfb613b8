/*
 * Walks the ADAPT equipment graph between work item operations and device elements. GetImplements
 * and GetMachine go from operations to their equipment configurations, then to device elements,
 * and filter by element type. GetWorkItemOperations goes the other way: from implements through
 * device element configurations, connectors and equipment configurations to the operations that
 * reference them. Each hop collects ReferenceIds and queries the catalog through FindBy under that
 * list's lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class DeviceExtensions
    {
        public static List<DeviceElement> GetImplements(this Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
        {
            return GetDeviceElements(catalog, workItemOperations).Where(x => x.DeviceElementType == DeviceElementTypeEnum.Implement).ToList();
        }

        public static DeviceElement GetMachine(this Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
        {
            // Returns the first machine found, or null if there is none.
            return GetDeviceElements(catalog, workItemOperations).FirstOrDefault(x => x.DeviceElementType == DeviceElementTypeEnum.Machine);
        }

        private static IEnumerable<DeviceElement> GetDeviceElements(Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
        {
            // Flattens the configuration ids of every operation. Repeats do no harm because the
            // list is only used for Contains.
            var equipmentConfigIds = workItemOperations.SelectMany(x => x.EquipmentConfigurationIds).ToList();
            return catalog
                .FindBy<EquipmentConfiguration>(configs => configs.Where(x => equipmentConfigIds.Contains(x.Id.ReferenceId)))
                .ToList()
                .GetDeviceElements(catalog);

        }

        public static List<WorkItemOperation> GetWorkItemOperations(this Catalog catalog, Documents documents, IEnumerable<DeviceElement> implements)
        {
            // Any missing argument or list yields an empty list rather than an exception.
            if (implements == null
                || catalog?.DeviceElementConfigurations == null
                || catalog.Connectors == null
                || catalog.EquipmentConfigurations == null
                || documents?.WorkItemOperations == null)
            {
                return new List<WorkItemOperation>();
            }

            // find all device configs
            var implementIds = implements.Select(x => x.Id.ReferenceId).ToList();
            var deviceConfigs = catalog.FindBy<DeviceElementConfiguration>(configs => configs.Where(x => implementIds.Contains(x.DeviceElementId)));

            // find all related connectors
            var deviceConfigIds = deviceConfigs.Select(x => x.Id.ReferenceId).ToList();
            var connectors = catalog.FindBy<Connector>(adaptConnectors => adaptConnectors.Where(x => deviceConfigIds.Contains(x.DeviceElementConfigurationId)));
            var connectorIds = connectors.Select(x => x.Id.ReferenceId).ToList();

            // find all related equipment configs
            var equipConfigs = catalog.FindBy<EquipmentConfiguration>(configs => configs.Where(x => connectorIds.Contains(x.Connector1Id) || connectorIds.Contains(x.Connector2Id ?? 0)));
            var equipmentConfigIds = equipConfigs.Select(x => x.Id.ReferenceId).ToList();

            // find all work item operations
            var workItemOperations = documents.WorkItemOperations.Where(x => equipmentConfigIds.Any(y => x.EquipmentConfigurationIds.Contains(y))).ToList();

            return workItemOperations;
        }
    }
}
