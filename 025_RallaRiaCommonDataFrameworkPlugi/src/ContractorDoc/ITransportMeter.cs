using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Represents a transport element that has a sequence ID.
    /// </summary>
    public interface ITransportMeter : ILocalEntity
    {
        /// <summary>
        /// The current equipment element that is Recorded.
        /// </summary>
        IEquipmentElement MeasuredElement { get; }
    }
}
