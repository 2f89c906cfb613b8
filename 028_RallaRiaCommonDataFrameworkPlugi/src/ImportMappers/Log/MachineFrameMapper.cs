/*
 * Turns a log configuration block into frames: at most one vehicle frame built from the first
 * machine in the setup, followed by every frame the implement frame mapper produces. Both Map
 * methods are iterators, so no mapping runs until the caller enumerates the result. The vehicle
 * frame gathers GPS, offsets, automation settings and hitch type from the machine's equipment
 * definition, and converts distances with the setup's unit of measure system. The short
 * constructor builds default sub-mappers that share one spatial processor between the GPS and
 * implement frame mappers.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class MachineFrameMapper : IMachineFrameMapper
    {
        private readonly IOffsetMapper _offsetMapper;
        private readonly IGpsMapper _gpsMapper;
        private readonly IImplementFrameMapper _implementFrameMapper;
        private readonly IConnectionTypeMapper _connectionTypeMapper;

        public MachineFrameMapper(ILogStreamSpatialProcessor spatialProcessor)
            : this(new OffsetMapper(),
                new GpsMapper(spatialProcessor),
                new ImplementFrameMapper(spatialProcessor),
                new ConnectionTypeMapper())
        {
        }

        public MachineFrameMapper(IOffsetMapper offsetMapper,
            IGpsMapper gpsMapper,
            IImplementFrameMapper implementFrameMapper,
            IConnectionTypeMapper connectionTypeMapper)
        {
            _offsetMapper = offsetMapper;
            _gpsMapper = gpsMapper;
            _implementFrameMapper = implementFrameMapper;
            _connectionTypeMapper = connectionTypeMapper;
        }

        /// <summary>
        /// The vehicle frame, if any, always comes first, followed by implement frames in the order
        /// the implement mapper yields them. With a null or empty machine list, only implement
        /// frames come out.
        /// </summary>
        public IEnumerable<Frame> Map(ILogConfigurationBlock logConfigurationBlock,
            INavigationReference navigationReference,
            ISetupModel setupModel)
        {
            var machines = logConfigurationBlock.Setup.Machines;
            if (machines != null && machines.Any())
            {
                // Only the first machine is mapped, and any further machines in the setup produce
                // no frame. The sequence is walked once by Any and again by First.
                var machine = machines.First();
                yield return MapMachine(machine, logConfigurationBlock.TaskRegion, navigationReference, setupModel);
            }

            foreach (var frame in _implementFrameMapper.Map(logConfigurationBlock, navigationReference, setupModel))
            {
                yield return frame;
            }
        }

        /// <summary>
        /// Performs the same vehicle-frame mapping without the implement frames, for callers that
        /// already hold the machines and task region. It yields nothing for a null or empty machine
        /// list.
        /// </summary>
        public IEnumerable<Frame> Map(IEnumerable<IMachine> machines, ILogTaskRegion logTaskRegion, INavigationReference navigationReference, ISetupModel setupModel)
        {
            if (machines != null && machines.Any())
            {
                var machine = machines.First();
                yield return MapMachine(machine, logTaskRegion, navigationReference, setupModel);
            }
        }

        private Frame MapMachine(
            IMachine machine,
            ILogTaskRegion logTaskRegion,
            INavigationReference navigationReference,
            ISetupModel setupModel)
        {
            // Each of these lookups returns null when the equipment definition or machine settings
            // are missing, and the initializer below turns that into null or default values.
            var machineSettings = GetSettings(machine);
            var offsets = GetOffsets(machine);
            var automationSettings = GetAutomationSettings(machine);

            // Without automation settings, TurnRadius stays null while TurnSensitivity falls back
            // to 0. The same machine offsets feed both NonSteeringAxle and the converted receiver
            // offset, and the offset mapper returns null when they are missing.
            return new Frame
            {
                FrameType = FrameType.Vehicle,
                GPS = _gpsMapper.Map(navigationReference, setupModel),
                NonSteeringAxle = offsets?.NonSteeringAxleLocation,
                Model = machine.EquipmentModel?.Name,
                SerialNumber = machine.SerialNumber,
                TurnRadius = automationSettings != null ? NumberConverter.Convert(automationSettings.TurnRadius, setupModel.UnitOfMeasureSystem) : null,
                TurnSensitivity = automationSettings?.TurnSensitivity ?? 0,
                ReceiverOffset = _offsetMapper.Map(offsets, setupModel),
                Comments = logTaskRegion.Comment,
                EquipmentId = machine.ID,
                Connections =
                    new List<Connection>
                    {
                        new Connection
                        {
                            // The list always holds exactly one connection. This includes a
                            // machine with no settings, in which case the hitch type passed here
                            // is null.
                            ConnectionType = _connectionTypeMapper.Map(machineSettings?.HitchType)
                        }
                    }
            };
        }

        private IMachineSettings GetSettings(IMachine machine)
        {
            return machine.EquipmentDefinition?.MachineSettings;
        }

        private IMachineAutomationSettings GetAutomationSettings(IMachine machine)
        {
            return machine.EquipmentDefinition?.AutomationSettings;
        }

        private IMachineOffsets GetOffsets(IMachine machine)
        {
            return machine.EquipmentDefinition?.MachineSettings?.Offsets;
        }
    }
}
