/*
 * Builds a Field from a HidModule, named from the module's Field text, with client and farm filled
 * by the two mappers, which the parameterless constructor sets to concrete ones.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;

        public FieldMapper(IClientMapper clientMapper, IFarmMapper farmMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
        }

        public FieldMapper() : this(new ClientMapper(), new FarmMapper())
        {
        }

        public Field Map(HidModule hidModule)
        {
            // A null module or an empty field name yields null, and neither mapper is called.
            if (string.IsNullOrEmpty(hidModule?.Field))
            {
                return null;
            }

            var field = new Field { Name = hidModule.Field };
            field.Client = _clientMapper.Map(hidModule);
            field.Farm = _farmMapper.Map(hidModule);

            return field;
        }
    }
}
