using System;
using System.Linq;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// A representation with no unit defaults counts as in range. The value is converted to the
        /// default's unit first, and both bounds are inclusive.
        /// </summary>
        public static bool ValueIsInDefaultRange(this VariableNumber number)
        {
            var defaultRange = number.Representation.UnitOfMeasureDefaults.FirstOrDefault();

            if (defaultRange == null)
                return true;

            var value = UnitOfMeasureConverter.Create(null).Convert(number.SourceUnitOfMeasure, defaultRange.UnitOfMeasure, number.SourceValue);
            return value >= defaultRange.MinValue && value <= defaultRange.MaxValue;
        }
    }
}
