namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map TrackSet type.
    /// </summary>
    public interface ITrackSetMapper
    {
        /// <summary>
        /// Maps TrackSet.
        /// </summary>
        /// <param name="gen4TrackSets">Gen4 TrackSet instance.</param>
        /// <returns>TrackSet list instance.</returns>
        List<ObjectModel.Setup.TrackSet> Map(List<CardModel.SetupModel.TrackSet> gen4TrackSets);
    }
}
