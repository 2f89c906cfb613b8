namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using Representation.UnitSystem;

    using VariableNumber = Representation.RepresentationSystem.VariableNumber;

    /// <summary>
    /// Mapper class to calculate lateral offset type.
    /// </summary>
    public interface ILateralOffsetTypeMapper
    {
        /// <summary>
        /// Calculates lateral offset type.
        /// </summary>
        /// <param name="lateralOffsetType">Lateral offset type.</param>
        /// <param name="lateralOffset">Lateral offset.</param>
        /// <returns>Lateral offset type.</returns>
        global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.DefinedValueRepresentation Map(
            global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.DefinedValueRepresentation lateralOffsetType,
            global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.VariableNumberRepresentation lateralOffset);
    }
}
