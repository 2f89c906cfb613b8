namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;
    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Defines mapper which map gen4 MachineSetting to CDF MachineSetting.
    /// </summary>
    public interface IMachineSettingsMapper
    {
        /// <summary>
        /// Maps MachineSettings type.
        /// </summary>
        /// <param name="gen4MachineSettings">Gen4 MachineSettings.</param>
        /// <param name="comSetupModel">Reference to setup model type.</param>
        /// <returns>Instance of MachineSettings.</returns>
        ObjectModel.Setup.MachineSettings Map(CardModel.SetupModel.MachineSettings gen4MachineSettings, ISetupModel comSetupModel);
    }
}
