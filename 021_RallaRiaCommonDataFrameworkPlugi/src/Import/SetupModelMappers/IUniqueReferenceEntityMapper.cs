namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;
    
    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map unique reference entity.
    /// </summary>
    public interface IUniqueReferenceEntityMapper
    {
        /// <summary>
        /// Maps UniqueReferenceEntity.
        /// </summary>
        /// <param name="gen4UniqueReferenceEntity">Gen4 UniqueReferenceEntity instance.</param>
        /// <returns>UniqueReferenceEntity instance.</returns>
        T Map<T>(CardModel.SetupModel.UniqueReferenceEntity gen4UniqueReferenceEntity) where T : ObjectModel.Setup.UniqueReferenceEntity, new();
    }
}
