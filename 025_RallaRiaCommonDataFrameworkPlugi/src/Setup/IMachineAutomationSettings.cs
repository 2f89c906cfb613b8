using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    /// Additional settings required for machine automation.
    /// </summary>
    public interface IMachineAutomationSettings
    {
        /// <summary>
        /// The radius of the machine during turns.
        /// </summary>
        VariableNumber TurnRadius { get; set; }
        /// <summary>
        /// The control system's sensitivity while the machine is turning.
        /// </summary>
        byte TurnSensitivity { get; set; }
    }
}
