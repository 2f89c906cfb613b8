namespace Teltano.FieldData
{
    /// <summary>
    /// Management line A-B
    /// </summary>
    public class ABLine
    {
        /// <summary>
        /// There is no initialiser, so A and B stay null until they are assigned.
        /// </summary>
        public Point A { get; set; }
        public Point B { get; set; }
        public double Heading { get; set; }
        public double Length { get; set; }
        public string Name { get; set; }
    }
}
