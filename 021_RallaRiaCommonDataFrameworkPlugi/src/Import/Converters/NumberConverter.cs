/*
 * Converts a VariableNumber into the default unit of a requested unit system. The number is
 * returned as is when no system is given, when its unit already belongs to that system, or when
 * the representation has no default unit there.
 */
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters
{
    public static class NumberConverter
    {
        public static VariableNumber Convert(VariableNumber sourceVariableNumber, UnitSystem? unitSystem)
        {
            if (sourceVariableNumber == null)
            {
                // A null input yields null even when a unit system is given.
                return null;
            }

            if (!unitSystem.HasValue || IsInUnitSystem(sourceVariableNumber.SourceUnitOfMeasure, unitSystem.Value))
            {
                return sourceVariableNumber;
            }

            var toUnitOfMeasure = sourceVariableNumber.Representation.GetDefaultUnitOfMeasure((UnitSystem)unitSystem);

            if (toUnitOfMeasure == null)
            {
                return sourceVariableNumber;
            }

            // SetTarget is called on the source before its TargetValue is read. The result is a
            // new VariableNumber built from that value and the target unit, not the source object.
            sourceVariableNumber.SetTarget(toUnitOfMeasure);

            return new VariableNumber(sourceVariableNumber.Representation, toUnitOfMeasure, sourceVariableNumber.TargetValue);
        }

        private static bool IsInUnitSystem(UnitOfMeasure unitofMeasure, UnitSystem unitSystem)
        {
            // Looks the unit system up in the shared UnitSystemManager instance; membership is
            // decided by the unit's DomainID, not by object identity.
            var unitOfMeasureSystem = UnitSystemManager.Instance.UnitOfMeasureSystems[unitSystem];

            var containsUnitOfMeasureDomainId = unitOfMeasureSystem.UnitOfMeasureDomainIds.Contains(unitofMeasure.DomainID);

            return containsUnitOfMeasureDomainId;
        }
    }
}
