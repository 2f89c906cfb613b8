namespace com.welvelia.galvotix.data
{
    /// <summary>
    /// This bean represents the unit string of measure and value for this reading
    /// </summary>
    public class VariableNumberRepresentation
    {
        /// <summary>
        /// Differentiates the representation of variableNumberOut: IntConstant or DoubleConstant
        /// </summary>
        public string Representation { get; }

        /// <summary>
        /// The value associated to the requested reading
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// The unit of measurement of the requested value
        /// </summary>
        public string SourceUnit { get; }

        /// <summary>
        /// No check ties Representation to Value, so a value marked IntConstant is still held as a
        /// double. SourceUnit is kept unconverted, and the instance is immutable after
        /// construction.
        /// </summary>
        public VariableNumberRepresentation(string representation, double value, string sourceUnit)
        {
            Representation = representation;
            Value = value;
            SourceUnit = sourceUnit;
        }
    }
}
