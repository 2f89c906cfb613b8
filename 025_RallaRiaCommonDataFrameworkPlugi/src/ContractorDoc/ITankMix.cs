/*
 * Describes one sprayed tank as a Guid-keyed entity.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    public interface ITankMix : IEntity<Guid>
    {
        /// <summary>
        /// A plain int, unlike the measured values below, which are all variable numbers. Planned
        /// and sprayed area, start and stop tank level, and target and average rate appear as
        /// pairs. The amounts used and the leftover are held in separate types.
        /// </summary>
        int TankNumber { get; }
        
        VariableNumber PlannedArea { get; }
        
        VariableNumber SprayedArea { get; }
        
        VariableNumber StartTankLevel { get; }
        
        VariableNumber StopTankLevel { get; }
        
        VariableNumber TargetRate { get; }
        
        VariableNumber AverageRate { get; }
        
        ITankMixAmountUse AmountUsed { get; }

        ITankMixLeftover Leftover { get; }
    }
}
