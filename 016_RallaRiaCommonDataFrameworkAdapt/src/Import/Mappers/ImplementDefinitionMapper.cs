/*
 * Builds an ImplementDefinition from an ADAPT implement configuration and the catalog it belongs
 * to. Map first rejects a configuration that is null or entirely empty. It then maps the offsets
 * and the physical width, which later steps reuse: the physical width is the dividend for row
 * counts, and the offsets decide the control point orientation passed to the hitch converter.
 * Track spacing and implement width are each classified by representation into a plain distance, a
 * row distance or null. The hitch point is found by following the catalog connector that
 * references this configuration to the hitch point it names.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ImplementDefinitionMapper : IImplementDefinitionMapper
    {
        private readonly IImplementOffsetsMapper _implementOffsetsMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IHitchTypeConverter _hitchTypeConverter;

        public ImplementDefinitionMapper() : this(new ImplementOffsetsMapper(), new VariableNumberMapper(),
            new HitchTypeConverter())
        {
        }

        public ImplementDefinitionMapper(IImplementOffsetsMapper implementOffsetsMapper,
            IVariableNumberMapper variableNumberMapper, IHitchTypeConverter hitchTypeConverter)
        {
            _implementOffsetsMapper = implementOffsetsMapper;
            _variableNumberMapper = variableNumberMapper;
            _hitchTypeConverter = hitchTypeConverter;
        }

        /// <summary>
        /// Returns null rather than an empty definition when the configuration is null or every
        /// checked property is empty.
        /// </summary>
        public ImplementDefinition Map(Catalog catalog, ImplementConfiguration implementConfiguration)
        {
            if (implementConfiguration == null || ImplementConfigurationPropertiesAreNull(implementConfiguration))
            {
                return null;
            }

            var implementOffsets = _implementOffsetsMapper.Map(implementConfiguration);
            var physicalImplementWidth = _variableNumberMapper.Map(implementConfiguration.PhysicalWidth);
            // SingleOrDefault throws if more than one connector references this configuration.
            // With no connector, the hitch point stays null and the converter receives null.
            var connector =
                catalog.Connectors.SingleOrDefault(x => x.DeviceElementConfigurationId == implementConfiguration.Id.ReferenceId);
            var hitchPoint = connector == null
                ? null
                : catalog.HitchPoints.SingleOrDefault(x => x.Id.ReferenceId == connector.HitchPointId);

            return new ImplementDefinition
            {
                ImplementSettings = new ImplementSettings
                {
                    InGroundTurnRadius =
                        _variableNumberMapper.Map(implementConfiguration.InGroundTurnRadius,
                            RepresentationInstanceList.vrImplementInGroundTurnRadius),
                    TrackSpacing = GetTrackSpacing(implementConfiguration.TrackSpacing, physicalImplementWidth),
                    ImplementWidth = GetImplementWidth(implementConfiguration.Width, physicalImplementWidth),
                    PhysicalImplementWidth = physicalImplementWidth,
                    Offsets = implementOffsets,
                    HitchType = GetHitchType(hitchPoint, implementOffsets)
                }
            };
        }

        /// <summary>
        /// Returns true only when every listed property is null. An empty description and a null or
        /// empty offsets list also count as absent.
        /// </summary>
        private bool ImplementConfigurationPropertiesAreNull(ImplementConfiguration implementConfiguration)
        {
            if (implementConfiguration.ControlPoint == null && string.IsNullOrEmpty(implementConfiguration.Description)
                && implementConfiguration.GPSReceiverZOffset == null && implementConfiguration.ImplementLength == null
                && implementConfiguration.InGroundTurnRadius == null
                && !(implementConfiguration.Offsets != null && implementConfiguration.Offsets.Any()) &&
                implementConfiguration.PhysicalWidth == null && implementConfiguration.TrackSpacing == null &&
                implementConfiguration.VerticalCuttingEdgeZOffset == null && implementConfiguration.Width == null &&
                implementConfiguration.YOffset == null)
            {
                return true;
            }
            return false;
        }

        private DistanceChoice GetImplementWidth(NumericRepresentationValue width,
            VariableNumber physicalImplementWidth)
        {
            var implementWidth = _variableNumberMapper.Map(width);
            if (implementWidth == null)
            {
                return null;
            }
            // The representation decides the kind of width. Equipment width gives a plain
            // distance, row width or equipment-width-rows gives a row distance, and any other
            // representation yields null.
            if (implementWidth.Representation == RepresentationInstanceList.vrEquipmentWidth)
            {
                return new Distance
                {
                    Width = implementWidth
                };
            }
            if (implementWidth.Representation == RepresentationInstanceList.vrRowWidth ||
                implementWidth.Representation == RepresentationInstanceList.vrEquipmentWidthRows)
            {
                return new RowDistance
                {
                    Width = implementWidth,
                    NumberOfRows = GetImplementWidthNumberOfRows(implementWidth, physicalImplementWidth)
                };
            }
            return null;
        }

        private VariableNumber GetImplementWidthNumberOfRows(VariableNumber implementWidth,
            VariableNumber physicalImplementWidth)
        {
            if (physicalImplementWidth == null || implementWidth == null)
            {
                return null;
            }
            // The width's target is set to the physical width's source unit before dividing, so
            // both values are taken in one unit. Example: a physical width of 12 m and a row width
            // of 0.76 m give 12 / 0.76 = 15.79, floored to 15 rows.
            implementWidth.SetTarget(physicalImplementWidth.SourceUnitOfMeasure);
            var numberOfRows= (int) Math.Floor(physicalImplementWidth.SourceValue/implementWidth.TargetValue);
            // The row count is stored in the "row" unit under the equipment-width-rows
            // representation.
            return new VariableNumber(RepresentationInstanceList.vrEquipmentWidthRows,
                UnitSystemManager.Instance.UnitOfMeasures["row"], numberOfRows);
        }

        private DistanceChoice GetTrackSpacing(NumericRepresentationValue adaptTrackSpacing,
            VariableNumber physicalImplementWidth)
        {
            var trackSpacing = _variableNumberMapper.Map(adaptTrackSpacing);
            if (trackSpacing == null)
            {
                return null;
            }
            // Track spacing uses the same split as implement width. The track-spacing
            // representation gives a plain distance, and row width or track row width gives a row
            // distance.
            if (trackSpacing.Representation == RepresentationInstanceList.vrTrackSpacing)
            {
                return new Distance
                {
                    Width = trackSpacing
                };
            }
            if (trackSpacing.Representation == RepresentationInstanceList.vrRowWidth ||
                trackSpacing.Representation == RepresentationInstanceList.vrTrackRowWidth)
            {
                return new RowDistance
                {
                    Width = trackSpacing,
                    NumberOfRows = GetTrackSpacingNumberOfRows(trackSpacing, physicalImplementWidth)
                };
            }
            return null;
        }

        private VariableNumber GetTrackSpacingNumberOfRows(VariableNumber trackSpacing,
            VariableNumber physicalImplementWidth)
        {
            if (trackSpacing == null || physicalImplementWidth == null)
            {
                return null;
            }
            // This is the same floor division as for implement width. Example: a physical width of
            // 9 m over a spacing of 1.5 m gives exactly 6 rows.
            trackSpacing.SetTarget(physicalImplementWidth.SourceUnitOfMeasure);
            var numberOfRows = (int)Math.Floor(physicalImplementWidth.SourceValue / trackSpacing.TargetValue);
            return new VariableNumber(
                RepresentationInstanceList.vrEquipmentWidthRows,
                UnitSystemManager.Instance.UnitOfMeasures["row"], numberOfRows);
        }

        private DefinedTypeValue GetHitchType(HitchPoint hitchPoint, ImplementOffsets offsets)
        {
            // The control point counts as flipped when its inline offset is zero or positive: -1.5
            // gives false and 0 gives true. Missing offsets or a missing control point leave the
            // value false.
            var isControlPointFlipped = false;
            if (offsets != null && offsets.ControlPoint != null)
            {
                isControlPointFlipped = offsets.ControlPoint.InlineOffset.SourceValue >= 0;
            }

            // The converter receives the hitch point even when no connector or hitch point was
            // found and it is null.
            return _hitchTypeConverter.Convert(hitchPoint, isControlPointFlipped);
        }
    }
}
