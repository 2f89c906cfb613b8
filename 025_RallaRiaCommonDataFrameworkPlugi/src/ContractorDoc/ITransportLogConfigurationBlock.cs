using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Represents the API for a transport log configuration block.
    /// </summary>
    public interface ITransportLogConfigurationBlock
    {
        /// <summary>
        /// Recvieves the setup information for the configuration block.
        /// </summary>
        ISetup Setup { get; }

        /// <summary>
        /// Receives the transport ticket information for the configuration block.
        /// </summary>
        ITransportTicket Ticket { get; }
    }
}
