namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System;
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map unique entity.
    /// </summary>
    public interface IUniqueEntityMapper
    {
        /// <summary>
        /// Maps UniqueEntity.
        /// </summary>
        /// <param name="gen4UniqueEntity">Gen4 UniqueEntity instance.</param>
        /// <returns>UniqueEntity instance.</returns>
        T Map<T>(CardModel.SetupModel.UniqueEntity gen4UniqueEntity) where T : ObjectModel.Setup.UniqueEntity, new();

        /// <summary>
        /// Maps NamedSpatialItem.
        /// </summary>
        /// <param name="namedSpatialItem">NamedSpatialItem instance.</param>
        /// <returns>UniqueEntity instance.</returns>
        T Map<T>(CardModel.SetupModel.NamedSpatialItem namedSpatialItem) where T : ObjectModel.Setup.UniqueEntity, new();

        /// <summary>
        /// Maps UniqueNamedEntity.
        /// </summary>
        /// <param name="uniqueNamedEntity">UniqueNamedEntity instance.</param>
        /// <returns>UniqueEntity instance.</returns>
        T Map<T>(UniqueNamedEntity uniqueNamedEntity) where T : ObjectModel.Setup.UniqueEntity, new();

        /// <summary>
        /// Maps string guid to unique entity.
        /// </summary>
        /// <param name="stringGuid">Guid string.</param>
        /// <returns>UniqueEntity instance.</returns>
        T Map<T>(string stringGuid) where T : ObjectModel.Setup.UniqueEntity, new();
    }
}
