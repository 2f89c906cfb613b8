namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map SettingsConfiguration type.
    /// </summary>
    public interface ISettingsCongfigurationMapper
    {
        /// <summary>
        /// Maps list settings configuration.
        /// </summary>
        /// <param name="gen4SettingConfigurations">Gen4 setting configuration list of instance.</param>
        /// <returns>List of settings configuration instance.</returns>
        List<ObjectModel.Setup.SettingsConfiguration> Map(List<CardModel.SetupModel.SettingsConfiguration> gen4SettingConfigurations);
    }
}
