/*
 * Builds or updates the ADAPT MachineConfiguration for a machine, either from a setup Machine's
 * definition or from a log Frame, and reuses any configuration already in the catalog. Each public
 * Map overload first looks the configuration up in the catalog. If none is found, it creates and
 * registers one through CreateMachineConfiguration. It then fills GPS receiver offsets, origin
 * axle location, offsets and, for frames, time scopes. GPS offsets pass through the numeric
 * representation mapper, some are sign-flipped, and each is combined with the value already on the
 * configuration through the value merger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MachineConfigurationMapper : IMachineConfigurationMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        /// <summary>
        /// Takes the value already stored on a reused configuration together with a newly mapped
        /// value; every GPS offset assignment and the frame turn radius go through it.
        /// </summary>
        private readonly IValueMerger _valueMerger;

        /// <summary>
        /// Wires the default concrete collaborators; the second constructor lets callers supply
        /// their own.
        /// </summary>
        public MachineConfigurationMapper()
            : this(new NumericRepresentationValueMapper(), new UniqueIdMapper(), new TimeScopeMapper(), new ValueMerger())
        {
        }

        public MachineConfigurationMapper(INumericRepresentationValueMapper numericRepresentationValueMapper,
            IUniqueIdMapper uniqueIdMapper,
            ITimeScopeMapper timeScopeMapper,
            IValueMerger valueMerger)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _timeScopeMapper = timeScopeMapper;
            _valueMerger = valueMerger;
        }

        /// <summary>
        /// Returns null for a null machine; the catalog lookup below is given both machine.Id and
        /// the setup/documentation context.
        /// </summary>
        public MachineConfiguration Map(Catalog catalog, Machine machine, int machineReferenceId, Context isSetupOrDoc)
        {
            if (machine == null)
            {
                return null;
            }

            var machineConfiguration = catalog.FindDeviceConfiguration<MachineConfiguration>(machine.Id, isSetupOrDoc);
            if (machineConfiguration == null)
            {
                // The configuration that comes back has already been added to the catalog by
                // CreateMachineConfiguration.
                machineConfiguration = CreateMachineConfiguration(catalog, machine.Id, machineReferenceId);
            }

            // Both settings are null when MachineDefinition is missing; the GPS helpers then
            // return null, the axle location becomes Rear and Offsets ends up empty.
            var machineSettings = machine.MachineDefinition?.MachineSettings;
            var machineAutomationSettings = machine.MachineDefinition?.MachineAutomationSettings;

            machineConfiguration.GpsReceiverYOffset = _valueMerger.Merge(machineConfiguration.GpsReceiverYOffset, GetGpsReceiverYOffset(machineSettings));
            machineConfiguration.GpsReceiverXOffset = _valueMerger.Merge(machineConfiguration.GpsReceiverXOffset, GetGpsReceiverXOffset(machineSettings));
            machineConfiguration.GpsReceiverZOffset = _valueMerger.Merge(machineConfiguration.GpsReceiverZOffset, GetGpsReceiverZOffset(machineSettings));
            // Unlike the GPS offsets, the axle location is assigned directly rather than merged,
            // so it is replaced on every call.
            machineConfiguration.OriginAxleLocation = GetAxleLocation(machineSettings);
            // Offsets is rebuilt rather than merged, so earlier entries are dropped, leaving
            // either just the mapped turn radius or an empty list.
            machineConfiguration.Offsets = (machineAutomationSettings != null)
                ? new List<NumericRepresentationValue>() { _numericRepresentationValueMapper.Map(machineAutomationSettings.TurnRadius) }
                : new List<NumericRepresentationValue>();

            return machineConfiguration;
        }

        /// <summary>
        /// The frame path always looks up and creates in the Documentation context, keyed by
        /// uniqueFrameId rather than frame.Id.
        /// </summary>
        public MachineConfiguration Map(Catalog catalog, Frame frame, Guid uniqueFrameId, int machineReferenceId)
        {
            var machineConfiguration = catalog.FindDeviceConfiguration<MachineConfiguration>(uniqueFrameId, Context.Documentation);
            if (machineConfiguration == null)
            {
                machineConfiguration = CreateMachineConfiguration(catalog, uniqueFrameId, machineReferenceId);
                // Only a newly created configuration also gets frame.Id as a second unique id
                // after uniqueFrameId; a reused one keeps its ids as they are.
                machineConfiguration.Id.UniqueIds.Add(_uniqueIdMapper.Map(frame.Id));
            }

            // The current offsets are passed in so that an existing turn radius with the same
            // representation code can be merged with the frame's value.
            machineConfiguration.Offsets = CreateOffsets(frame, machineConfiguration.Offsets);
            var lastModifiedTimeScope = CreateLastModifiedTimeScope(frame, catalog);
            // Time scopes are replaced on each call with at most one last-modified scope; a null
            // from the time scope mapper leaves an empty list.
            machineConfiguration.TimeScopes = lastModifiedTimeScope == null ? new List<TimeScope>() : new List<TimeScope> { lastModifiedTimeScope };
            SetGps(frame, machineConfiguration);

            // The axle location changes only when the frame has a non-steering axle; otherwise the
            // earlier value stays.
            if (frame.NonSteeringAxle != null)
            {
                machineConfiguration.OriginAxleLocation = GetOriginAxleLocation(frame.NonSteeringAxle.EnumerationMember);
            }
            return machineConfiguration;
        }

        /// <summary>
        /// Seeds the new configuration with the given id as its unique id and links it to its
        /// device element through machineReferenceId before adding it to the catalog's
        /// DeviceElementConfiguration collection.
        /// </summary>
        private MachineConfiguration CreateMachineConfiguration(Catalog catalog, Guid machineId, int machineReferenceId)
        {
            var machineConfiguration = new MachineConfiguration();
            machineConfiguration.Id.UniqueIds.Add(_uniqueIdMapper.Map(machineId));
            machineConfiguration.DeviceElementId = machineReferenceId;
            catalog.AddToCollection<DeviceElementConfiguration>(machineConfiguration);
            return machineConfiguration;
        }

        /// <summary>
        /// Returns a fresh list holding at most the merged turn radius. An existing offset matches
        /// when its Representation.Code equals the frame turn radius's Representation.DomainId;
        /// with no match, null is merged with the new value. A frame without a turn radius yields
        /// an empty list, which replaces the existing offsets.
        /// </summary>
        private List<NumericRepresentationValue> CreateOffsets(Frame frame, List<NumericRepresentationValue> machineConfigOffsets)
        {
            var results = new List<NumericRepresentationValue>();
            if (frame?.TurnRadius == null)
            {
                return results;
            }

            var matchingOffset = machineConfigOffsets?.FirstOrDefault(o => o.Representation.Code == frame.TurnRadius.Representation.DomainId);
            var turnRadius = _numericRepresentationValueMapper.Map(frame.TurnRadius);

            var mergedValue = _valueMerger.Merge(matchingOffset, turnRadius);
            if (mergedValue != null)
            {
                results.Add(mergedValue);
            }

            return results;
        }

        private TimeScope CreateLastModifiedTimeScope(Frame frame, Catalog catalog)
        {
            // Tags the frame's LastModified value with the LAST_MODIFIED date context.
            return _timeScopeMapper.Map(frame.LastModified, catalog, DateContextEnum.LAST_MODIFIED);
        }

        /// <summary>
        /// Without a GPS offset on the frame nothing changes, and the configuration keeps its
        /// earlier offsets. Height is negated before being merged into Z, so a height of 1.2
        /// becomes -1.2. Inline and lateral offsets go to X and Y unchanged.
        /// </summary>
        private void SetGps(Frame frame, MachineConfiguration machineConfig)
        {
            if (frame.GPS?.GpsOffset != null)
            {
                var gpsOffset = _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.Height);
                if (gpsOffset != null) gpsOffset.Value.Value *= -1;
                machineConfig.GpsReceiverZOffset = _valueMerger.Merge(machineConfig.GpsReceiverZOffset, gpsOffset);
                machineConfig.GpsReceiverXOffset = _valueMerger.Merge(machineConfig.GpsReceiverXOffset, _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.InlineOffset));
                machineConfig.GpsReceiverYOffset = _valueMerger.Merge(machineConfig.GpsReceiverYOffset, _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.LateralOffset));
            }
        }

        /// <summary>
        /// Gives Rear when settings, offsets or the axle location is missing, or when the member is
        /// dtiRearAxle; any other member gives Front.
        /// </summary>
        private static OriginAxleLocationEnum GetAxleLocation(MachineSettings machineSettings)
        {
            return machineSettings?.Offsets?.NonSteeringAxleLocation == null
                || machineSettings.Offsets.NonSteeringAxleLocation.EnumerationMember == RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRearAxle
                ? OriginAxleLocationEnum.Rear
                : OriginAxleLocationEnum.Front;
        }

        /// <summary>
        /// Maps GPSToNonSteeringAxleOffset into X and negates it when the non-steering axle is
        /// dtiFrontAxle, so 3.0 becomes -3.0; any other or missing axle location keeps the sign.
        /// </summary>
        private NumericRepresentationValue GetGpsReceiverXOffset(MachineSettings machineSettings)
        {
            if ((machineSettings?.Offsets) == null)
            {
                return null;
            }
            var gpsToNonSteeringAxleOffset = _numericRepresentationValueMapper.Map(machineSettings.Offsets.GPSToNonSteeringAxleOffset);

            // #NOTE - This currently assumes that the underlaying enumeration instance values never change.

            if (gpsToNonSteeringAxleOffset?.Value != null
                && machineSettings.Offsets.NonSteeringAxleLocation != null
                && machineSettings.Offsets.NonSteeringAxleLocation.EnumerationMember == RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFrontAxle)
            {
                gpsToNonSteeringAxleOffset.Value.Value *= -1;
            }

            return gpsToNonSteeringAxleOffset;
        }

        /// <summary>
        /// Maps MachineReceiverVerticalOffset and always negates it when a value is present, so 2.5
        /// becomes -2.5.
        /// </summary>
        private NumericRepresentationValue GetGpsReceiverZOffset(MachineSettings machineSettings)
        {
            if ((machineSettings?.Offsets) == null)
            {
                return null;
            }

            var zOffset = _numericRepresentationValueMapper.Map(machineSettings.Offsets.MachineReceiverVerticalOffset);
            if (zOffset?.Value != null)
            {
                zOffset.Value.Value *= -1;
            }
            return zOffset;
        }

        /// <summary>
        /// Maps ReceiverOffset into Y and negates it only when LateralOffsetType is dtiLateralLeft,
        /// so a left offset of 0.4 becomes -0.4; any other or missing type keeps the sign.
        /// </summary>
        private NumericRepresentationValue GetGpsReceiverYOffset(MachineSettings machineSettings)
        {
            if ((machineSettings?.Offsets) == null)
            {
                return null;
            }

            var receiverOffset = machineSettings.Offsets.ReceiverOffset;
            var answer = _numericRepresentationValueMapper.Map(receiverOffset);

            // #NOTE - This currently assumes that the underlaying enumeration instance values never change.

            if ((answer?.Value != null)
                && (machineSettings.Offsets.LateralOffsetType != null)
                && (machineSettings.Offsets.LateralOffsetType.EnumerationMember == RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiLateralLeft))
            {
                answer.Value.Value *= -1;
            }
            return answer;
        }

        /// <summary>
        /// Any member other than dtiFrontAxle gives Rear, whereas GetAxleLocation treats members
        /// other than dtiRearAxle as Front.
        /// </summary>
        private OriginAxleLocationEnum GetOriginAxleLocation(RallaRia.Representation.RepresentationSystem.EnumerationMember enumerationMember)
        {
            return enumerationMember == RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFrontAxle
                ? OriginAxleLocationEnum.Front
                : OriginAxleLocationEnum.Rear;
        }
    }
}
