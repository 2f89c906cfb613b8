using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Log Block.
    /// </summary>
    /// <remarks>
    /// <para>A Log Block is a Log Record in the RCD Log Stream Model.</para>
    /// <para>Every Log Stream has a single Log Block, however for every record
    /// within the Log Configuration Block there can be many Log Data Block records.</para>
    /// </remarks>
    public interface ILogBlock
    {
        /// <summary>
        /// Configuration record of this block; its meters, sections and connectors describe the
        /// data.
        /// </summary>
        ILogConfigurationBlock ConfigBlock { get; }

        /// <summary>
        /// Data record of this block, read against ConfigBlock.
        /// </summary>
        ILogDataBlock DataBlock { get; }
    }
}
