namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    /// <summary>
    /// Mapper to map <see cref="SpatialProjection"/> instance.
    /// </summary>
    public interface ISpatialProjectionMapper
    {
        /// <summary>
        /// Maps a GPS+ <see cref="SpatialProjection"/> to CDF's defined <see cref="ObjectModel.Setup.SpatialProjection"/>.
        /// </summary>
        /// <param name="gen4SpatialProjection">Contains GPS+ <see cref="SpatialProjection"/> reference.</param>
        /// <returns>Returns CDF's defined <see cref="ObjectModel.Setup.SpatialProjection"/></returns>
        ObjectModel.Setup.SpatialProjection Map(SpatialProjection gen4SpatialProjection);
    }
}
