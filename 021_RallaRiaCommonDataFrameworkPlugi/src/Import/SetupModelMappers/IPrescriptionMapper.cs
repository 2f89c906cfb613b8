namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Mapper to map Prescription type.
    /// </summary>
    public interface IPrescriptionMapper
    {
        /// <summary>
        /// Maps Prescription type.
        /// </summary>
        /// <param name="gen4Prescriptions">Gen4 Prescription instance.</param>
        /// <param name="comSetupModel">Reference to setup model type.</param>
        /// <returns>Instance of Prescription.</returns>
        List<ObjectModel.Setup.Prescription> Map(
            List<CardModel.SetupModel.Prescription> gen4Prescriptions, ISetupModel comSetupModel);
    }
}
