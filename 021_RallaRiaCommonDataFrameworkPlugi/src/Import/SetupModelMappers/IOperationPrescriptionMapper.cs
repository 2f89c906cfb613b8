namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map Protobuf Operation Prescription.
    /// </summary>
    public interface IOperationPrescriptionMapper
    {
        /// <summary>
        /// Maps Protobuf prescription to common object model prescription.
        /// </summary>
        /// <param name="gen4OperationPrescription">Protobuf prescription instance.</param>
        /// <returns>Common Object model <see cref="ObjectModel.Setup.OperationPrescription"/> instance.</returns>
        ObjectModel.Setup.OperationPrescription Map(CardModel.SetupModel.OperationPrescription gen4OperationPrescription);
    }
}
