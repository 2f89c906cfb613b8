namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Defines how mapper for creating MachineType should look like.
    /// </summary>
    public interface IMachineTypeMapper
    {
        /// <summary>
        /// Maps machine types.
        /// </summary>
        /// <param name="gen4SetupModel">Setup model instance.</param>
        /// <param name="comSetupModel">Potential object model setup instance.</param>
        /// <returns>Returns potential object model machine types.</returns>
        List<ObjectModel.Setup.MachineType> Map(CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel);

        /// <summary>
        /// Maps Machine Type.
        /// </summary>
        /// <param name="gen4MachineType">Gen4 machine type instance.</param>
        /// <param name="comSetupModel">CDF setup model instance.</param>
        /// <param name="gen4SetupModel">Gen4 version of setup.</param>
        /// <returns>CDF machine type instance.</returns>
        ObjectModel.Setup.MachineType Map(CardModel.SetupModel.MachineType gen4MachineType, ISetupModel comSetupModel, CardModel.SetupModel.SetupModel gen4SetupModel);
    }
}
