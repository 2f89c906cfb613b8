namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;
    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Defines how mapper for creating MachineDefinition should look like.
    /// </summary>
    public interface IMachineDefinitionMapper
    {
        /// <summary>
        /// Maps MachineDefinition type.
        /// </summary>
        /// <param name="gen4MachineDefinition">Gen4 MachineDefinition.</param>
        /// <param name="comSetupModel">Reference to setup model type.</param>
        /// <returns>Instance of MachineDefinition.</returns>
        ObjectModel.Setup.MachineDefinition Map(
            CardModel.SetupModel.MachineDefinition gen4MachineDefinition,
            ISetupModel comSetupModel);
    }
}
