namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Mapper to map MachineModel type.
    /// </summary>
    public interface IMachineModelMapper
    {
        /// <summary>
        /// Maps Machine model.
        /// </summary>
        /// <param name="gen4SetupModel">GPS+ setup model.</param>
        /// <param name="comSetupModel">CDF potential object model setup model instance.</param>
        /// <returns>List of CDF potential object model machine models.</returns>
        List<ObjectModel.Setup.MachineModel> Map(CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel);

        /// <summary>
        /// Maps machine model.
        /// </summary>
        /// <param name="gen4MachineModel">GPS+ machine model instance.</param>
        /// <param name="gen4SetupModel">GPS+ setup model.</param>
        /// <param name="comSetupModel">CDF potential object model setup model.</param>
        /// <returns>CDF potential object model machine model.</returns>
        ObjectModel.Setup.MachineModel Map(CardModel.SetupModel.MachineModel gen4MachineModel, CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel);
    }
}
