using System;
using System.Diagnostics.CodeAnalysis;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Represents a transport ticket.
    /// </summary>
    public interface ITransportTicket : IEntity<Guid>
    {
        /// <summary>
        /// The sequence ID of the ticket.
        /// </summary>
        int SequenceID { get; }

        /// <summary>
        /// The local timestap for the ticket.
        /// </summary>
        DateTime LocalTimeStamp { get; }

        /// <summary>
        /// The coordinated universal timestamp for the ticket.
        /// </summary>
        DateTime UtcTimeStamp { get; }

        /// <summary>
        /// The transport ticket type.
        /// </summary>
        TransportTicketType Type { get; }

        /// <summary>
        /// The transport ticket status.
        /// </summary>
        TicketStatus Status { get; }

        /// <summary>
        /// Cargo related information.
        /// </summary>
        ITransport Cargo { get; }

        /// <summary>
        /// Total cargo weight.
        /// </summary>
        VariableNumber CargoWeight { get; }

        /// <summary>
        /// The recorded or measured (actual) weight.
        /// </summary>
        VariableNumber MeasuredWeight { get; }

        /// <summary>
        /// Specifies the status of the measured weight.
        /// </summary>
        MeasuredWeightStatus MeasuredWeightStatus { get; }

        /// <summary>
        /// Indicates if the GPS coordinates ar available. If so, the value of the GPSPosition
        /// should not be null.
        /// </summary>
        bool IsGPSPosition { get; }

        /// <summary>
        /// A spatial point that represnts the location of the ticket.
        /// </summary>
        ISpatialPoint GPSPosition { get; }

        /// <summary>
        /// Indicates if an external location was supplied. If so, the value
        /// of the UserDefinedLocation should not be null.
        /// </summary>
        bool IsUserDefinedLocation { get; }

        /// <summary>
        /// The external location.
        /// </summary>
        ITransportUserDefinedLocation UserDefinedLocation { get; }
    }
}
