/*
 * Holds one position as a latitude and longitude pair of doubles.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class PointModel
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
