namespace Teltano.FieldData
{
    /// <summary>
    /// Values are kept as strings, and merging parses them with the invariant culture.
    /// </summary>
    public class MeterValue
    {
        /// <summary>
        /// Property name: Yield, Application Rate, Speed
        /// </summary>
        public string key { get; set; }
        /// <summary>
        /// Property value: ex: 5640
        /// </summary>
        public string value { get; set; }
        /// <summary>
        /// Property unit: ex: kg/ha
        /// </summary>
        public string unit { get; set; }
    }
}
