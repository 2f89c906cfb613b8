/*
 * Resolves card-model implement types to object-model ImplementType instances in the target setup
 * model, creating and registering any that are not found. The GUID lookup runs first, so a type
 * already present in the target model is returned instead of a new copy. New types are appended to
 * ImplementTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ImplementType = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ImplementType;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ImplementTypeMapper : IImplementTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public ImplementTypeMapper() : this(new UniqueReferenceEntityMapper()) { }

        public ImplementTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public List<ObjectModel.Setup.ImplementType> Map(CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel)
        {
            // Only null items are filtered here. An item with an empty StringGuid still passes
            // through and comes back as a null entry in the list.
            var result = gen4SetupModel.ImplementType?.Where(x => x != null).Select(gen4ImplementType => Map(gen4ImplementType, comSetupModel)).ToList();
            if (result == null)
            {
                result = new List<ObjectModel.Setup.ImplementType>();
            }
            return result;
        }

        public ObjectModel.Setup.ImplementType Map(ImplementType gen4ImplementType, ISetupModel comSetupModel)
        {
            if (string.IsNullOrEmpty(gen4ImplementType?.StringGuid))
            {
                return null;
            }

            // Guid.Parse throws FormatException when StringGuid is non-empty but not a valid GUID.
            return comSetupModel.FindImplementType(Guid.Parse(gen4ImplementType.StringGuid)) ?? CreateAndAddImplementType(gen4ImplementType, comSetupModel);
        }

        private ObjectModel.Setup.ImplementType CreateAndAddImplementType(ImplementType gen4ImplementType, ISetupModel comSetupModel)
        {
            ObjectModel.Setup.ImplementType comImplementType = _uniqueReferenceEntityMapper.Map<ObjectModel.Setup.ImplementType>(gen4ImplementType);
            // The collection is created on first use so the add below cannot hit a null list.
            if (comSetupModel.ImplementTypes == null)
            {
                comSetupModel.ImplementTypes = new List<ObjectModel.Setup.ImplementType>();
            }
            comSetupModel.ImplementTypes.Add(comImplementType);
            return comImplementType;
        }
    }
}
