// AUTOCAD helpers the commands call and the tree does not hold: the shorter forms of the polyline writers (the
// omitted width is 0, the polyline open, no lineweight), the donut marker, a drawing inserted as a block, and
// the zoom to the drawing's extents.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using Color = Autodesk.AutoCAD.Colors.Color;

namespace AGE
{
    public partial class AUTOCAD
    {
        public static ObjectId CriaPlineLayer(List<Coordinate> Lpts, string LAYER) => CriaPlineLayer(Lpts, LAYER, 0, false);
        public static ObjectId CriaPlineLayer(List<Coordinate> Lpts, string LAYER, double WIDTH) => CriaPlineLayer(Lpts, LAYER, WIDTH, false);
        public static ObjectId CriaPlineLayer(Coordinate[] Lpts, string LAYER, double WIDTH, bool fechada) => CriaPlineLayer(Lpts.ToList(), LAYER, WIDTH, fechada);
        public static ObjectId CriaPlineLayerLWT(List<Coordinate> Lpts, string LAYER, double WIDTH) => CriaPlineLayerLWT(Lpts, LAYER, WIDTH, false, false, false);
        public static ObjectId CriaPlineLayerLWT(List<Coordinate> Lpts, string LAYER, double WIDTH, bool fechada) => CriaPlineLayerLWT(Lpts, LAYER, WIDTH, fechada, false, false);
        public static ObjectId CriaPolyLayCor(List<Coordinate> Lpts, string LAYER, Color COR) => CriaPolyLayCor(Lpts, LAYER, COR, 0);

        /// <summary>
        /// A filled donut (a closed two-arc polyline of width diam/2) of diameter diam at c, on layer, in model space.
        /// </summary>
        public static ObjectId AddDonut(Transaction tr, Point2d c, double diam, Color col, string layer)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
            var pl = new Polyline();
            pl.AddVertexAt(0, new Point2d(c.X - diam / 4, c.Y), 1, diam / 2, diam / 2);
            pl.AddVertexAt(1, new Point2d(c.X + diam / 4, c.Y), 1, diam / 2, diam / 2);
            pl.Closed = true;
            pl.Layer = layer;
            pl.Color = col;
            ObjectId id = ms.AppendEntity(pl);
            tr.AddNewlyCreatedDBObject(pl, true);
            return id;
        }

        /// <summary>
        /// Reads the drawing file as block blockName into the active drawing and inserts it at `at` with the attribute
        /// values (the AutoCAD stand-in reads no DWG file, so there this stops at the read).
        /// </summary>
        public static ObjectId InsertDrawingAsBlock(Document doc, string file, string blockName, Point3d at, List<string> attValues)
        {
            using (var source = new Database(false, true))
            {
                source.ReadDwgFile(file, FileShare.Read, true, "");
                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    doc.Database.Insert(blockName, source, true);
                    tr.Commit();
                }
            }
            return InsertExistentBlock(blockName, at, attValues);
        }
    }

    public static class EditorExtension
    {
        /// <summary>Sets the view to the drawing's extents.</summary>
        public static void ZoomExtents(this Editor ed)
        {
            Database db = ed.Document.Database;
            using (ViewTableRecord view = ed.GetCurrentView())
            {
                Point3d min = db.Extmin, max = db.Extmax;
                view.CenterPoint = new Point2d((min.X + max.X) / 2, (min.Y + max.Y) / 2);
                view.Width = max.X - min.X;
                view.Height = max.Y - min.Y;
                ed.SetCurrentView(view);
            }
        }
    }
}
