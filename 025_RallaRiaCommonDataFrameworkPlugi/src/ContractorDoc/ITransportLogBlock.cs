using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Each block carries its own meters and configuration block, while ITransportLogSessionConfig
    /// also lists meters at session level.
    /// </summary>
    public interface ITransportLogBlock
    {
        /// <summary>
        /// Receives an interface that represents the spatial shape layer.
        /// </summary>
        /// <see cref="ISpatialShapeLayer"/> class for more information.
        ITransportLogBlockSpatialShapeLayer SpatialLayer { get; }

        /// <summary>
        /// Receives a collection of meters for the log block.
        /// </summary>
        IList<ITransportMeter> Meters { get; }

        /// <summary>
        /// Receives the instance configuration block.
        /// </summary>
        ITransportLogConfigurationBlock ConfigBlock { get; }
    }
}
