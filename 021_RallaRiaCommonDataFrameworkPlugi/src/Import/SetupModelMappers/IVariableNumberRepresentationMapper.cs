namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using Representation.RepresentationSystem;

    using ObjectModel.Setup;
    using VariableNumber = Representation.RepresentationSystem.VariableNumber;

    /// <summary>
    /// Contract to mapper classes of type <see cref="Representation.RepresentationSystem.VariableNumber"/>.
    /// </summary>
    public interface IVariableNumberRepresentationMapper
    {
        /// <summary>
        /// Maps <see cref="CardModel.SetupModel.VariableNumberRepresentation"/> to <see cref="VariableNumber"/>.
        /// </summary>
        /// <param name="variableNumberRepresentation">Contains an instance of <see cref="CardModel.SetupModel.VariableNumberRepresentation"/>.</param>
        /// <returns>Returns instance of <see cref="VariableNumber"/>.</returns>
        VariableNumber Map(CardModel.SetupModel.VariableNumberRepresentation variableNumberRepresentation);

        /// <summary>
        /// Maps protobuf <see cref="CardModel.SetupModel.VariableNumberRepresentation"/> to CDF <see cref="ObjectModel.Setup.VariableNumberRepresentation"/>.
        /// </summary>
        /// <param name="variableNumberRepresentation">Contains protobuf <see cref="CardModel.SetupModel.VariableNumberRepresentation"/> reference.</param>
        /// <returns>Mapped CDF <see cref="ObjectModel.Setup.VariableNumberRepresentation"/>.</returns>
        ObjectModel.Setup.VariableNumberRepresentation MapToVariableNumberRepresentation(CardModel.SetupModel.VariableNumberRepresentation variableNumberRepresentation);

        /// <summary>
        /// Maps domain id, unit of measure and value to <see cref="VariableNumber"/>.
        /// </summary>
        /// <param name="domainId">Conatins domain id.</param>
        /// <param name="uom">Contains unit of measure.</param>
        /// <param name="value">Contains numeric value.</param>
        /// <returns>Mapped <see cref="VariableNumber"/> instance.</returns>
        VariableNumber Map(string domainId, string uom, double value);
    }
}
