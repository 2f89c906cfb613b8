/*
 * Adds a calibration factor and a turnout value to an equipment element; IMeter exposes one as
 * MeasuredElement.
 */
using RallaRia.Representation.Extensions;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Measured-Element.
    /// </summary>
    public interface IMeasuredElement : IEquipmentElement
    {
        double Calibration { get; }

        VariableNumber Turnout { get; }
    }
}
