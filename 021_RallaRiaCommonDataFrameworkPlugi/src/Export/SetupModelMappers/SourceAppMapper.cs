/*
 * Produces the source application block of an exported setup file from display information. When
 * no information is supplied, it falls back to a fixed name and version. Otherwise it copies the
 * name, client id and node id, and splits a version string containing a dot into numeric parts.
 */
using System;
using System.Linq;
using CommonDataFrameworkMapperPluginInterface.Interfaces;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class SourceAppMapper : ISourceAppMapper
    {
        public SetupFileSourceApp Map(DisplayInformation displayInformation)
        {
            // Null information yields a fully populated default block rather than null.
            if (displayInformation == null)
            {
                return new SetupFileSourceApp()
                {
                    nameSourceApp = "Gen4",
                    major = 10,
                    minor = 14,
                    build = 949,
                    revision = 1
                };
            }

            var sourceApp = new SetupFileSourceApp
            {
                nameSourceApp = displayInformation.SourceApplication,
                SourceAppClientId = displayInformation.SourceApplicationID,
                uuidSourceAppNode = displayInformation.SourceApplicationNodeID
            };

            MapVersion(sourceApp, displayInformation);

            return sourceApp;
        }

        private void MapVersion(SourceAppVersionInfoType sourceAppVersionInfoType, DisplayInformation displayInformation)
        {
            // A version that is empty or lacks a dot leaves all four numbers unset; for example
            // "7" is ignored.
            if (string.IsNullOrEmpty(displayInformation.Version) || !displayInformation.Version.Contains("."))
            {
                return;
            }

            // Dashes become dots before parsing, so "2.5-17" is read as 2.5.17: major 2, minor 5,
            // build 17, and revision 0 because the missing part reports -1.
            var versionNumber = new Version(displayInformation.Version.Replace('-', '.'));
            sourceAppVersionInfoType.major = versionNumber.Major;
            sourceAppVersionInfoType.minor = versionNumber.Minor;
            sourceAppVersionInfoType.build = versionNumber.Build != -1 ? versionNumber.Build : 0;
            sourceAppVersionInfoType.revision = versionNumber.Revision != -1 ? versionNumber.Revision : 0;
        }
    }
}
