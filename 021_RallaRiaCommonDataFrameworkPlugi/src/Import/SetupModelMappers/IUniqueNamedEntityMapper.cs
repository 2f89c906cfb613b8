namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map unique named entity.
    /// </summary>
    public interface IUniqueNamedEntityMapper
    {
        /// <summary>
        /// Maps UniqueNamedEntity.
        /// </summary>
        /// <param name="gen4UniqueEntity">Gen4 UniqueNamedEntity instance.</param>
        /// <returns>UniqueEntity instance.</returns>
        T Map<T>(UniqueNamedEntity gen4UniqueEntity) where T : ObjectModel.Setup.UniqueEntity, new();
    }
}
