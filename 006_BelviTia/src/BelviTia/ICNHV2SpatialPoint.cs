/*
 * Holds one geographic position as latitude and longitude, both in degrees.
 */
namespace BelviTia
{
    public interface ICNHV2SpatialPoint
    {
        [System.ComponentModel.Description("Latitude (deg)")]
        double Latitude { get; set; }
        [System.ComponentModel.Description("Longitude (deg)")]
        double Longitude { get; set; }
    }
}
