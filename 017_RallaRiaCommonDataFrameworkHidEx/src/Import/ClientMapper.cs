/*
 * Builds a `Client` named after the module's client, or returns null when the module is null or
 * has no client name.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class ClientMapper : IClientMapper
    {
        public Client Map(HidModule hidModule)
        {
            string clientName = hidModule?.Client;

            if ( string.IsNullOrEmpty(clientName) )
                return null;

            return new Client { Name = hidModule.Client };
        }
    }

}
