using System;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    /// One partition of a tank fill. The PlannedTankSize of a mix must be at least the sum of
    /// PlannedRate across all mixes in the collection; for example, rates of 40 and 50 need a tank
    /// size of 90 or more.
    /// </summary>
    public interface ITankFillCalculatorMix : IEntity<Guid>
    {
        /// <summary>
        /// True if this mix is active (being used), otherwise false.
        /// </summary>
        bool Active { get; set; }
        /// <summary>
        /// The product mix that this partition refers to.  If null, this mix has no product (only water)
        /// </summary>
        IProductMix ProductMix { get; set; }
        /// <summary>
        /// The planned amount of acres that this mix would cover in the tank.
        /// </summary>
        VariableNumber PlannedArea { get; set; }
        /// <summary>
        /// The planned amount of the product mix that would fit in the tank containing this mix.  If the solution rate of the entire tank
        /// containing this mix is not equal to the solution rate of this mix, all other mixes' planned rates would need to be proportinally adjusted.
        /// </summary>
        VariableNumber PlannedRate { get; set; }
        /// <summary>
        /// The planned amount of solution that would be added to the tank containing this mix.  If the solution rate of the entire tank
        /// containing this mix is not equal to the solution rate of this mix, all other mixes' planned rates would need to be proportinally adjusted.
        /// This value must be equal to or greater than the sum of all the values of PlannedRate for all TankFillCalculatorMixes in the collection.
        /// </summary>
        VariableNumber PlannedTankSize { get; set; }
    }
}
