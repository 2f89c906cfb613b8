namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;
    using Guid = System.Guid;

    /// <summary>
    /// Mapper to map <see cref="CardModel.SetupModel.RTKBaseStation"/> instance from Gen4 version to CDF version.
    /// </summary>
    public interface IRtkBaseStationMapper
    {
        /// <summary>
        /// Used to map Gen4 <see cref="List{RTKBaseStation}"/>  to CDF <see cref="List{RTKBaseStation}"/>.
        /// </summary>
        /// <param name="rtkBaseStations">List of Gen4 <see cref="List{RTKBaseStation}"/>.</param>
        /// <param name="setupFileFileSchemaVersion">Gen4 schema version information.</param>
        /// <returns>Returns list of CDF <see cref="List{RTKBaseStation}"/></returns>
        List<ObjectModel.Setup.RTKBaseStation> Map(List<CardModel.SetupModel.RTKBaseStation> rtkBaseStations, FileSchemaContentVersionInfoType setupFileFileSchemaVersion);
    }
}
