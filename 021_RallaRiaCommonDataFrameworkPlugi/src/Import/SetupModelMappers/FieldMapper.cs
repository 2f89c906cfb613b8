/*
 * Converts the fields of a Gen4 setup model into common-model Field objects. The public Map walks
 * the source field list, and each field first takes its identity from the unique-entity mapper. It
 * then resolves at most one owner: its Item string is read as a GUID and matched against the setup
 * model's client list or farm list, depending on ItemElementName. The matched source object goes
 * to the client or farm mapper along with the common setup model being built, so that model is
 * shared across all of these calls.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;
using ItemChoiceType = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ItemChoiceType;
using SetupModel_Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        /// <summary>
        /// The parameterless constructor wires in default client, farm and unique-entity mappers.
        /// The other constructor lets callers supply their own implementations.
        /// </summary>
        public FieldMapper() : this(new ClientMapper(), new FarmMapper(), new UniqueEntityMapper()) { }

        public FieldMapper(IClientMapper clientMapper, IFarmMapper farmMapper, IUniqueEntityMapper uniqueEntityMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public List<Field> Map(SetupModel_Gen4 gen4SetupModel, SetupModel comSetupModel)
        {
            // A null Field list yields an empty list rather than null. Null entries are dropped
            // before mapping, so the result has one element per non-null source field, in source
            // order.
            return gen4SetupModel.Field?.Where(x => x != null).Select(s => Map(s, gen4SetupModel, comSetupModel)).ToList()
                   ??
                   new List<Field>();
        }

        private Field Map(CardModel.SetupModel.Field gen4Field, SetupModel_Gen4 gen4SetupModel, SetupModel comSetupModel)
        {
            var field = _uniqueEntityMapper.Map<Field>(gen4Field);
            // Item holds a GUID string whose meaning depends on ItemElementName. Any choice other
            // than Client or Farm leaves both properties as the unique-entity mapper set them.
            switch (gen4Field.ItemElementName)
            {
                case ItemChoiceType.Client:
                    field.Client = MapClient(gen4Field.Item, gen4SetupModel, comSetupModel);
                    break;
                case ItemChoiceType.Farm:
                    field.Farm = MapFarm(gen4Field.Item, gen4SetupModel, comSetupModel);
                    break;
            }
            return field;
        }

        private Client MapClient(string clientStringGuid, SetupModel_Gen4 gen4SetupModel, SetupModel comSetupModel)
        {
            // An unmatched GUID, or a null client list, passes null to the client mapper.
            var gen4Client = gen4SetupModel.Client?.FirstOrDefault(x => x.StringGuid == clientStringGuid);
            return _clientMapper.Map(gen4Client, comSetupModel);
        }

        private Farm MapFarm(string farmStringGuid, SetupModel_Gen4 gen4SetupModel, SetupModel comSetupModel)
        {
            // The first farm whose StringGuid equals the reference is taken. With no match, the
            // farm mapper receives null.
            var gen4Farm = gen4SetupModel.Farm.FirstOrDefault(x => x.StringGuid == farmStringGuid);
            return _farmMapper.Map(gen4Farm, gen4SetupModel, comSetupModel);
        }
    }
}
