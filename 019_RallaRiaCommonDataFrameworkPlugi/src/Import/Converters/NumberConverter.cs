using System.Linq;

using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters
{
    /// <summary>
    /// Converts measured numbers into a chosen unit system and leaves them unchanged when no
    /// conversion applies.
    /// </summary>
    public static class NumberConverter
    {
        /// <summary>
        /// Converts the specified VariableNumber to the target UnitSystem.
        /// If the representation does not have a value for the target unit system, no conversion is done.
        /// The target unit of measure is selected using the <see cref="Representation.GetDefaultUnitOfMeasure"/> method.
        /// </summary>
        /// <param name="sourceVariableNumber">The variable number.</param>
        /// <param name="unitSystem">The target unit system.</param>
        /// <returns>A new <see cref="VariableNumber"/> initialized with the specified <see cref="RallaRia.Representation.Representation"/>, <see cref="UnitOfMeasure"/>, and <see cref="VariableNumber.TargetValue"/> or null if the source number is null</returns>
        public static VariableNumber Convert(VariableNumber sourceVariableNumber, UnitSystem? unitSystem)
        {
            if (sourceVariableNumber == null)
            {
                return null;
            }

            // A null unit system means no conversion, and a number whose unit already belongs to
            // the target system is returned as it is.
            if (!unitSystem.HasValue ||
                IsInUnitSystem(sourceVariableNumber.SourceUnitOfMeasure, unitSystem.Value))
            {
                return sourceVariableNumber;
            }

            var unitOfMeasure = sourceVariableNumber.Representation.GetDefaultUnitOfMeasure(unitSystem.Value);

            // A representation with no default unit in the target system cannot be converted, so
            // the source number is returned.
            if (unitOfMeasure == null)
            {
                return sourceVariableNumber;
            }

            // This changes the source number's target as well as feeding its converted value into
            // the new number.
            sourceVariableNumber.SetTarget(unitOfMeasure);

            var newVariableNumber =
                new VariableNumber(sourceVariableNumber.Representation, unitOfMeasure, sourceVariableNumber.TargetValue);

            return newVariableNumber;
        }

        /// <summary>
        /// Looks up the unit's domain id in the system's list; a unit system that has no entry
        /// makes the indexer throw.
        /// </summary>
        private static bool IsInUnitSystem(UnitOfMeasure unitofMeasure, UnitSystem unitSystem)
        {
            return
                UnitSystemManager
                    .Instance
                    .UnitOfMeasureSystems[unitSystem].UnitOfMeasureDomainIds
                    .Contains(unitofMeasure.DomainID);
        }
    }
}
