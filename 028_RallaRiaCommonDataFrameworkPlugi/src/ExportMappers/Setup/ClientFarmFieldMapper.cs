using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    /// <summary>
    /// Delegates to the client, farm and field mappers. It substitutes an empty list for a null
    /// result, so these methods never return null.
    /// </summary>
    public class ClientFarmFieldMapper : IClientFarmFieldMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;

        /// <summary>
        /// Convenience constructor that builds the default mappers over one shared factory.
        /// </summary>
        public ClientFarmFieldMapper(IRcdModelFactory factory) : this(new ClientMapper(factory), new FarmMapper(factory), new FieldMapper(factory))
        {
        }

        public ClientFarmFieldMapper(IClientMapper clientMapper, IFarmMapper farmMapper, IFieldMapper fieldMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
        }

        /// <summary>
        /// Maps the Common Model Client to the RCD Client object
        /// </summary>
        /// <param name="clients">List of the Common Model Clients</param>
        /// <param name="setup">RCD Setup Object</param>
        /// <returns>List of RCD Client objects</returns>
        public IList<IClient> MapClients(List<Client> clients, ISetup setup)
        {
            // Farms and fields below follow the same rule of turning a null result into an empty
            // list.
            return _clientMapper.Map(clients, setup) ?? new List<IClient>();
        }

        /// <summary>
        /// Maps the Common Model Farm to the RCD Farm object
        /// </summary>
        /// <param name="farms">List of the Common Model Farms</param>
        /// <param name="setup">RCD Setup Object</param>
        /// <returns>List of RCD Farm objects</returns>
        public IList<IFarm> MapFarms(List<Farm> farms, ISetup setup)
        {
            return _farmMapper.Map(farms, setup) ?? new List<IFarm>();
        }

        /// <summary>
        /// Maps the Common Model Field to the RCD Field object
        /// </summary>
        /// <param name="fields">List of the Common Model Fields</param>
        /// <param name="setup">RCD Setup Object</param>
        /// <returns>List of RCD Field objects</returns>
        public IList<IField> MapFields(List<Field> fields, ISetup setup)
        {
            return _fieldMapper.Map(fields, setup) ?? new List<IField>();
        }
    }
}
