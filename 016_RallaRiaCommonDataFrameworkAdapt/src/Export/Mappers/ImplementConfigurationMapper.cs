/*
 * Builds or updates the ADAPT ImplementConfiguration for one implement inside a Catalog, from
 * either a documentation Frame or a setup ImplementDefinition. Each Map overload first looks in
 * the catalog for an existing configuration. If none is found, it creates one and registers it in
 * the catalog. It then sets every property by passing the stored value and the freshly mapped
 * value through the shared IValueMerger. Unit conversion, ID mapping, reference points, offsets
 * and time scopes are handed to injected mappers. Control points and offset lists get extra logic:
 * values are matched by representation code, and lateral direction can flip the sign.
 */
using System;
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using ReferencePoint = AgGateway.ADAPT.ApplicationDataModel.Equipment.ReferencePoint;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ImplementConfigurationMapper : IImplementConfigurationMapper
    {
        /// <summary>
        /// Collaborators are set once in the constructor and shared by both Map overloads. Every
        /// property combination in this class goes through _valueMerger, so its rules decide which
        /// side wins.
        /// </summary>
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IReferencePointMapper _referencePointMapper;
        private readonly IOffsetMapper _offsetMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        private readonly IValueMerger _valueMerger;

    	/// <summary>
    	/// Chains to the injecting constructor with new concrete instances, so each mapper built
    	/// this way gets its own collaborators.
    	/// </summary>
    	public ImplementConfigurationMapper()
    		: this(new NumericRepresentationValueMapper(), new UniqueIdMapper(), new ReferencePointMapper(), new OffsetMapper(), new TimeScopeMapper(), new ValueMerger())
    	{}

        /// <summary>
        /// This constructor is provided for when testing requires unit logic, normal production code will use the 
        /// parameterless constructor
        /// </summary>
        /// <param name="numericRepresentationValueMapper"></param>
        /// <param name="uniqueIdMapper"></param>
        /// <param name="referencePointMapper"></param>
        /// <param name="offsetMapper"></param>
        /// <param name="timeScopeMapper"></param>
        /// <param name="valueMerger"></param>
        public ImplementConfigurationMapper(INumericRepresentationValueMapper numericRepresentationValueMapper, 
            IUniqueIdMapper uniqueIdMapper, IReferencePointMapper referencePointMapper,
            IOffsetMapper offsetMapper, ITimeScopeMapper timeScopeMapper, IValueMerger valueMerger)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _referencePointMapper = referencePointMapper;
            _offsetMapper = offsetMapper;
            _timeScopeMapper = timeScopeMapper;
            _valueMerger = valueMerger;
        }

        /// <summary>
        /// Documentation path: finds the configuration by the frame's Guid in the Documentation
        /// context, or creates one. It then merges frame values into it field by field and returns
        /// the same instance that sits in the catalog.
        /// </summary>
        public ImplementConfiguration Map(Catalog catalog, Frame frame, Guid uniqueFrameId, int implementReferenceId)
        {
            // The lookup is keyed on uniqueFrameId and Context.Documentation together, so a
            // setup-context configuration for the same Guid is not picked up here.
            var implementConfig = catalog.FindDeviceConfiguration<ImplementConfiguration>(uniqueFrameId, Context.Documentation);

            if (implementConfig == null)
            {
                implementConfig = CreateImplementConfiguration(catalog, uniqueFrameId, implementReferenceId);
                // A new configuration gets a second unique ID, built from frame.Id, next to the
                // Guid-based one. This happens only on creation, so mapping the same frame again
                // does not add duplicate IDs.
                implementConfig.Id.UniqueIds.Add(_uniqueIdMapper.Map(frame.Id));
            }

            // The control point is resolved against the configuration's current ControlPoint,
            // which may be null on a new configuration. In that case the drop point is returned as
            // mapped.
            implementConfig.ControlPoint = GetControlPoint(frame, implementConfig);
            implementConfig.Description = _valueMerger.Merge(implementConfig.Description, frame.Name);
            implementConfig.ImplementLength = _valueMerger.Merge(implementConfig.ImplementLength, _numericRepresentationValueMapper.Map(frame.ImplementLength));
            implementConfig.InGroundTurnRadius = _valueMerger.Merge(implementConfig.InGroundTurnRadius, _numericRepresentationValueMapper.Map(frame.TurnRadius));
            // The offset list is rebuilt from the frame's values. Existing offsets whose
            // representation code matches none of the new values are not carried over.
            implementConfig.Offsets = MergeOffsets(implementConfig.Offsets, frame);
            implementConfig.PhysicalWidth = _valueMerger.Merge(implementConfig.PhysicalWidth, _numericRepresentationValueMapper.Map(frame.PhysicalWidth));
            implementConfig.TrackSpacing = _valueMerger.Merge(implementConfig.TrackSpacing, _numericRepresentationValueMapper.Map(frame.TrackSpacing));
            implementConfig.Width = _valueMerger.Merge(implementConfig.Width, _numericRepresentationValueMapper.Map(frame.ImplementWidth));
            // Unlike the merged properties, time scopes are replaced outright: earlier time scopes
            // on the configuration are discarded on each call.
            implementConfig.TimeScopes = MapTimeScopes(catalog, frame);

            return implementConfig;
        }

        /// <summary>
        /// Setup path: reuses a configuration tied to implementReferenceId whose device element is
        /// tagged with the given setup/documentation context, or creates one from cdfImplement.
        /// Values come from implementDefinition's settings and offsets through null-conditional
        /// chains. A missing definition, settings or offsets object therefore reaches the mappers
        /// as null instead of throwing here.
        /// </summary>
        public ImplementConfiguration Map(Catalog catalog, ImplementDefinition implementDefinition, Implement cdfImplement, int implementReferenceId, Context isSetupOrDoc)
        {
            // Takes the first configuration whose DeviceElementId equals implementReferenceId and
            // whose device element has an IsSetupOrDoc context item equal to
            // isSetupOrDoc.ToString(). The "as" cast gives null when that match is a different
            // DeviceElementConfiguration type, and a new configuration is then created.
            ImplementConfiguration matchingImplementConfigFromSetup = catalog.FindBy<DeviceElementConfiguration>(configs => configs.FirstOrDefault(x => x.DeviceElementId == implementReferenceId &&
                                                                                                 catalog.DeviceElements.Any(de =>
                                                                                                        (de.Id.ReferenceId == x.DeviceElementId &&
                                                                                                         de.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc &&
                                                                                                                                   ci.Value == isSetupOrDoc.ToString()))))) as ImplementConfiguration;

            if (matchingImplementConfigFromSetup == null)
            {
                // cdfImplement is dereferenced only here, so it must be non-null whenever no match
                // exists. Unlike the frame overload, no second unique ID is added.
                matchingImplementConfigFromSetup = CreateImplementConfiguration(catalog, cdfImplement.Id, implementReferenceId);
            }

            var implementSettings = implementDefinition?.ImplementSettings;
            // ControlPoint is resolved from the offsets' control point, with left lateral offsets
            // negated. See GetControlPoint below.
            matchingImplementConfigFromSetup.ControlPoint = GetControlPoint(implementSettings?.Offsets, matchingImplementConfigFromSetup);
            matchingImplementConfigFromSetup.ImplementLength = _valueMerger.Merge(matchingImplementConfigFromSetup.ImplementLength, GetImplementLength(implementSettings?.Offsets));
            matchingImplementConfigFromSetup.InGroundTurnRadius = _valueMerger.Merge(matchingImplementConfigFromSetup.InGroundTurnRadius, _numericRepresentationValueMapper.Map(implementSettings?.InGroundTurnRadius));
            matchingImplementConfigFromSetup.PhysicalWidth = _valueMerger.Merge(matchingImplementConfigFromSetup.PhysicalWidth, _numericRepresentationValueMapper.Map(implementSettings?.PhysicalImplementWidth));
            matchingImplementConfigFromSetup.TrackSpacing = _valueMerger.Merge(matchingImplementConfigFromSetup.TrackSpacing, GetTrackSpacing(implementSettings));
            matchingImplementConfigFromSetup.VerticalCuttingEdgeZOffset = _valueMerger.Merge(matchingImplementConfigFromSetup.VerticalCuttingEdgeZOffset, GetVerticalCuttingEdgeZOffset(implementSettings?.Offsets));
            matchingImplementConfigFromSetup.Width = _valueMerger.Merge(matchingImplementConfigFromSetup.Width, GetWidth(implementSettings));
            matchingImplementConfigFromSetup.YOffset = _valueMerger.Merge(matchingImplementConfigFromSetup.YOffset, GetYOffset(implementSettings?.Offsets));
            matchingImplementConfigFromSetup.GPSReceiverZOffset = _valueMerger.Merge(matchingImplementConfigFromSetup.GPSReceiverZOffset, GetGpsReceiverZOffset(implementSettings?.Offsets));
            // The offset list is rebuilt from at most four values. Existing offsets not matched by
            // code to one of them are dropped.
            matchingImplementConfigFromSetup.Offsets = MergeOffsets(matchingImplementConfigFromSetup.Offsets, implementSettings?.Offsets);

            return matchingImplementConfigFromSetup;
        }

        /// <summary>
        /// Registers the new configuration in the catalog straight away, so later lookups in the
        /// same export can find and reuse it. The Guid's unique ID and the device element reference
        /// are set before it is added.
        /// </summary>
        private ImplementConfiguration CreateImplementConfiguration(Catalog catalog, Guid uniqueFrameId, int implementReferenceId)
        {
            var newImplementConfig = new ImplementConfiguration();
            newImplementConfig.Id.UniqueIds.Add(_uniqueIdMapper.Map(uniqueFrameId));
            newImplementConfig.DeviceElementId = implementReferenceId;
            catalog.AddToCollection<DeviceElementConfiguration>(newImplementConfig);
            return newImplementConfig;
        }

        /// <summary>
        /// Produces at most one time scope, a Modified scope built from frame.LastModified. When
        /// the time scope mapper returns null, the list is empty rather than null.
        /// </summary>
        private System.Collections.Generic.List<TimeScope> MapTimeScopes(Catalog catalog, Frame frame)
        {
            var timeScopes = new System.Collections.Generic.List<TimeScope>();

            var lastModifiedTimeScope = _timeScopeMapper.Map(frame.LastModified, catalog, DateContextEnum.Modified);

            if (lastModifiedTimeScope != null)
            {
                timeScopes.Add(lastModifiedTimeScope);
            }

            return timeScopes;
        }

        /// <summary>
        /// Collects offsets in a fixed order: receiver height, inline and lateral; then GPS height,
        /// inline and lateral; then front offset, physical length and row width. Each value is
        /// merged with the first existing offset that has the same representation code. If two new
        /// values share a code, both merge against that same existing entry.
        /// </summary>
        private System.Collections.Generic.List<NumericRepresentationValue> MergeOffsets(System.Collections.Generic.List<NumericRepresentationValue> existingOffsets,
                                                                                         Frame frame)
        {
            System.Collections.Generic.List<NumericRepresentationValue> mergedOffsets = new System.Collections.Generic.List<NumericRepresentationValue>();

            // A missing ReceiverOffset or GPS offset block is skipped without adding anything.
            if (frame.ReceiverOffset != null)
            {
                var height = _numericRepresentationValueMapper.Map(frame.ReceiverOffset.Height);
                MergeAndAddOffset(existingOffsets, height, mergedOffsets);

                var inlineOffset = _numericRepresentationValueMapper.Map(frame.ReceiverOffset.InlineOffset);
                MergeAndAddOffset(existingOffsets, inlineOffset, mergedOffsets);

                var lateralOffset = _numericRepresentationValueMapper.Map(frame.ReceiverOffset.LateralOffset);
                MergeAndAddOffset(existingOffsets, lateralOffset, mergedOffsets);
            }

            // The null-conditional on GPS lets a frame without GPS data skip this block. The later
            // reads of frame.GPS.GpsOffset rely on this check.
            var gpsReceiverOffset = frame.GPS?.GpsOffset;
            if (gpsReceiverOffset != null)
            {
                var height = _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.Height);
                MergeAndAddOffset(existingOffsets, height, mergedOffsets);

                var inlineOffset = _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.InlineOffset);
                MergeAndAddOffset(existingOffsets, inlineOffset, mergedOffsets);

                var lateralOffset = _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.LateralOffset);
                MergeAndAddOffset(existingOffsets, lateralOffset, mergedOffsets);
            }

            var centerFrontOffset = _numericRepresentationValueMapper.Map(frame.FrontOffset);
            MergeAndAddOffset(existingOffsets, centerFrontOffset, mergedOffsets);

            var implementLength = _numericRepresentationValueMapper.Map(frame.PhysicalLength);
            MergeAndAddOffset(existingOffsets, implementLength, mergedOffsets);

            var rowWidth = _numericRepresentationValueMapper.Map(frame.RowWidth);
            MergeAndAddOffset(existingOffsets, rowWidth, mergedOffsets);

            // Any null left by the merger is removed, so the stored list holds only real values.
            return mergedOffsets.Where(x=>x!=null).ToList();
        }

        /// <summary>
        /// Setup version, which reads front offset, rear connection inline offset, and receiver
        /// lateral and inline offsets in that order. Each one merges against existing offsets by
        /// representation code.
        /// </summary>
        private System.Collections.Generic.List<NumericRepresentationValue> MergeOffsets(System.Collections.Generic.List<NumericRepresentationValue> existingOffsets,
                                                                                         ImplementOffsets implementOffsets)
        {
            System.Collections.Generic.List<NumericRepresentationValue>
                mergedOffsets = new System.Collections.Generic.List<NumericRepresentationValue>();

            var centerFrontOffset = _numericRepresentationValueMapper.Map(implementOffsets?.FrontOffset);
            MergeAndAddOffset(existingOffsets, centerFrontOffset, mergedOffsets);

            var implementLength =
                _numericRepresentationValueMapper.Map(implementOffsets?.RearConnectionPointOffset?.InlineOffset);
            MergeAndAddOffset(existingOffsets, implementLength, mergedOffsets);

            var lateralOffset = _numericRepresentationValueMapper.Map(implementOffsets?.ReceiverPoint?.LateralOffset);
            MergeAndAddOffset(existingOffsets, lateralOffset, mergedOffsets);

            var inlineOffset = _numericRepresentationValueMapper.Map(implementOffsets?.ReceiverPoint?.InlineOffset);
            MergeAndAddOffset(existingOffsets, inlineOffset, mergedOffsets);

            return mergedOffsets.Where(x => x != null).ToList();
        }

        /// <summary>
        /// Appends one merged value to offsets, or nothing when newOffset is null. existingOffsets
        /// must be non-null whenever newOffset is present, because FirstOrDefault is called on it.
        /// Each existing entry also needs a Representation.
        /// </summary>
        private void MergeAndAddOffset(System.Collections.Generic.List<NumericRepresentationValue> existingOffsets,
                                       NumericRepresentationValue newOffset,
                                       System.Collections.Generic.List<NumericRepresentationValue> offsets)
        {
            if (newOffset != null)
            {
                // Example: existing offsets hold A with code X and B with code Y. A new value with
                // code Y merges with B, while one with code Z merges with null as the existing
                // side.
                var existingUncertaintyOffset = existingOffsets.FirstOrDefault(o => o.Representation.Code == newOffset.Representation.Code);
                offsets.Add(_valueMerger.Merge(existingUncertaintyOffset, newOffset));
            }            
        }

        /// <summary>
        /// The GPS receiver Z offset is taken from the receiver point's vertical
        /// receiver-to-cutting-edge offset.
        /// </summary>
        private NumericRepresentationValue GetGpsReceiverZOffset(ImplementOffsets implementOffsets)
        {
            return _numericRepresentationValueMapper.Map(implementOffsets?.ReceiverPoint?.VerticalReceiverToCuttingEdgeOffset);
        }

        /// <summary>
        /// Frame version: without a drop point, the current control point is kept unchanged, and
        /// may be null. Otherwise the mapped drop point is either merged axis by axis into the
        /// existing point, or returned as the new point.
        /// </summary>
        private ReferencePoint GetControlPoint(Frame frame, ImplementConfiguration matchingImplementConfigFromSetup)
        {
            if (frame.DropPoint == null)
                return matchingImplementConfigFromSetup?.ControlPoint;

            var existingControlPoint = matchingImplementConfigFromSetup?.ControlPoint;
            var newControlPoint = _offsetMapper.Map(frame.DropPoint);

            if (existingControlPoint != null)
            {
                // The existing ReferencePoint is updated in place, so the configuration keeps the
                // same object. Only its X, Y and Z values change.
                existingControlPoint.XOffset = _valueMerger.Merge(existingControlPoint.XOffset, newControlPoint?.XOffset);
                existingControlPoint.YOffset = _valueMerger.Merge(existingControlPoint.YOffset, newControlPoint?.YOffset);
                existingControlPoint.ZOffset = _valueMerger.Merge(existingControlPoint.ZOffset, newControlPoint?.ZOffset);
                return existingControlPoint;
            }
            return newControlPoint;
        }

        /// <summary>
        /// Setup version: same keep, merge or replace rules as the frame version, but the point
        /// comes from the reference point mapper. A left lateral offset type flips the sign of Y.
        /// </summary>
        private ReferencePoint GetControlPoint(ImplementOffsets offsets, ImplementConfiguration matchingImplementConfigFromSetup)
        {
            if (offsets?.ControlPoint == null)
                return matchingImplementConfigFromSetup?.ControlPoint;
           
            var existingControlPoint = matchingImplementConfigFromSetup?.ControlPoint;
            var newControlPoint = _referencePointMapper.Map(offsets.ControlPoint);

            if (newControlPoint != null)
            {
                // The domain ID is compared against dtiLateralLeft. For example, a control point
                // 1.5 to the left is stored with YOffset -1.5. Because the negation happens before
                // merging, the merger sees the signed value.
                if (offsets.ControlPoint?.LateralOffsetType?.EnumerationMember.DomainId ==
                    AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiLateralLeft.DomainId)
                {
                    newControlPoint.YOffset.Value.Value *= -1;
                }
            }

            if (existingControlPoint != null)
            {
                existingControlPoint.XOffset = _valueMerger.Merge(existingControlPoint.XOffset, newControlPoint?.XOffset);
                existingControlPoint.YOffset = _valueMerger.Merge(existingControlPoint.YOffset, newControlPoint?.YOffset);
                existingControlPoint.ZOffset = _valueMerger.Merge(existingControlPoint.ZOffset, newControlPoint?.ZOffset);
                return existingControlPoint;
            }
            return newControlPoint;
        }

        /// <summary>
        /// Width comes from the nested ImplementWidth.Width. A null settings or width object passes
        /// null to the mapper.
        /// </summary>
        private NumericRepresentationValue GetWidth(ImplementSettings implementSettings)
        {
            return _numericRepresentationValueMapper.Map(implementSettings?.ImplementWidth?.Width);
        }

        /// <summary>
        /// Reads ImplementLength directly from the offsets, separately from the rear connection
        /// inline offset that goes into the offset list.
        /// </summary>
        private NumericRepresentationValue GetImplementLength(ImplementOffsets offsets)
        {
            return _numericRepresentationValueMapper.Map(offsets?.ImplementLength);
        }

        /// <summary>
        /// Track spacing is read from the Width of the TrackSpacing settings, not from a separate
        /// spacing value.
        /// </summary>
        private NumericRepresentationValue GetTrackSpacing(ImplementSettings implementSettings)
        {
            return _numericRepresentationValueMapper.Map(implementSettings?.TrackSpacing?.Width);
        }

        /// <summary>
        /// The vertical cutting edge Z offset comes from the cutting-edge-to-in-ground offset on
        /// the implement offsets.
        /// </summary>
        private NumericRepresentationValue GetVerticalCuttingEdgeZOffset(ImplementOffsets offsets)
        {
            return _numericRepresentationValueMapper.Map(offsets?.VerticalCuttingEdgeToInGroundOffset);
        }

        /// <summary>
        /// YOffset uses the rear connection point's lateral offset. No left/right sign flip is
        /// applied here, unlike the control point.
        /// </summary>
        private NumericRepresentationValue GetYOffset(ImplementOffsets offsets)
        {
            return _numericRepresentationValueMapper.Map(offsets?.RearConnectionPointOffset?.LateralOffset);
        }
    }
}
