/*
 * Produces the frames for a log configuration block by choosing a mapping path from the GPS
 * navigation references found across its equipment configurations. An implement GPS and a vehicle
 * GPS together yield implement frames followed by machine frames, and either one alone yields only
 * its own kind. With neither, machine frames are mapped against the block's active navigation
 * reference. Implement and machine mapping are delegated to two injected mappers, which the
 * convenience constructor builds around a single spatial processor.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System.Linq;
using Frame = RallaRia.CommonDataFramework.ObjectModel.Log.Frame;

using DefinedTypeEnumerationInstanceList = RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;


namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class FrameMapper : IFrameMapper
    {
        private readonly IImplementFrameMapper _implementFrameMapper;
        private readonly IMachineFrameMapper _machineFrameMapper;

        public FrameMapper(ILogStreamSpatialProcessor spatialProcessor) : this(new ImplementFrameMapper(spatialProcessor), new MachineFrameMapper(spatialProcessor)) { }

        public FrameMapper(IImplementFrameMapper implementFrameMapper, IMachineFrameMapper machineFrameMapper)
        {
            _implementFrameMapper = implementFrameMapper;
            _machineFrameMapper = machineFrameMapper;
        }

        public IEnumerable<Frame> Map(ILogConfigurationBlock logConfigurationBlock, ISetupModel setupModel)
        {
            // References from all equipment configurations are flattened into one list, so both
            // GPS lookups search the same set.
            var navigationReferences = logConfigurationBlock.EquipmentConfigurations.SelectMany(e => e.NavigationReferences).ToList();

            var implementGPS = GetImplementGPSNavigationReference(navigationReferences);
            var vehicleGPS = GetVehicleGPSNavigationReference(navigationReferences);

            // This empty list is always replaced by one of the four branches below.
            IEnumerable<Frame> frames = new List<Frame>();

            // Example: a block whose references include both an implement GPS and a vehicle GPS
            // takes this branch, while one with only a vehicle GPS takes the third.
            if (implementGPS != null && vehicleGPS != null) { frames = MapImplementAndMachineFrames(logConfigurationBlock, implementGPS, vehicleGPS, setupModel); }
            else if (implementGPS != null) { frames = MapImplementFrames(logConfigurationBlock, implementGPS, setupModel); }
            else if (vehicleGPS != null) { frames = MapMachineFrames(logConfigurationBlock, vehicleGPS, setupModel); }
            else { frames = MapMachineFrames(logConfigurationBlock, logConfigurationBlock.ActiveNavigationReference, setupModel); }

            // ToList runs the lazy iterator from MapImplementAndMachineFrames now, so both
            // delegated mappers are run once per call.
            return frames.ToList();
        }

        private IEnumerable<Frame> MapImplementAndMachineFrames(ILogConfigurationBlock logConfigurationBlock, INavigationReference implementGPS, INavigationReference vehicleGPS, ISetupModel setupModel)
        {
            foreach (var frame in _implementFrameMapper.Map(logConfigurationBlock, implementGPS, setupModel))
                yield return frame;

            // Machine frames here use the overload taking the setup's machines and the task region
            // rather than the whole block.
            foreach (var frame in _machineFrameMapper.Map(logConfigurationBlock.Setup.Machines, logConfigurationBlock.TaskRegion, vehicleGPS, setupModel))
                yield return frame;
        }

        private IEnumerable<Frame> MapImplementFrames(ILogConfigurationBlock logConfigurationBlock, INavigationReference implementGPS, ISetupModel setupModel)
        {
            return _implementFrameMapper.Map(logConfigurationBlock, implementGPS, setupModel);
        }

        private IEnumerable<Frame> MapMachineFrames(ILogConfigurationBlock logConfigurationBlock, INavigationReference vehicleGPS, ISetupModel setupModel)
        {
            return _machineFrameMapper.Map(logConfigurationBlock, vehicleGPS, setupModel);
        }

        private INavigationReference GetImplementGPSNavigationReference(IEnumerable<INavigationReference> navigationReferences)
        {
            // References without a NavigationType are skipped, members are compared by DomainId,
            // and the first match wins when several qualify.
            return navigationReferences.Where(n => n.NavigationType != null).FirstOrDefault(n => n.NavigationType.EnumerationMember.DomainId == DefinedTypeEnumerationInstanceList.dtiImplementGPS.DomainId);
        }

        private INavigationReference GetVehicleGPSNavigationReference(IEnumerable<INavigationReference> navigationReferences)
        {
            // The same filtering and first-match rule applies to the vehicle GPS.
            return navigationReferences.Where(n => n.NavigationType != null).FirstOrDefault(n => n.NavigationType.EnumerationMember.DomainId == DefinedTypeEnumerationInstanceList.dtiVehicleGPS.DomainId);
        }
    }
}
