/*
 * Produces card-model implement models from a list of object-model ones. Any model the given setup
 * model already holds with the same Id is reused; otherwise a new one is built. New models come
 * from the unique-named-entity mapper, and this class then fills in their implement type and model
 * id.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ImplementModelMapper : IImplementModelMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public ImplementModelMapper()
            : this(new UniqueNamedEntityMapper())
        {
        }

        public ImplementModelMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<ImplementModel> Map(List<ObjectModel.Setup.ImplementModel> comImplementModels, ISetupModel gen4SetupModel)
        {
            // Only a null list short-circuits here; an empty list also ends up as an empty result.
            // gen4SetupModel is not checked, so it must be non-null whenever the list holds a
            // non-null entry.
            if (comImplementModels == null)
            {
                return new List<ImplementModel>();
            }

            return comImplementModels.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList();
        }

        private ImplementModel Map(ObjectModel.Setup.ImplementModel comImplementModel, ISetupModel gen4SetupModel)
        {
            // The lookup runs first, so an existing entry wins over the source's values. When the
            // lookup and the named-entity mapper both return null, a null element ends up in the
            // output list.
            return (gen4SetupModel.FindImplementModel(comImplementModel.Id)) ?? GetGen4ImplementModel(comImplementModel);
        }

        private ImplementModel GetGen4ImplementModel(ObjectModel.Setup.ImplementModel comImplementModel)
        {
            var gen4ImplementModel = _uniqueNamedEntityMapper.Map<ImplementModel>(comImplementModel);
            if (gen4ImplementModel == null) return null;
            // A missing ImplementType becomes an empty string rather than null.
            gen4ImplementModel.ImplementType = comImplementModel.ImplementType?.StringGuid ?? string.Empty;
            gen4ImplementModel.ModelId = comImplementModel.ModelId;
            return gen4ImplementModel;
        }
    }
}
