using System;
using CommonDataFrameworkMapperPluginInterface.Interfaces;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Copies display name, source application and version text into the card model.
    /// </summary>
    public class SourceInformationMapper : ISourceInformationMapper
    {
        /// <summary>
        /// This function maps a DisplayInformation object to its protobuf counterpart
        /// </summary>
        /// <param name="displayInformation">A DisplayInformation object</param>
        /// <returns>A SourceInformation object that is the protobuf counterpart of the DisplayInformation object</returns>
        public SourceInformation Map(DisplayInformation displayInformation)
        {
            // Null in gives null out, so SourceInformation can be absent even though SourceApp is
            // always set.
            if (displayInformation == null)
            {
                return null;
            }

            return new SourceInformation()
            {
                DisplayName = displayInformation.DisplayName,
                SourceApplication = displayInformation.SourceApplication,
                Version = displayInformation.Version
            };
        }
    }
}
