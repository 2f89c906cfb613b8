/*
 * Describes what remains in a tank: its level, a product mix, and a flag marking whether that mix
 * is custom.
 */
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    public interface ITankMixLeftover
    {
        VariableNumber TankLevel { get; }
        
        IProductMix ProductMix { get; }
        
        bool IsCustomProductMix { get; }
    }
}
