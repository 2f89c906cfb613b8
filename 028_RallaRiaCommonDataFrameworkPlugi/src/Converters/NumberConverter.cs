using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters
{
    /// <summary>
    /// Number Converter which can return the same number instance, or convert and return an updated number based
    /// on unit system.
    /// </summary>
    public static class NumberConverter
    {
        /// <summary>
        /// Returns the same number instance if no conversion was done, or a new number with the correct unit system
        /// </summary>
        /// <param name="sourceVariableNumber">the variable number to use as the base for the new variablenumber</param>
        /// <param name="unitSystem">Nullable unit system, any value that's not null will ensure the returned unit system is in that system</param>
        /// <returns>the same instance, or a new instance of varialbe number</returns>
        public static VariableNumber Convert(VariableNumber sourceVariableNumber, UnitSystem? unitSystem = null)
        {
            if (sourceVariableNumber == null)
            {
                return null;
            }

            // With no target system, or when the source unit already belongs to it, the caller
            // gets back the same instance.
            if (!unitSystem.HasValue || IsInUnitSystem(sourceVariableNumber.SourceUnitOfMeasure, unitSystem.Value))
            {
                return sourceVariableNumber;
            }

            // When the representation has no default unit for the requested system, the number is
            // returned unconverted.
            var unitOfMeasure = sourceVariableNumber.Representation.GetDefaultUnitOfMeasure(unitSystem.Value);
            if (unitOfMeasure == null)
            {
                return sourceVariableNumber;
            }

            // This sets the target unit on the source number as well, so the caller's object is
            // changed before the new number is built from TargetValue.
            sourceVariableNumber.SetTarget(unitOfMeasure);
            return new VariableNumber(sourceVariableNumber.Representation, unitOfMeasure,
                                      sourceVariableNumber.TargetValue);
        }

        private static bool IsInUnitSystem(UnitOfMeasure unitofMeasure, UnitSystem unitSystem)
        {
            // The indexer throws if the unit system has no entry in the manager's table.
            return
                UnitSystemManager.Instance.UnitOfMeasureSystems[unitSystem].UnitOfMeasureDomainIds.Contains(
                    unitofMeasure.DomainID);
        }
    }
}
