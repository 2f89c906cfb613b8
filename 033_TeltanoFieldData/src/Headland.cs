/*
 * Holds one headland: its points, name, offset, optional rate and BoundaryID, with a type taken
 * from Boundary's enum.
 */
using System;
using System.Collections.Generic;

namespace Teltano.FieldData
{
    /// <summary>
    /// Headland
    /// </summary>
    public class Headland
    {
        public Boundary.BoundaryType Type { get; set; }
        public List<Point> Points { get; set; }
        public string Name { get; set; }
        public double Offset { get; set; }
        public double? Rate { get; set; }
        public string BoundaryID { get; set; }
    }
}
