namespace Teltano.FieldData
{
    /// <summary>
    /// Flag point
    /// </summary>
    public class Flag
    {
        /// <summary>
        /// Coordinates use the same system as the field's other geometry.
        /// </summary>
        public Point Point { get; set; }
        public string Name { get; set; }
    }
}
