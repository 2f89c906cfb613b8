/*
 * Turns the equipment configurations of an ADAPT catalog into a list of Frame objects. Each
 * connector reached from those configurations is matched to its device element configuration in
 * the catalog, which goes to the machine or implement frame mapper by its runtime type; other
 * connectors produce no frame.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System.Collections.Generic;
    using System.Linq;
    using AgGateway.ADAPT.ApplicationDataModel.ADM;
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;
    using Extensions;
    using ObjectModel.Log;

    public class FrameMapper : IFrameMapper
    {
        private readonly IMachineFrameMapper _machineFrameMapper;
        private readonly IImplementFrameMapper _implementFrameMapper;

        /// <summary>
        /// Uses the default machine and implement mappers; the other constructor accepts
        /// replacements.
        /// </summary>
        public FrameMapper()
            : this(new MachineFrameMapper(), new ImplementFrameMapper())
        {
        }

        public FrameMapper(IMachineFrameMapper machineFrameMapper, IImplementFrameMapper implementFrameMapper)
        {
            _machineFrameMapper = machineFrameMapper;
            _implementFrameMapper = implementFrameMapper;
        }

        public List<Frame> Map(Catalog catalog, List<EquipmentConfiguration> equipmentConfigurations)
        {
            if (equipmentConfigurations == null)
            {
                // A null list yields an empty result, never null.
                return new List<Frame>();
            }

            return equipmentConfigurations.GetConnectors(catalog)
                .Select(x => Map(catalog, x))
                .Where(x => x != null)
                .ToList();
        }

        private Frame Map(Catalog catalog, Connector connector)
        {
            // SingleOrDefault throws if several configurations share the referenced id; with no
            // match dec is null, both casts fail and null is returned, which the public Map
            // filters out.
            DeviceElementConfiguration dec = catalog.DeviceElementConfigurations
                .SingleOrDefault(x => connector.DeviceElementConfigurationId == x.Id.ReferenceId);

            var machineConfiguration = dec as MachineConfiguration;

            var implementConfiguration = dec as ImplementConfiguration;

            if (machineConfiguration != null)
            {
                return _machineFrameMapper.Map(catalog, machineConfiguration);
            }

            if (implementConfiguration != null)
            {
                return _implementFrameMapper.Map(catalog, implementConfiguration);
            }

            return null;
        }
    }
}
