/*
 * Builds exported machine offsets from setup offsets. Each part is passed to an injected
 * sub-mapper. A lateral offset type is derived from the receiver offset's sign when none is given.
 * The GPS-to-axle offset and the receiver offset have their signs forced negative for the rear
 * axle and the left side respectively, before they are converted. A null input produces a null
 * result.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class OffsetsMapper : IOffsetsMapper
    {
        private readonly IConnectionDistanceMapper _connectionDistanceMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly ILateralOffsetTypeMapper _lateralOffsetTypeMapper;

        /// <summary>
        /// Wires in the default sub-mappers; the other constructor accepts substitutes.
        /// </summary>
        public OffsetsMapper() : this(
              new ConnectionDistanceMapper(),
              new VariableNumberRepresentationMapper(),
              new DefinedValueRepresentationMapper(),
              new LateralOffsetTypeMapper()
          )
        {
        }

        public OffsetsMapper(IConnectionDistanceMapper connectionDistanceMapper,
                        IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
                        IDefinedValueRepresentationMapper definedValueRepresentationMapper,
                        ILateralOffsetTypeMapper lateralOffsetTypeMapper)
        {
            _connectionDistanceMapper = connectionDistanceMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _lateralOffsetTypeMapper = lateralOffsetTypeMapper;
        }

        public MachineOffsets Map(ObjectModel.Setup.MachineOffsets offsets)
        {
            if (offsets == null)
            {
                return null;
            }
            // Only this field uses the derived type; the receiver offset below is still given the
            // original, possibly null, type.
            var lateralOffsetType = _lateralOffsetTypeMapper.Map(offsets.ReceiverOffset, offsets.LateralOffsetType);
            return new MachineOffsets
            {
                ConnectionDistances = _connectionDistanceMapper.Map(offsets.ConnectionDistances),
                _LateralOffsetType = _definedValueRepresentationMapper.Map(lateralOffsetType),
                _NonSteeringAxleLocation = _definedValueRepresentationMapper.Map(offsets.NonSteeringAxleLocation),
                _GPSToNonSteeringAxleOffset = GetGpsToNonSteeringAxleOffset(offsets.GPSToNonSteeringAxleOffset,offsets.NonSteeringAxleLocation),
                _MachineReceiverVerticalOffset = _variableNumberRepresentationMapper.Map(offsets.MachineReceiverVerticalOffset),
                _ReceiverOffset = GetReceiverOffset(offsets.ReceiverOffset, offsets.LateralOffsetType)
            };
        }

        /// <summary>
        /// Converts the GPS-to-non-steering-axle distance and makes it negative when the axle is
        /// the rear one. Any other location, or a null location, keeps the sign as given.
        /// </summary>
        private VariableNumberRepresentation GetGpsToNonSteeringAxleOffset(VariableNumber gpsToNonSteeringAxleOffset, DefinedTypeValue nonSteeringAxleLocation)
        {
            if (gpsToNonSteeringAxleOffset == null)
            {
                return null;
            }
            if (nonSteeringAxleLocation != null && nonSteeringAxleLocation.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearAxle)
            {
                // The passed-in VariableNumber is modified in place, so the caller's setup object
                // sees the negated value. Both 1.5 and -1.5 become -1.5.
                gpsToNonSteeringAxleOffset.SourceValue = Math.Abs(gpsToNonSteeringAxleOffset.SourceValue) * -1;
            }
            return _variableNumberRepresentationMapper.Map(gpsToNonSteeringAxleOffset);
        }

        /// <summary>
        /// Converts the receiver offset and makes it negative only when the explicit type is left.
        /// If the type was instead derived from the sign, a left result already implies a negative
        /// value, so skipping the flip changes nothing.
        /// </summary>
        private VariableNumberRepresentation GetReceiverOffset(VariableNumber receiverOffSet, DefinedTypeValue lateralOffsetType)
        {
            if (receiverOffSet == null)
            {
                return null;
            }
            if (lateralOffsetType != null && lateralOffsetType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiLateralLeft)
            {
                // This mutates the caller's VariableNumber in place. With an explicit left type,
                // 0.8 becomes -0.8 and -0.8 stays -0.8. Explicit right or center leaves even a
                // negative value untouched.
                receiverOffSet.SourceValue = Math.Abs(receiverOffSet.SourceValue) * -1;
            }
            return _variableNumberRepresentationMapper.Map(receiverOffSet);
        }
    }
}
