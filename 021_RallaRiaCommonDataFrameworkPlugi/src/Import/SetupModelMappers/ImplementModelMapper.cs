/*
 * Turns template implement models into sdk implement models, reusing entries the sdk setup model
 * already holds so that one GUID maps to one object. The list overload drops null entries and maps
 * each remaining item. The single-item overload looks the GUID up in the setup model and builds a
 * new model only when none is found, then appends it to the setup model's list. Building a model
 * maps the shared entity fields, copies the model id and resolves the implement type by matching
 * the template model's type reference against the template setup model's type list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using template = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using sdk = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ImplementModelMapper : IImplementModelMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        private readonly IImplementTypeMapper _implementTypeMapper;

        public ImplementModelMapper()
            : this(new UniqueNamedEntityMapper(), new ImplementTypeMapper())
        {
        }

        public ImplementModelMapper(
            IUniqueNamedEntityMapper uniqueNamedEntityMapper,
            IImplementTypeMapper implementTypeMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
            _implementTypeMapper = implementTypeMapper;
        }

        public List<sdk.ImplementModel> Map(template.SetupModel gen4SetupModel, ISetupModel comSetupModel)
        {
            var gen4ImplementModels = gen4SetupModel.ImplementModel;
            // A null ImplementModel collection gives an empty list, not null. Items whose
            // StringGuid is null or empty still map to null entries in the result.
            return gen4ImplementModels?.Where(x => x != null).Select(implementModel => Map(implementModel, gen4SetupModel, comSetupModel)).ToList() ?? new List<sdk.ImplementModel>();
        }

        public sdk.ImplementModel Map(template.ImplementModel gen4ImplementModel, template.SetupModel gen4SetupModel, ISetupModel comSetupModel)
        {
            if (string.IsNullOrEmpty(gen4ImplementModel?.StringGuid))
            {
                return null;
            }

            // The lookup runs first, so a GUID seen earlier in the same import returns the
            // instance already added. Guid.Parse throws FormatException on a non-empty string that
            // is not a GUID.
            return comSetupModel.FindImplementModel(Guid.Parse(gen4ImplementModel.StringGuid)) ?? CreateAndAddImplementModel(gen4ImplementModel, comSetupModel, gen4SetupModel);
        }

        private sdk.ImplementModel CreateAndAddImplementModel(template.ImplementModel gen4ImplementModel, ISetupModel comSetupModel, template.SetupModel gen4SetupModel)
        {
            var comImplementModel = _uniqueNamedEntityMapper.Map<sdk.ImplementModel>(gen4ImplementModel);
            comImplementModel.ModelId = gen4ImplementModel.ModelId;
            comImplementModel.ImplementType = MapImplementType(gen4ImplementModel, comSetupModel, gen4SetupModel);
            if (comSetupModel.ImplementModels == null)
            {
                comSetupModel.ImplementModels = new List<sdk.ImplementModel>();
            }

            // Adding the model here lets later lookups in the same import find it instead of
            // creating a duplicate.
            comSetupModel.ImplementModels.Add(comImplementModel);

            return comImplementModel;
        }

        private sdk.ImplementType MapImplementType(template.ImplementModel gen4ImplementModel, ISetupModel comSetupModel, template.SetupModel gen4SetupModel)
        {
            template.ImplementType gen4ImplementType = gen4SetupModel.ImplementType.FirstOrDefault(x => x.StringGuid == gen4ImplementModel.ImplementType);
            return _implementTypeMapper.Map(gen4ImplementType, comSetupModel);
        }
    }
}
