using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.Extensions;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Log Configuration Block.
    /// </summary>
    /// <remarks>
    /// <para>A Log Configuration Block is a Config Record in the RCD Log Stream Model.</para>
    /// <para>Every Log Block has a single Log Configuration Block.</para>
    /// </remarks>
    public interface ILogConfigurationBlock
    {
        /// <summary>
        /// Log's Setup Instance.
        /// </summary>
        ISetup Setup { get; }
        /// <summary>
        /// Task region this configuration belongs to.
        /// </summary>
        ILogTaskRegion TaskRegion { get; }
        /// <summary>
        /// Global Nav Ref: dtActiveImplement.
        /// </summary>
        INavigationReference ActiveNavigationReference { get; }
        /// <summary>
        /// Total working width of the equipment, as a variable number with a unit.
        /// </summary>
        VariableNumber EquipmentWidth { get; }

        /// <summary>
        /// One configuration per piece of equipment; GetMeter, GetSection and GetConnector look up
        /// items within them.
        /// </summary>
        IList<IEquipmentConfiguration> EquipmentConfigurations { get; }

        /// <summary>
        /// Target Meter by TargetID.
        /// </summary>
        /// <param name="id">The TargetID</param>
        /// <returns>TargetID instance.</returns>
        IMeter GetMeter(Int32 id);

        /// <summary>
        /// Control Section by ControlID.
        /// </summary>
        /// <param name="id">The ControlID</param>
        /// <returns>ControlID instance.</returns>
        ISection GetSection(Int32 id);

        /// <summary>
        /// Connector by ConnectorID.
        /// </summary>
        /// <param name="id">The ConnectorID</param>
        /// <returns>ConnectorID instance.</returns>
        IConnector GetConnector(Guid id);
    }
}
