/*
 * Follows ADAPT references from equipment configurations down to device elements, with one catalog
 * query per step: configurations give connector ids, connectors give device element configuration
 * ids, and those give device element ids. Each public method reruns the whole chain from the
 * start, so GetMachines and GetImplements each repeat every catalog query before filtering by
 * element type.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.ADM;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class EquipmentConfigurationExtensions
    {
        public static List<Connector> GetConnectors(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
        {
            // A null or empty list returns an empty connector list. The later steps then have no
            // ids to match and return empty lists too.
            if (equipmentConfigurations == null || !equipmentConfigurations.Any())
            {
                return new List<Connector>();
            }

            // Connector1Id is always taken, and Connector2Id only when it has a value. Distinct
            // drops ids that configurations share: two configurations that both use connector 5
            // give a single id.
            var connectorIds = equipmentConfigurations.Select(x => x.Connector1Id)
                .Concat(equipmentConfigurations.Where(x => x.Connector2Id != null).Select(x => x.Connector2Id.GetValueOrDefault())).Distinct().ToList();

            return catalog.FindBy((List<Connector> connectors) => connectors.Where(x => connectorIds.Contains(x.Id.ReferenceId))).ToList();
        }
        
        public static List<DeviceElementConfiguration> GetDeviceElementConfigurations(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
        {
            var connectors = equipmentConfigurations.GetConnectors(catalog);
            // Each id collected here is compared with a catalog item's Id.ReferenceId in the next
            // query.
            var deviceConfigIds = connectors.Select(x => x.DeviceElementConfigurationId).ToList();

            return catalog.FindBy((List<DeviceElementConfiguration> configs) => configs.Where(x => deviceConfigIds.Contains(x.Id.ReferenceId))).ToList();
        }

        public static List<DeviceElement> GetDeviceElements(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
        {
            var configs = equipmentConfigurations.GetDeviceElementConfigurations(catalog);
            var deviceElementIds = configs.Select(x => x.DeviceElementId).ToList();
            
            return catalog.FindBy((List<DeviceElement> elements) => elements.Where(x => deviceElementIds.Contains(x.Id.ReferenceId))).ToList();
        }

        public static List<DeviceElement> GetMachines(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
        {
            var deviceElements = equipmentConfigurations.GetDeviceElements(catalog);

            // Elements of any other type are dropped. GetImplements filters the same list for
            // implements.
            var machines = deviceElements.Where(x => x.DeviceElementType == DeviceElementTypeEnum.Machine).ToList();

            return machines;
        }

        public static List<DeviceElement> GetImplements(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
        {
            var deviceElements = equipmentConfigurations.GetDeviceElements(catalog);

            var implements = deviceElements.Where(x => x.DeviceElementType == DeviceElementTypeEnum.Implement).ToList();

            return implements;
        }
    }
}
