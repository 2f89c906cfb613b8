namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;
    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Defines how mapper for creating MachineOffsets should look like.
    /// </summary>
    public interface IMachineOffsetsMapper
    {
        /// <summary>
        /// Maps MachineOffsets type.
        /// </summary>
        /// <param name="gen4MachineOffsets">Gen4 MachineOffsets instance.</param>
        /// <param name="comSetupModel">Reference to setup model type.</param>
        /// <returns>Instance of MachineOffsets.</returns>
        ObjectModel.Setup.MachineOffsets Map(CardModel.SetupModel.MachineOffsets gen4MachineOffsets, ISetupModel comSetupModel);
    }
}
