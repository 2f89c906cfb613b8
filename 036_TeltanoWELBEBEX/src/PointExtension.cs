/*
 * Extension methods that convert between Teltano.FieldData.Point and DotSpatial Coordinate, singly
 * or as lists, so field geometry can be built into DotSpatial line strings and read back.
 */
using DotSpatial.Topology;
using System.Collections.Generic;

namespace Teltano.WELBEBEX
{
    public static class PointExtension
    {
        public static IList<Coordinate> ToCoordinate(this List<Teltano.FieldData.Point> points)
        {

            IList<Coordinate> coords = new List<Coordinate>();
            foreach(Teltano.FieldData.Point p in points)
            {
                // A null Z becomes 0, so a 2D field point turns into a coordinate at elevation 0.
                coords.Add(new Coordinate(p.X, p.Y, p.Z ?? 0));
            }

            return coords;

        }


        public static Coordinate ToCoordinate(this Teltano.FieldData.Point point)
        {
            Coordinate coord;

            coord = new Coordinate(point.X, point.Y, point.Z ?? 0);
            return coord;
        }

        public static List<Teltano.FieldData.Point> ToPoint(this IList<Coordinate> points)
        {

            List<Teltano.FieldData.Point> lst = new List<Teltano.FieldData.Point>();
            foreach (Coordinate o in points)
            {
                lst.Add(ToPoint(o));
            }

            return lst;

        }


        public static Teltano.FieldData.Point ToPoint(this Coordinate point)
        {
            Teltano.FieldData.Point p;

            // Z is passed through as stored in the coordinate, so a point converted by
            // ToCoordinate comes back with Z = 0 rather than null.
            p = new Teltano.FieldData.Point(point.X, point.Y, point.Z);
            return p;
        }




    }
}
