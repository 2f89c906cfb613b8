/*
 * Models an obstacle collection with a count, two index members, copying in a plain obstacle and
 * creating empty obstacles. It has no lookup method, so finding a given obstacle means walking the
 * items.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupObstacleColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupObstacle this[int Index]
        {
	        get;
        }

        [System.ComponentModel.Description("Add a copy of the given Obstacle to the collection")]
        void AddObstacle(BelviTia.ICNHV2Obstacle Obstacle, out BelviTia.ICNHV2SetupObstacle result);

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupObstacle get_Entry(int Index);

        /// <summary>
        /// Takes a polygon type and returns the new obstacle directly rather than through out.
        /// </summary>
        [System.ComponentModel.Description("Create a new empty setup Obstacle in the collection")]
        ICNHV2SetupObstacle NewSetupObstacle(CNHV2PolygonType Type);
    }
}
