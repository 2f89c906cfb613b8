// PARALELISMO's helpers that xcarr and k589 (PARALELISMO.RoadAxesAndPlotOverlaps.cs) call.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;

namespace MELROVAN
{
    public partial class PARALELISMO
    {
        /// <summary>Whether the point lies inside the polygon (its vertices in order, closed from the last to the first):
        /// a ray from the point crosses its edges an odd number of times.</summary>
        public static bool IsPointInPolygon(Point3dCollection poligono, Point2d ponto)
        {
            bool dentro = false;
            for (int i = 0, j = poligono.Count - 1; i < poligono.Count; j = i++)
            {
                Point3d a = poligono[i], b = poligono[j];
                if ((a.Y > ponto.Y) != (b.Y > ponto.Y) && ponto.X < (b.X - a.X) * (ponto.Y - a.Y) / (b.Y - a.Y) + a.X)
                    dentro = !dentro;
            }
            return dentro;
        }

        /// <summary>The overlaps of the outline with the other closed outlines of model space that no earlier call checked
        /// (LHAND): each overlap is drawn as a closed polyline, on the outline's layer, and added to SbpIds (green hatches)
        /// and ObjIds (the islands of the red hatch). The first outline checked heads both lists: ObjIds' outer loop,
        /// SbpIds' first entry (not hatched). The overlaps are computed whole, so <paramref name="centro"/> (k589's shifted
        /// vertex mean) is not needed.</summary>
        public static void checa_vizinhos(ObjectId id, Point2d centro, string handle)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            if (ObjIds.Count == 0) { ObjIds.Add(id); SbpIds.Add(id); }
            LHAND.Add(handle);
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var pline = (Polyline)tr.GetObject(id, OpenMode.ForRead);
                Geometry contorno = Contorno(pline);
                var btr = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                var sobreposicoes = new List<Geometry>();
                foreach (ObjectId outro in btr.Cast<ObjectId>().ToList())
                {
                    if (outro == id || outro.IsErased || !(tr.GetObject(outro, OpenMode.ForRead) is Polyline vizinho)) continue;
                    if (LHAND.Contains(outro.Handle.ToString()) || !vizinho.Closed || vizinho.NumberOfVertices < 3) continue;
                    Geometry outroContorno = Contorno(vizinho);
                    if (!contorno.IsValid || !outroContorno.IsValid || !contorno.Intersects(outroContorno)) continue;
                    Geometry sobra = contorno.Intersection(outroContorno);
                    if (sobra.Area > 1e-9) sobreposicoes.Add(sobra);
                }
                foreach (Geometry sobra in sobreposicoes)
                    for (int g = 0; g < sobra.NumGeometries; g++)
                    {
                        if (!(sobra.GetGeometryN(g) is Polygon parte) || parte.Area <= 1e-9) continue;
                        var pl = new Polyline();
                        Coordinate[] cs = parte.ExteriorRing.Coordinates;
                        for (int v = 0; v < cs.Length - 1; v++) pl.AddVertexAt(v, new Point2d(cs[v].X, cs[v].Y), 0, 0, 0);
                        pl.Closed = true;
                        pl.Layer = pline.Layer;
                        ObjectId novo = btr.AppendEntity(pl);
                        tr.AddNewlyCreatedDBObject(pl, true);
                        SbpIds.Add(novo);
                        ObjIds.Add(novo);
                        LHAND.Add(novo.Handle.ToString());
                    }
                tr.Commit();
            }
        }

        static Geometry Contorno(Polyline pl)
        {
            var cs = Enumerable.Range(0, pl.NumberOfVertices).Select(i => pl.GetPoint2dAt(i)).Select(p => new Coordinate(p.X, p.Y)).ToList();
            cs.Add(cs[0]);
            return new GeometryFactory().CreatePolygon(cs.ToArray());
        }
    }
}
