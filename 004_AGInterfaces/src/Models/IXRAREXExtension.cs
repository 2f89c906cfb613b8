using System;
using System.Collections.Generic;
using System.Linq;

namespace AGInterfaces.Models
{
    /// <summary>
    /// Helper methods to convert to &amp; from IXRAREX v2 Api objects
    /// </summary>
    public static class IXRAREXExtension
    {
        /// <summary>Convert to Teltano Point</summary>
        /// <summary>An X/Y pair as a point (SATELLITE's coordinates).</summary>
        internal static Teltano.FieldData.Point ToTcgPoint(this List<double> XY) => new Teltano.FieldData.Point(XY[0], XY[1], 0);

        internal static Teltano.FieldData.Point ToTcgPoint(this BelviTia.ICNHV2SpatialPoint POINT, int EPSG_IN = 4326, int EPSG_OUT = 4326)
        {
            // Longitude goes first as X and latitude second as Y, so the point is built in (x, y)
            // order.
            Teltano.FieldData.Point point = new Teltano.FieldData.Point(POINT.Longitude, POINT.Latitude);
            // Reprojection runs only when the two codes differ; with both at the default 4326 the
            // raw coordinates are kept.
            if (EPSG_IN != EPSG_OUT)
                point = Teltano.GeoAPI.CS_Convertion.Reproject(point, EPSG_IN, EPSG_OUT);
            return point;
        }

        /// <summary>Convert to Teltano Point List</summary>
        internal static List<Teltano.FieldData.Point> ToTcgPoint(this BelviTia.ICNHV2SpatialPointColl PONTOS, int EPSG_IN = 4326, int EPSG_OUT = 4326)
        {
            List<Teltano.FieldData.Point> RET = new List<Teltano.FieldData.Point>();
            // Output keeps input order with one point per input, and an empty collection gives an
            // empty list.
            foreach (BelviTia.ICNHV2SpatialPoint pt in PONTOS)
            {
                RET.Add(pt.ToTcgPoint(EPSG_IN, EPSG_OUT));
            }
            return RET;
        }
    }
}
