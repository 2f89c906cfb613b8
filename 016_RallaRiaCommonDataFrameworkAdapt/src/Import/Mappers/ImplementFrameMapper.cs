/*
 * Turns an ADAPT implement configuration into a log Frame of type Implement, using the catalog's
 * device elements and device models for name, model, serial number and equipment data. Map drives
 * the flow. It first drops null configurations and elements marked as setup context, then fills
 * the frame's offsets from the configuration's Offsets list. Each offset is matched by
 * representation code through CreateOffset, or through CreateGpsOffset for the GPS block.
 * Configuration sizes such as length, width, track spacing and turn radius are added in a separate
 * last step. The injected number mapper does all numeric conversion.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System;
    using Extensions;
    using System.Linq;

    using AgGateway.ADAPT.ApplicationDataModel.ADM;
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;
    using AgGateway.ADAPT.Representation.RepresentationSystem;
    using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;

    using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
    using RallaRia.CommonDataFramework.ObjectModel.Log;
    using ObjectModel.Setup;
    using ReferencePoint = AgGateway.ADAPT.ApplicationDataModel.Equipment.ReferencePoint;
    using global::RallaRia.Representation.RepresentationSystem;
    using RepresentationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList;

    public class ImplementFrameMapper : IImplementFrameMapper
    {
        /// <summary>
        /// Converts each ADAPT numeric value into a VariableNumber; the CreateOffset,
        /// CreateGpsOffset and CreateDropPoint helpers all rely on it.
        /// </summary>
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IEquipmentTypeConverter _equipmentTypeConverter;

        /// <summary>
        /// The parameterless constructor wires in the default number mapper and equipment-type
        /// converter; the other constructor lets callers supply their own.
        /// </summary>
        public ImplementFrameMapper()
            : this(new VariableNumberMapper(), new EquipmentTypeConverter())
        {
        }

        public ImplementFrameMapper(IVariableNumberMapper variableNumberMapper, IEquipmentTypeConverter equipmentTypeConverter)
        {
            _variableNumberMapper = variableNumberMapper;
            _equipmentTypeConverter = equipmentTypeConverter;
        }

        /// <summary>
        /// Returns null for a null configuration or for an implement whose IsSetupOrDoc context
        /// item equals Context.Setup; otherwise it returns a fully filled frame.
        /// </summary>
        public Frame Map(Catalog catalog, ImplementConfiguration implementConfiguration)
        {
            if (implementConfiguration == null)
            {
                return null;
            }

            // SingleOrDefault yields null when no device element has this id and throws when more
            // than one does; the later null-conditional accesses cover the null case.
            var relatedImplement =
                catalog.DeviceElements.SingleOrDefault(
                    x => x.Id.ReferenceId == implementConfiguration.DeviceElementId);

            // The comparison uses the enum's string form. A missing element, missing context items
            // or a missing IsSetupOrDoc item make the left side null, so the frame is still built.
            if (relatedImplement?.ContextItems?.FirstOrDefault(ci => ci.Code == ContextItemCodes.IsSetupOrDoc)?.Value
                == Context.Setup.ToString())
            {
                return null;
            }

            // The model is looked up only when an element was found, because the lookup needs its
            // DeviceModelId.
            var relatedImplementModel = relatedImplement != null
                                            ? catalog.DeviceModels.SingleOrDefault(
                                                x => x.Id.ReferenceId == relatedImplement.DeviceModelId)
                                            : null;

            // When no device element matches, Description, Name, Model and SerialNumber stay null
            // and EquipmentId falls back to Guid.Empty.
            var frame = new Frame
            {
                Id = implementConfiguration.Id.FindRallaRiaLongId(),
                Description = relatedImplement?.Description,
                DropPoint = CreateDropPoint(implementConfiguration.ControlPoint),
                EquipmentId = relatedImplement?.Id.FindRallaRiaId() ?? Guid.Empty,
                EquipmentType = _equipmentTypeConverter.Map(relatedImplement?.DeviceClassification),
                FrameType = FrameType.Implement,
                FrontOffset = CreateOffset(implementConfiguration, RepresentationInstanceList.vrImplementFrontOffset),
                LastModified = implementConfiguration.TimeScopes.GetLastModified(),
                LastModifiedDate = implementConfiguration.TimeScopes.GetLastModified(),
                Model = relatedImplementModel?.Description,
                Name = relatedImplement?.Description,
                PhysicalLength = CreateOffset(implementConfiguration, RepresentationInstanceList.vrImplementLength),
                SerialNumber = relatedImplement?.SerialNumber,     
                ReceiverOffset = new ObjectModel.Log.Offset
                                     {
                                         Height = CreateOffset(implementConfiguration, RepresentationInstanceList.vrImplementVerticalReceiverToCuttingEdgeOffset),
                                         InlineOffset = CreateOffset(implementConfiguration, RepresentationInstanceList.vrInlineConnectionPointToReceiverOffset),
                                         LateralOffset = CreateOffset(implementConfiguration, RepresentationInstanceList.vrLateralConnectionPointToReceiverOffset),
                                     },
                RowWidth = CreateOffset(implementConfiguration, RepresentationInstanceList.vrRowWidth)
            };

            // GPS is assigned after construction because it points back to the frame, which does
            // not exist inside its own initializer.
            frame.GPS = new GPS
                            {
                                Frame = frame,
                                GpsOffset = CreateGpsOffset(implementConfiguration.Offsets)
                            };

            // Runs last and sets the size properties directly from the configuration rather than
            // from the Offsets list.
            AddRelatedConnectorsAndImplementConfigurationProperties(frame, implementConfiguration);

            return frame;
        }

        /// <summary>
        /// Builds the receiver offset from the generic vertical, inline and lateral
        /// representations, which differ from the implement-specific codes CreateOffset uses. An
        /// offset that is absent is passed to the mapper as null, and duplicate codes make
        /// SingleOrDefault throw.
        /// </summary>
        private ObjectModel.Log.Offset CreateGpsOffset(System.Collections.Generic.List<AgGateway.ADAPT.ApplicationDataModel.Representations.NumericRepresentationValue> offsets)
        {
            var height = offsets.SingleOrDefault(x => x.Representation.Code == RepresentationInstanceList.vrVerticalOffset.ToModelRepresentation().Code);
            var inline = offsets.SingleOrDefault(x => x.Representation.Code == RepresentationInstanceList.vrInlineOffset.ToModelRepresentation().Code);
            var lateral = offsets.SingleOrDefault(x => x.Representation.Code == RepresentationInstanceList.vrLateralOffset.ToModelRepresentation().Code);

            return new ObjectModel.Log.Offset
                       {
                           Height = _variableNumberMapper.Map(height),
                           InlineOffset = _variableNumberMapper.Map(inline),
                           LateralOffset = _variableNumberMapper.Map(lateral),
                       };
        }

        /// <summary>
        /// Maps the control point's X to inline, Y to lateral and Z to height; a missing control
        /// point gives a null drop point.
        /// </summary>
        private ObjectModel.Log.Offset CreateDropPoint(ReferencePoint controlPoint)
        {
            if (controlPoint == null)
            {
                return null;
            }

            return new ObjectModel.Log.Offset
                       {
                           InlineOffset = _variableNumberMapper.Map(controlPoint.XOffset),
                           LateralOffset = _variableNumberMapper.Map(controlPoint.YOffset),
                           Height = _variableNumberMapper.Map(controlPoint.ZOffset)
                       };
        }

        /// <summary>
        /// Finds the one offset whose representation code matches the requested representation and
        /// converts it. If none matches, null is passed on; if two match, SingleOrDefault throws.
        /// </summary>
        private VariableNumber CreateOffset(ImplementConfiguration implementConfiguration, NumericRepresentation numericRepresentation)
        {
            var offset = implementConfiguration.Offsets.SingleOrDefault(
                x => x.Representation.Code == numericRepresentation.ToModelRepresentation().Code);

            return _variableNumberMapper.Map(offset);
        }

        private void AddRelatedConnectorsAndImplementConfigurationProperties(Frame frame, ImplementConfiguration implementConfiguration)
        {
            frame.ImplementLength = _variableNumberMapper.Map(implementConfiguration.ImplementLength);
            frame.ImplementWidth = _variableNumberMapper.Map(implementConfiguration.Width);
            frame.PhysicalWidth = _variableNumberMapper.Map(implementConfiguration.PhysicalWidth);
            frame.TrackSpacing = _variableNumberMapper.Map(implementConfiguration.TrackSpacing);
            frame.TurnRadius = _variableNumberMapper.Map(implementConfiguration.InGroundTurnRadius);
        }
    }
}
