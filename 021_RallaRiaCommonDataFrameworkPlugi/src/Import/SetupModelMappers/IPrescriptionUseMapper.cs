namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper for <see cref="ObjectModel.Setup.PrescriptionUse"/>.
    /// </summary>
    public interface IPrescriptionUseMapper
    {
        /// <summary>
        /// Maps Protobuf <see cref="CardModel.SetupModel.PrescriptionUse"/> to Common Object Model <see cref="ObjectModel.Setup.PrescriptionUse"/> instance.
        /// </summary>
        /// <param name="gen4PrescriptionUse">Protobuf <see cref="CardModel.SetupModel.PrescriptionUse"/> type.</param>
        /// <returns>Common Object Model <see cref="ObjectModel.Setup.PrescriptionUse"/> instance</returns>
        ObjectModel.Setup.PrescriptionUse Map(CardModel.SetupModel.PrescriptionUse gen4PrescriptionUse);
    }
}
