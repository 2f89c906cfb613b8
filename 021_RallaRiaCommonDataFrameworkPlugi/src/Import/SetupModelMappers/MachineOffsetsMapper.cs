/*
 * Converts a Gen4 machine-offsets record into the setup model's MachineOffsets, passing each field
 * to a dedicated sub-mapper and converting distances to the setup model's unit system. The
 * receiver and GPS-to-non-steering-axle offsets lose their sign before conversion. The vertical
 * offset keeps its sign. The lateral offset type is derived from the Gen4 type together with the
 * receiver offset, and connection distances are handed off whole to their own mapper.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System;

    using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using Representation.RepresentationSystem;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;

    public class MachineOffsetsMapper : IMachineOffsetsMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IConnectionDistanceMapper _connectionDistanceMapper;
        private readonly ILateralOffsetTypeMapper _lateralOffsetTypeMapper;

        /// <summary>
        /// Wires the default concrete sub-mappers; the other constructor lets callers inject
        /// substitutes, which it stores without null checks.
        /// </summary>
        public MachineOffsetsMapper()
            : this(new VariableNumberRepresentationMapper(), new DefinedValueRepresentationMapper(), new ConnectionDistanceMapper(), new LateralOffsetTypeMapper())
        {
        }

        public MachineOffsetsMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper, IDefinedValueRepresentationMapper definedValueRepresentationMapper, IConnectionDistanceMapper connectionDistanceMapper, ILateralOffsetTypeMapper lateralOffsetTypeMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _connectionDistanceMapper = connectionDistanceMapper;
            _lateralOffsetTypeMapper = lateralOffsetTypeMapper;
        }

        /// <summary>
        /// comSetupModel must be non-null whenever gen4MachineOffsets is, since its
        /// UnitOfMeasureSystem is read unconditionally for the vertical offset.
        /// </summary>
        public MachineOffsets Map(Gen4.MachineOffsets gen4MachineOffsets, ISetupModel comSetupModel)
        {
            if (gen4MachineOffsets == null)
                return null;

            // Reads the Gen4 receiver offset as given, before its sign is removed further down, so
            // the lateral type mapper still sees a negative value.
            var definedValueRepresentation = this._lateralOffsetTypeMapper.Map(gen4MachineOffsets._LateralOffsetType, gen4MachineOffsets._ReceiverOffset);

            var gen4ReceiverOffset = this._variableNumberRepresentationMapper.Map(gen4MachineOffsets._ReceiverOffset);
            // The sign is dropped here, e.g. a receiver offset of -0.5 is stored as 0.5 before
            // unit conversion.
            var receiverOffset = this.GetAbsoluteValue(gen4ReceiverOffset, comSetupModel);

            return new MachineOffsets
            {
                GPSToNonSteeringAxleOffset = this.GetAbsoluteValue(this._variableNumberRepresentationMapper.Map(gen4MachineOffsets._GPSToNonSteeringAxleOffset), comSetupModel),
                LateralOffsetType = _definedValueRepresentationMapper.Map(definedValueRepresentation),
                MachineReceiverVerticalOffset = NumberConverter.Convert(this._variableNumberRepresentationMapper.Map(gen4MachineOffsets._MachineReceiverVerticalOffset), comSetupModel.UnitOfMeasureSystem),
                NonSteeringAxleLocation = _definedValueRepresentationMapper.Map(gen4MachineOffsets._NonSteeringAxleLocation),
                ReceiverOffset = receiverOffset,
                ConnectionDistances = this._connectionDistanceMapper.Map(gen4MachineOffsets.ConnectionDistances, comSetupModel)
            };
        }

        /// <summary>
        /// Overwrites SourceValue on the VariableNumber passed in rather than on a copy, then
        /// converts it to the setup model's unit system; null in gives null out.
        /// </summary>
        private VariableNumber GetAbsoluteValue(VariableNumber variableNumber, ISetupModel setupModel)
        {
            if(variableNumber == null)
                return null;

            variableNumber.SourceValue = Math.Abs(variableNumber.SourceValue);
            return NumberConverter.Convert(variableNumber, setupModel.UnitOfMeasureSystem);
        }
    }
}
