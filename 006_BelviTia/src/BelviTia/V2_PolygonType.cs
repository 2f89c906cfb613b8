/*
 * Marks a polygon as internal or external; V2_Internal is 0 and so is the default value.
 */
namespace BelviTia
{
    public enum V2_PolygonType
    {
        V2_Internal,
        V2_External
    }
}
