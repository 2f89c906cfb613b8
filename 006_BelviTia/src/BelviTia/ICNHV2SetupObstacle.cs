/*
 * Models an obstacle with a name, a general type and a subtype, a creation date, one spatial
 * polygon, extra properties, and a datum produced by CreateDatum.
 */
using System;

namespace BelviTia
{
    public interface ICNHV2SetupObstacle
    {
        [System.ComponentModel.Description("property AdditionalProperties")]
        ICNHV2SetupPropertyColl AdditionalProperties
        {
	        get;
        }

        /// <summary>
        /// No setter, so the creation date cannot be changed through this interface.
        /// </summary>
        [System.ComponentModel.Description("property DateCreated")]
        DateTime DateCreated
        {
	        get;
        }

        [System.ComponentModel.Description("property Name")]
        string Name
        {
	        get;
            set;
        }

        /// <summary>
        /// Uses the same enum as a boundary polygon's BoundaryType, so a single value set covers
        /// both.
        /// </summary>
        [System.ComponentModel.Description("ObstacleSubType")]
        CNHV2BoundaryObstacleType ObstacleSubType
        {	        
	        get;
            set;
        }

        [System.ComponentModel.Description("property ObstacleType")]
        CNHV2ObstacleType ObstacleType
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property SpatialPolygon")]
        ICNHV2SpatialPolygon SpatialPolygon
        {
	        get;
        }

        [System.ComponentModel.Description("property Datum")]
        ICNHV2SetupDatum Datum
        {
	        get;
        }

        [System.ComponentModel.Description("property CreateDatum")]
        ICNHV2SetupDatum CreateDatum();
    }
}
