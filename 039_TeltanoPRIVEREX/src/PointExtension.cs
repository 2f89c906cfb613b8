/*
 * Converts between FieldData points and DotSpatial topology coordinates, singly or as whole lists,
 * so geometry can pass between the two models. List conversions build a new list in input order.
 */
using System.Collections.Generic;
using DotSpatial.Topology;
using Teltano.FieldData;
using Point = Teltano.FieldData.Point;

namespace Teltano.PRIVEREX
{
    public static class PointExtension
    {
        public static IList<Coordinate> ToCoordinate(this List<Point> points)
        {
            IList<Coordinate> coordinates = new List<Coordinate>();
            foreach (Point point in points)
            {
                // A missing Z becomes its type's default value, so converting back gives a point
                // with a set Z instead of none.
                coordinates.Add(new Coordinate(point.X, point.Y, point.Z.GetValueOrDefault()));
            }

            return coordinates;
        }
        
        public static Coordinate ToCoordinate(this Point point)
        {
            return new Coordinate(point.X, point.Y, point.Z.GetValueOrDefault());
        }

        public static List<Point> ToPoint(this IList<Coordinate> points)
        {
            List<Point> pointList = new List<Point>();
            foreach (Coordinate coordinate in points)
            {
                // Reuses the single-coordinate conversion, so both paths map Z identically.
                pointList.Add(coordinate.ToPoint());
            }

            return pointList;
        }
        
        public static Point ToPoint(this Coordinate point)
        {
            // Z is passed through exactly as the coordinate holds it.
            return new Point(point.X, point.Y, point.Z);
        }
    }
}
