namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map <see cref="CardModel.SetupModel.RTKRadio"/> instance from Gen4 version to CDF version.
    /// </summary>
    public interface IRtkRadioMapper
    {
        /// <summary>
        /// Maps a GPS+ <see cref="CardModel.SetupModel.RTKRadio"/> to CDF's defined <see cref="ObjectModel.Setup.RTKRadio"/>.
        /// </summary>
        /// <param name="rtkRadio">Contains GPS+ <see cref="CardModel.SetupModel.RTKRadio"/></param>
        /// <param name="setupFileFileSchemaVersion">GPS+ setup version info type </param>
        /// <returns>Returns CDF's defined <see cref="ObjectModel.Setup.RTKRadio"/></returns>
        ObjectModel.Setup.RTKRadio Map(CardModel.SetupModel.RTKRadio rtkRadio, FileSchemaContentVersionInfoType setupFileFileSchemaVersion);
    }
}
