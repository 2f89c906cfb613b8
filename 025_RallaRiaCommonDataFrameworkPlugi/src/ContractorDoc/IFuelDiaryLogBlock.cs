/*
 * Models one fuel diary log block as a Guid-keyed entity holding a ticket status and three
 * variable numbers: tank level, engine hours and fuel amount.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    public interface IFuelDiaryLogBlock : IEntity<Guid>
    {
        TicketStatus TicketStatus { get; }

        VariableNumber TankLevel { get; }

        VariableNumber EngineHours { get; }

        VariableNumber FuelAmount { get; }
    }
}
