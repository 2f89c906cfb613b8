using System.Collections.Generic;
using System.Linq;

namespace Teltano.GeoAPI
{
    /// <summary>
    /// A set of features of one geometry type, in one coordinate system (EPSG code).
    /// </summary>
    public class Featureset
    {
        /// <summary>
        /// Kind of coordinates. Callers spell the values several ways; the spellings of one kind are the same value.
        /// </summary>
        public enum Coordinate_Type
        {
            XY = 0,
            Regular = XY,
            Projected = XY,
            cartesian = XY,
            XYZ = 1,
            Projected3D = XYZ,
            Geographic = 2,
            Graus = Geographic,
            Geodesica = Geographic,
            Longitude_Latitude = Geographic
        }

        /// <summary>The features (Point, Line, Polygon or MultiPolygon).</summary>
        public List<dynamic> Features { get; set; } = new List<dynamic>();
        public GeometryType GeometryType { get; set; }
        public int EPSG { get; set; }
        public Coordinate_Type CoordinateType { get; set; }

        public Featureset() { }

        public Featureset(GeometryType geometryType)
        {
            GeometryType = geometryType;
        }

        public void AddFeature(Feature feature)
        {
            Features.Add(feature);
        }

        public dynamic GetFeature(int index)
        {
            return Features[index];
        }

        /// <summary>Gives every point feature with a Z an "Elevation" attribute holding it.</summary>
        public void AddElevationAtt()
        {
            foreach (var point in Features.OfType<Point>().Where(p => p.Z.HasValue))
            {
                var elevation = point.GetAttribute("Elevation");
                if (elevation == null)
                    point.Attributes.Add(new Attribute("Elevation", point.Z.Value));
                else
                    elevation.Value = point.Z.Value;
            }
        }
    }
}
