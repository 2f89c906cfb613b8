namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map row distance.
    /// </summary>
    public interface IRowDistanceMapper
    {
        /// <summary>
        /// Maps row spacing.
        /// </summary>
        /// <param name="gen4RowDistance">Gen4 row spacing type instance.</param>
        /// <returns>Row spacing instance.</returns>
        ObjectModel.Setup.RowDistance Map(CardModel.SetupModel.RowDistance gen4RowDistance);
    }
}
