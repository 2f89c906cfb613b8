/*
 * Describes one field boundary as a point list with a name, area, passable flag, optional rate and
 * a type that defaults to External.
 */
using System;
using System.Collections.Generic;

namespace Teltano.FieldData
{
    /// <summary>
    /// External and internal boundary
    /// </summary>
    public class Boundary
    {
        public List<Point> Points { get; set; }
        public string Name { get; set; }
        public double Area { get; set; }
        public bool Passable { get; set; }
        public BoundaryType Type { get; set; } = BoundaryType.External;
        public double? Rate { get; set; }

        public enum BoundaryType
        {
            /// <summary>
            /// External boundary
            /// </summary>
            External,
            /// <summary>
            /// Internal boundary
            /// </summary>
            Internal,
            /// <summary>
            /// These extra names are aliases with the same underlying values. EXTERNAL, Exterior
            /// and Circuit equal External, and INTERNAL, Interior and Irregular equal Internal, so
            /// they compare equal to the base members.
            /// </summary>
            EXTERNAL = External, INTERNAL = Internal, Exterior = External, Interior = Internal, Circuit = External, Irregular = Internal
        }
    }
}
