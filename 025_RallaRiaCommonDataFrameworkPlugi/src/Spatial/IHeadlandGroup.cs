using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
    /// A collection of interior boundaries having the same flags
    /// </summary>
    public interface IHeadlandGroup
        : INamedEntity<Guid>
    {
        /// <summary>
        /// If true, then the headland group will instruct Immediate Mode guidance to turn outside of the Exterior boundary by (Exterior Boundary Offset - Turn Clearance Offset) meters 
        /// else if false then it will turn outside of the Exterior boundary by the Exterior boundary offset meters. If  the instance is the first instance in the list of HeadlandGroups 
        /// for a Boundary, then IsTurnPredictor must always be set to True for the instance.
        /// </summary>
        bool IsTurnPredictor { get; set; }

        /// <summary>
        /// Denotes whether slowing occurs at 0.01 m. outside of the Exterior boundary by (Exterior boundary offset - TurnClearence) meters, only if (1) IsTrunPredictor is 
        /// false, (2) the machine is in exterior workin mode, and since the last interior mode, or machine start, the boundary engine is working in exterior mode.  
        /// Otherwise, when IsDrivenExterior set to false, no special slowing occurs until the machine is outside of the Exterior boundary by more than the Exterior boundary offset meters.  
        /// If the instance is the first instance in the list of HeadlandGroups for a boundary, then IsDrivenExterior must always be set to True for the instance.
        /// </summary>
        bool IsDrivenExterior { get; set; }

        /// <summary>
        /// Defines the point at which the exterior boundary begins. Contains the RecommendedUnits of the RepresentationBase data column of BoundaryHeadlandControl.
        /// Valid value when IsDrivenExterior equals True.
        /// </summary>
        VariableNumber ExteriorOffset { get; set; }
        /// <summary>
        /// Defines where the interior mode begins in the boundary. Contains the RecommendedUnits of the Renumeration base data column of 
        /// BoundaryIsoControl.
        /// </summary>
	    VariableNumber InteriorOffset { get; set; }
    }
}
