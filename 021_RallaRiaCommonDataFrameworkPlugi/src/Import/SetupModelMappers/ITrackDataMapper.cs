namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using ObjectModel.Setup;
    using TrackData = CardModel.SetupModel.TrackData;

    /// <summary>
    /// Mapper to map TrackData type.
    /// </summary>
    public interface ITrackDataMapper
    {
        /// <summary>
        /// Maps TrackData.
        /// </summary>
        /// <param name="gen4TrackData">Gen4 TrackData instance.</param>
        /// <typeparam name="T">Type of CDF object.</typeparam>
        /// <returns>Instance of track data.</returns>
        T Map<T>(TrackData gen4TrackData) where T : ObjectModel.Setup.TrackData, new();
    }
}
