/*
 * Resolves a tagged-entity guid string to a setup-model entity. It prefers a field already present
 * in the target setup model, then a field from the card model, and finally a bare entity carrying
 * only the id. A null or empty string yields null.
 */
using System;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class TaggedEntityMapper : ITaggedEntityMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public TaggedEntityMapper() : this(new UniqueEntityMapper())
        {
        }

        public TaggedEntityMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public UniqueEntity Map(CardModel.SetupModel.SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel, string taggedEntity)
        {
            if (string.IsNullOrEmpty(taggedEntity))
            {
                return null;
            }

            // Guid.Parse throws FormatException if the non-empty string is not a valid guid.
            var resolvedTaggedEntity = comSetupModel.FindField(Guid.Parse(taggedEntity));

            if (resolvedTaggedEntity != null)
            {
                return resolvedTaggedEntity;
            }

            var gen4TaggedEntity = gen4SetupModel.Field?.FirstOrDefault(x => x.StringGuid == taggedEntity);

            // A field mapped from the card model is returned without being added to the target
            // model.
            return gen4TaggedEntity != null
                ? _uniqueEntityMapper.Map<Field>(gen4TaggedEntity)
                : _uniqueEntityMapper.Map<UniqueEntity>(taggedEntity); ;
        }
    }
}
