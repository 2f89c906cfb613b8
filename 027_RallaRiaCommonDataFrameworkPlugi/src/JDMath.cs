namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;

    /// <summary>
    /// The <see cref="JDMath"/> class facilitates number comparison including that can occur between
    /// different implementations of <see cref="INumber"/> and uses
    /// the <see cref="UnitOfMeasure"/> in all comparisons regardless of implementation.
    /// </summary>
    public class JDMath
    {
        /// <summary>
        /// Defines a private constructor to protect against instantiation.
        /// </summary>
        private JDMath() 
        {
        }

        /// <summary>
        /// Greater Than Or Equal comparison between <see cref="INumber"/>s.  May be a <see cref="BaseNumber"/>,
        /// a <see cref="VariableNumber"/> or a <see cref="MultiState"/>.
        /// </summary>
        /// <param name="number1">Number1 for comparison.</param>
        /// <param name="number2">Number2 for comparison.</param>
        /// <returns>True if the first <see cref="INumber"/> is greater than or equal to the
        /// second <see cref="INumber"/> parameter.</returns>
        public static bool GreaterThanOrEqual(INumber number1, INumber number2)
        {
            // Changes number1's target unit as a side effect so both TargetValues are in number2's
            // unit, e.g. 1 m against 50 cm compares 100 with 50.
            number1.SetTarget(number2.TargetUnitOfMeasure);
            // Null arguments are not checked and fail on the call above.
            return number1.TargetValue >= number2.TargetValue;
        }

        /// <summary>
        /// Less Than Or Equal comparison between <see cref="INumber"/>s.  Each may be a <see cref="BaseNumber"/>,
        /// a <see cref="VariableNumber"/> or a <see cref="MultiState"/>.
        /// </summary>
        /// <param name="number1">Number1 for comparison.</param>
        /// <param name="number2">Number2 for comparison.</param>
        /// <returns>True if the first <see cref="INumber"/> is less than or equal to the
        /// second <see cref="INumber"/> parameter.</returns>
        public static bool LessThanOrEqual(INumber number1, INumber number2)
        {
            // Same side effect on number1 as GreaterThanOrEqual.
            number1.SetTarget(number2.TargetUnitOfMeasure);
            return number1.TargetValue <= number2.TargetValue;
        }

        /// <summary>
        /// Equal comparison between two <see cref="DefinedTypeValue"/>s based on their underlying
        /// <see cref="EnumerationMember"/>s in their <see cref="Domain"/>s
        /// </summary>
        /// <param name="valueType1">ValueType1 for comparison.</param>
        /// <param name="valueType2">ValueType2 for comparison.</param>
        /// <returns>True if the value's underlying <see cref="EnumerationMember"/>s are identical.</returns>
        public static bool IsEqual(DefinedTypeValue valueType1, DefinedTypeValue valueType2)
        {
            bool equal = false;

            // Covers the same instance and both-null; one null with the other not ends false.
            if (valueType1 == valueType2)
            {
                equal = true;
            }
            else if (valueType1 != null && valueType2 != null)
            {
                // Compares members with ==, so the result follows EnumerationMember's equality.
                equal = (valueType1.EnumerationMember == valueType2.EnumerationMember);
            }

            return equal;
        }
    }
}
