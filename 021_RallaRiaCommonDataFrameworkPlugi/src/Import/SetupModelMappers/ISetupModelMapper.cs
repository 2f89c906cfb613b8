namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using RallaRia.CommonDataFramework.ObjectModel.Setup;

    using Representation.UnitSystem;
    using SetupFile = CardModel.SetupModel.SetupFile;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Mapper to map setup model.
    /// </summary>
    public interface ISetupModelMapper
    {
        /// <summary>
        /// Maps Setup model.
        /// </summary>
        /// <param name="setupFile">GPS+ setup file.</param>
        /// <param name="setupPath">Setup path.</param>
        /// <param name="importSettingsUnitOfMeasureSystem">Unit of measure system from the import settings.</param>
        /// <returns>Returns setup model instance.</returns>
        ISetupModel Map(SetupFile setupFile, string setupPath, UnitSystem? importSettingsUnitOfMeasureSystem);
    }
}
