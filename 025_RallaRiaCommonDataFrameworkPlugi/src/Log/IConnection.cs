namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// A Connection between a From and To end.
    /// </summary>
    public interface IConnection
    {
        /// <summary>
        /// Connection end point: From.
        /// </summary>
        IConnector From { get; }

        /// <summary>
        /// Connection end point: To.
        /// </summary>
        IConnector To { get; }
    }
}
