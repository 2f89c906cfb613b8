/*
 * Models one named boundary polygon, whose type and name can be changed while its spatial polygon
 * cannot be replaced, together with a collection that counts and indexes such polygons.
 */
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupBoundaryPolygon
    {
        CNHV2BoundaryObstacleType BoundaryType
        {
	        get;
	        set;
        }

        string Name
        {
	        get;
	        set;
        }

        /// <summary>
        /// Getter only, so callers cannot swap in a different polygon object through this
        /// interface.
        /// </summary>
        ICNHV2SpatialPolygon SpatialPolygon
        {
	        get;
        }
    }

    public interface ICNHV2SetupBoundaryPolygonColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupBoundaryPolygon this[int index]
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupBoundaryPolygon Entry(int index);
    }
}
