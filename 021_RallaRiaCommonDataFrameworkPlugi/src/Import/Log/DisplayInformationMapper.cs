namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using CardModel;
    using ObjectModel.Setup;

    /// <summary>
    /// Class DisplayInformationMapper.
    /// </summary>
    /// <seealso cref="RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.IDisplayInformationMapper" />
    public class DisplayInformationMapper : IDisplayInformationMapper
    {
        /// <summary>
        /// Maps the specified log file and display name.
        /// </summary>
        /// <param name="logfile">The logfile.</param>
        /// <param name="displayName">The name.</param>
        /// <returns>DisplayInformation.</returns>
        public DisplayInformation Map(ILogFile logfile, string displayName)
        {
            // The version comes from SessionContext, so a log file whose SessionContext is null
            // throws here.
            return new DisplayInformation
            {
                DisplayName = displayName,
                Version = logfile.SessionContext.source_software_major_version
            };
        }
    }
}
