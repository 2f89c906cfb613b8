/*
 * Extension methods convert field-data points into DotSpatial coordinates and back, one at a time
 * or as whole lists, building a new list and new objects on each call.
 */
using System.Collections.Generic;
using DotSpatial.Topology;
using Teltano.FieldData;


namespace ExportaDados
{
    public static class PointExtension
    {
        public static IList<Coordinate> ToCoordinate(this List<Teltano.FieldData.Point> points)
        {
            IList<Coordinate> lst = new List<Coordinate>();
            foreach (var point in points)
            {
                // A point with no Z gets 0 here, so converting it back yields Z = 0 rather than an
                // absent height.
                lst.Add(new Coordinate(point.X, point.Y, point.Z.GetValueOrDefault()));
            }
            return lst;
        }
        public static Coordinate ToCoordinate(this Teltano.FieldData.Point point)
        {
            return new Coordinate(point.X, point.Y, point.Z.GetValueOrDefault());
        }

        public static List<Teltano.FieldData.Point> ToPoint(this IList<Coordinate> points)
        {
            List<Teltano.FieldData.Point> lst = new List<Teltano.FieldData.Point>();
            foreach (var point in points)
            {
                // The coordinate's Z is passed on unchanged.
                lst.Add(new Teltano.FieldData.Point(point.X,point.Y,point.Z));
            }
            return lst;
        }
        public static Teltano.FieldData.Point ToPoint(this Coordinate point)
        {
            return new Teltano.FieldData.Point(point.X, point.Y, point.Z);
        }
    }
}
