/*
 * Pairs a connection type with its offset from the non-steering axle.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IConnectionDistance
    {
        VariableNumber NonSteeringAxleToConnectionOffset { get; set; }
        DefinedTypeValue ConnectionType { get; set; }
    }
}
