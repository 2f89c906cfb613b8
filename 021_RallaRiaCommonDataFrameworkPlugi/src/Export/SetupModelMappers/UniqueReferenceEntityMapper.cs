/*
 * Adds reference information on top of the unique entity mapping. After the unique entity mapper
 * builds T, the reference id, its specified flag and the name are copied from the setup-model
 * reference entity. UserDefinedTypeMapper uses this mapper to build user-defined types.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class UniqueReferenceEntityMapper : IUniqueReferenceEntityMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public UniqueReferenceEntityMapper()
            : this(new UniqueEntityMapper())
        {
        }

        public UniqueReferenceEntityMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public T Map<T>(ObjectModel.Setup.UniqueReferenceEntity comUniqueReferenceEntity) where T : ProtobufMappers.CardModel.SetupModel.UniqueReferenceEntity, new()
        {
            var gen4UniqueReferenceEntity = _uniqueEntityMapper.Map<T>(comUniqueReferenceEntity);
            if (gen4UniqueReferenceEntity == null)
            {
                return null;
            }

            // ReferenceID is written only when the source has a value; otherwise it keeps whatever
            // T's parameterless constructor set. ReferenceIDSpecified is still copied from the
            // source's own flag in every case.
            if (comUniqueReferenceEntity.ReferenceId.HasValue)
            {
                gen4UniqueReferenceEntity.ReferenceID = comUniqueReferenceEntity.ReferenceId.Value;
            }
            gen4UniqueReferenceEntity.ReferenceIDSpecified = comUniqueReferenceEntity.ReferenceIdSpecified;
            gen4UniqueReferenceEntity.Name = comUniqueReferenceEntity.Name;
            return gen4UniqueReferenceEntity;
        }
    }
}
