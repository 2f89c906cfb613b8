/*
 * Defines a function by type and action, with an activation distance, an activation time and a
 * value, all settable.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IFunctionDefinition
    {
        DefinedTypeValue FunctionType { get; set; }
        DefinedTypeValue FunctionAction { get; set; }
        VariableNumber FunctionActivationDistance { get; set; }
        VariableNumber FunctionActivationTime { get; set; }
        VariableNumber FunctionValue { get; set; }
    }
}
