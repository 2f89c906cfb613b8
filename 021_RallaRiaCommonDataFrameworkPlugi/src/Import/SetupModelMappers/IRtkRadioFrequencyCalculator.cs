namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using Representation.RepresentationSystem;
    using VariableNumber = Representation.RepresentationSystem.VariableNumber;

    /// <summary>
    /// A contract to shape methods meant for a frequency calculator for <see cref="RTKRadio"/>.
    /// </summary>
    public interface IRtkRadioFrequencyCalculator
    {
        /// <summary>
        /// Calculates frequency to be displayed on Operations Center.
        /// </summary>
        /// <param name="rtkRadioType">Type of RTKRadio.</param>
        /// <param name="channel">Current Channel value.</param>
        /// <returns>Returns calculated value.</returns>
        VariableNumberRepresentation Calculate(
            DefinedValueRepresentation rtkRadioType,
            ushort channel);
    }
}
