namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map TaggedEntity.
    /// </summary>
    public interface ITaggedEntityMapper
    {
        /// <summary>
        /// Maps tagged entities.
        /// </summary>
        /// <param name="gen4SetupModel">Gen4 Setup model.</param>
        /// <param name="comSetupModel">Common object model setup model.</param>
        /// <param name="taggedEntity">Tagged entity.</param>
        /// <returns>Tagged entity instance.</returns>
        ObjectModel.Setup.UniqueEntity Map(
            CardModel.SetupModel.SetupModel gen4SetupModel,
            ObjectModel.Setup.SetupModel comSetupModel,
            string taggedEntity);
    }
}
