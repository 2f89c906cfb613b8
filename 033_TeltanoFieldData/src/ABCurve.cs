using System.Collections.Generic;

namespace Teltano.FieldData
{
    /// <summary>
    /// Management line A-B curve
    /// </summary>
    public class ABCurve
    {
        /// <summary>
        /// There is no initialiser, so Points stays null until it is assigned.
        /// </summary>
        public List<Point> Points { get; set; }
        public double Heading { get; set; }
        public double Length { get; set; }
        public string Name { get; set; }
    }
}
