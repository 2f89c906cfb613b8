/*
 * Builds the display information for a log stream. The source application ID is read from the host
 * file at the stream's card path, and the ID from the stream's source app version is used whenever
 * that read throws or returns an empty GUID. The display name and version string come from the
 * stream itself.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class DisplayInformationMapper : IDisplayInformationMapper
    {
        public DisplayInformation Map(IRcdStream stream)
        {
            Guid xtfAppId;
            var sourceAppVersionInfo = stream.SourceAppVersion;
            try
            {
                // Any exception from creating or reading the host file is swallowed and replaced
                // by the header ID.
                xtfAppId = CreateHostFile(stream.CardPath).Read();
            }
            catch (Exception)
            {
                xtfAppId = sourceAppVersionInfo.ID;
            }

            // even if card is null or does not contain AppId, we can fallback to the one in log header
            if (xtfAppId == Guid.Empty)
            {
                xtfAppId = sourceAppVersionInfo.ID;
            }

            // SourceApplication and SourceApplicationID receive the same GUID string, and Version
            // joins major, minor and build with dots, for example 3.12.40.
            return new DisplayInformation
            {
                DisplayName = stream.CurrentDisplayInfo.DisplayName.ToString(),
                SourceApplication = xtfAppId.ToString(),
                SourceApplicationID = xtfAppId.ToString(),
                Version = $"{sourceAppVersionInfo.Major}.{sourceAppVersionInfo.Minor}.{sourceAppVersionInfo.Build}"
            };
        }

        /// <summary>
        /// Being virtual, this lets a subclass supply a different IHostFile without changing Map.
        /// </summary>
        public virtual IHostFile CreateHostFile(string path)
        {
            return new HostFile(path, Guid.Empty);
        }
    }
}
