/*
 * Maps object-model implement types to card-model ones. When the setup model holds a type with a
 * matching Id, that type is returned; otherwise the source is converted with the
 * unique-reference-entity mapper.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ImplementTypeMapper : IImplementTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public ImplementTypeMapper()
            : this(new UniqueReferenceEntityMapper())
        {
        }


        public ImplementTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public List<ImplementType> Map(List<ObjectModel.Setup.ImplementType> comImplementTypes, ISetupModel gen4SetupModel)
        {
            // A null list gives an empty list, and null entries are dropped before mapping.
            if (comImplementTypes == null)
            {
                return new List<ImplementType>();
            }

            return
                comImplementTypes.Where(x => x != null).Select(x => Map(x, gen4SetupModel)).ToList();
        }

        private ImplementType Map(ObjectModel.Setup.ImplementType comImplementType, ISetupModel gen4SetupModel)
        {
            // The setup-model lookup takes priority, so a type already in the setup model wins
            // over the source's values.
            return (gen4SetupModel.FindImplementType(comImplementType.Id)) ??
                _uniqueReferenceEntityMapper.Map<ImplementType>(comImplementType);
        }
    }
}
