/*
 * Builds a setup-model reference entity in two stages: the injected named-entity mapper creates
 * and fills the base object of type T, then this class copies the reference id and its specified
 * flag onto it. The parameterless constructor supplies a default UniqueNamedEntityMapper.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class UniqueReferenceEntityMapper : IUniqueReferenceEntityMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public UniqueReferenceEntityMapper() : this(new UniqueNamedEntityMapper())
        {

        }

        public UniqueReferenceEntityMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public T Map<T>(CardModel.SetupModel.UniqueReferenceEntity gen4UniqueReferenceEntity) where T : ObjectModel.Setup.UniqueReferenceEntity, new()
        {
            var uniqueReferenceEntity = _uniqueNamedEntityMapper.Map<T>(gen4UniqueReferenceEntity);

            // When the base mapping produces nothing, the reference fields are skipped and null is
            // returned, because T is constrained to a class.
            if (uniqueReferenceEntity == null)
            {
                return default(T);
            }

            uniqueReferenceEntity.ReferenceId = gen4UniqueReferenceEntity.ReferenceID;
            uniqueReferenceEntity.ReferenceIdSpecified = gen4UniqueReferenceEntity.ReferenceIDSpecified;

            return uniqueReferenceEntity;
        }
    }
}
