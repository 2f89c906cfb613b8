namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Mapper to map PrescriptionLayer type.
    /// </summary>
    public interface IPrescriptionLayerMapper
    {
        /// <summary>
        /// Maps PrescriptionLayer type.
        /// </summary>
        /// <param name="gen4PrescriptionLayers">Gen4 PrescriptionLayer.</param>
        /// <param name="comSetupModel">Reference to setup model type.</param>
        /// <returns>Instance of PrescriptionLayer.</returns>
        List<ObjectModel.Setup.PrescriptionLayer> Map(
            List<CardModel.SetupModel.PrescriptionLayer> gen4PrescriptionLayers,
            ISetupModel comSetupModel);
    }
}
