/*
 * Gives the winding direction of a polygon; V2_DirectionUndefined is 0 and so is the default
 * value.
 */
namespace BelviTia
{
    public enum V2_PolygonDirection
    {
        V2_DirectionUndefined,
        V2_DirectionClockwise,
        V2_DirectionCounterClockwise
    }
}
