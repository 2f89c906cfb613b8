/*
 * Builds a `Farm` from the module's farm name with its client from the client mapper, or returns
 * null when the module is null or the farm name is empty. The client can be null while the farm is
 * still returned.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IClientMapper _clientMapper;
        public FarmMapper(IClientMapper clientMapper)
        {
            _clientMapper = clientMapper;
        }
        public FarmMapper() : this(new ClientMapper())
        {
        }

        public Farm Map(HidModule hidModule)
        {
            string farmName = hidModule?.Farm;

            if(string.IsNullOrEmpty(farmName))
                return null;

            return new Farm
            {
                Name = hidModule.Farm,
                Client = _clientMapper.Map(hidModule)
            };
        }
    }

}
