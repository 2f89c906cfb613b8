/*
 * Builds object-model display information from a card-model source application version record. It
 * copies the source application name and identifiers, formats the four version parts as one string
 * and adds a fixed display name. A null record gives null.
 */
using System;
using DefinedValueRepresentation = RallaRia.CommonDataFramework.ObjectModel.Setup.DefinedValueRepresentation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class DisplayInformationMapper : IDisplayInformationMapper
    {
        /// <summary>
        /// Written into every result unchanged, whatever the source record holds.
        /// </summary>
        private const string DisplayName = "GS4_4600";

        public CommonDataFramework.ObjectModel.Setup.DisplayInformation Map(CardModel.SetupModel.SourceAppVersionInfoType sourceAppVersionInfoType)
        {
            if (sourceAppVersionInfoType == null)
            {
                return null;
            }

            return new CommonDataFramework.ObjectModel.Setup.DisplayInformation
            {
                SourceApplication = sourceAppVersionInfoType.nameSourceApp,
                Version = GetVersion(sourceAppVersionInfoType),
                DisplayName = DisplayName,
                SourceApplicationNodeID = sourceAppVersionInfoType.uuidSourceAppNode,
                SourceApplicationID = sourceAppVersionInfoType.SourceAppClientId,
            };
        }

        private static string GetVersion(CardModel.SetupModel.SourceAppVersionInfoType sourceAppVersionInfoType)
        {
            var version = new Version(sourceAppVersionInfoType.major, sourceAppVersionInfoType.minor, sourceAppVersionInfoType.build, sourceAppVersionInfoType.revision);
            return version.ToString();
        }
    }
}
