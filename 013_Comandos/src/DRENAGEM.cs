using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Comandos
{
    /// <summary>
    /// Drawing helpers of the drainage tools: polar points and polylines drawn in model space.
    /// </summary>
    public static class DRENAGEM
    {
        /// <summary>
        /// The point at <paramref name="distance"/> from <paramref name="basePoint"/> in the direction
        /// <paramref name="angle"/> (radians, counter-clockwise from X).
        /// </summary>
        public static Point2d? PolarPoints(Point2d basePoint, double angle, double distance) =>
            new Point2d(basePoint.X + distance * System.Math.Cos(angle), basePoint.Y + distance * System.Math.Sin(angle));

        /// <summary>
        /// Draws an open polyline through the points on the layer, at the first point's elevation.
        /// </summary>
        public static ObjectId faz_poly(List<Point3d> coords, string layer) => Draw(coords, layer, false);

        /// <summary>
        /// Draws a closed polyline through the points on the layer; a last point equal to the first is
        /// not repeated.
        /// </summary>
        public static ObjectId faz_poly_fechada(List<Point3d> coords, string layer)
        {
            var pts = new List<Point3d>(coords);
            if (pts.Count > 1 && pts[0].IsEqualTo(pts[pts.Count - 1])) pts.RemoveAt(pts.Count - 1);
            return Draw(pts, layer, true);
        }

        static ObjectId Draw(List<Point3d> coords, string layer, bool closed)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var pl = new Polyline();
                for (int i = 0; i < coords.Count; i++) pl.AddVertexAt(i, new Point2d(coords[i].X, coords[i].Y), 0, 0, 0);
                pl.Elevation = coords.Count > 0 ? coords[0].Z : 0;
                pl.Closed = closed;
                pl.SetDatabaseDefaults();
                pl.Layer = layer;
                ObjectId id = space.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                tr.Commit();
                return id;
            }
        }
    }
}
