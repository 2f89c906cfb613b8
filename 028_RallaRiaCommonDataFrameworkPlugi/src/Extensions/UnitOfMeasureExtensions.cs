/*
 * Decides whether one unit of measure can be converted to another: scalar units must share a unit
 * type, and composite units must have the same number of components, each convertible to its
 * counterpart at the same position.
 */
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions
{
    public static class UnitOfMeasureExtensions
    {
        public static bool CanConvert(this UnitOfMeasure UnitOfMeasure, UnitOfMeasure convertToUnit)
        {
            var uom = UnitOfMeasure as ScalarUnitOfMeasure;
            var compositeUom = UnitOfMeasure as CompositeUnitOfMeasure;
            var unit = convertToUnit as ScalarUnitOfMeasure;
            var compositeUnit = convertToUnit as CompositeUnitOfMeasure;

            if (uom != null)
            {
                // A scalar source never matches a composite target.
                return unit != null && uom.UnitType == unit.UnitType;
            }

            if (compositeUom != null && compositeUnit != null)
            {
                if (compositeUom.Components.Count != compositeUnit.Components.Count)
                {
                    return false;
                }
                for (var i = 0; i < compositeUom.Components.Count; i++)
                {
                    // Components are compared by position, so the same units in another order do
                    // not match.
                    if (!CanConvert(compositeUom.Components[i].Unit, compositeUnit.Components[i].Unit))
                    {
                        return false;
                    }
                }
                return true;
            }

            // Any other mix, including a composite source with a scalar target, is not
            // convertible.
            return false;
        }
    }
}
