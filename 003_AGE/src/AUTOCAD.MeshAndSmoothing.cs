/*
 * Adds point creation, contouring, mesh contouring, polyline smoothing and offset routines to the
 * partial AUTOCAD class, all working on the active drawing. The point helpers each open their own
 * transaction, append a DBPoint to model space and set the drawing's point display variables. DNY
 * and draw_mesh turn a point selection or indexed triangle arrays into contour polylines through
 * AGENGINE routines. Suave, bezier_spline and offset_curve read the 2D vertices of selected
 * polylines, pass them to AGENGINE interpolation, smoothing or offset routines, and draw the
 * results with CriaPlineLayer. Every method reads MdiActiveDocument, so a drawing must be open and
 * active when it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AGK_Translation_Loader;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using NetTopologySuite.Geometries;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Creates a point in model space on the layer LAYER and returns its ObjectId. PT is read
        /// by index as X, Y and Z, so it must hold at least three values.
        /// </summary>
        public static ObjectId CriaPT(List<double> PT, string LAYER)
        {
            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;


                using (DBPoint pt = new DBPoint(new Point3d(PT[0], PT[1], PT[2])))
                {
                    pt.Layer = LAYER;
                    btr.AppendEntity(pt);
                    tr.AddNewlyCreatedDBObject(pt, true);
                    // Pdmode and Pdsize are database-wide system variables, so these lines change
                    // how every point in the drawing is displayed, not only the new one.
                    db.Pdmode = 0;
                    db.Pdsize = 1;
                    tr.Commit();
                    // The ObjectId is assigned when the entity is appended, so it stays valid to
                    // return after the commit and after the DBPoint wrapper is disposed.
                    return pt.ObjectId;
                }
            }
        }

        /// <summary>
        /// Same as CriaPT but on the current layer and taking a Point3d. It leaves points displayed
        /// with Pdmode 34 instead of 0.
        /// </summary>
        public static ObjectId CriaPonto(Point3d PT)
        {
            ObjectId id = new ObjectId();
            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;


                using (DBPoint pt = new DBPoint(new Point3d(PT.X, PT.Y, PT.Z)))
                {
                    btr.AppendEntity(pt);
                    // The id can be captured right after AppendEntity because the database assigns
                    // it there, before the transaction registers the object.
                    id = pt.ObjectId;
                    tr.AddNewlyCreatedDBObject(pt, true);
                }
                // Pdmode 34 adds the circle flag (32) to the plus-sign style (2), so points show
                // as a circled cross.
                db.Pdmode = 34;
                db.Pdsize = 1;
                tr.Commit();
            }
            return id;
        }

        /// <summary>
        /// Asks the user for points and draws contour polylines at interval DV. DV and MAXTRI are
        /// handed unchanged to AGENGINE.AGE_CREATE_CONTOURS, which computes the contour lines.
        /// </summary>
        public void DNY(double DV, double MAXTRI)
        {
            // Called with the contour layer name and colour before any contour polyline is placed
            // on that layer.
            Cria_Layer(AGENGINE.LAY_CONTOURS, AGENGINE.RGB_CONTOURS);
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            List<NetTopologySuite.Geometries.CoordinateZ> CZ1 = new List<CoordinateZ>();


            // Restricting the selection to POINT entities is what lets the loop below cast every
            // picked object straight to DBPoint.
            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "POINT") });
            PromptSelectionOptions options = new PromptSelectionOptions
            {
                MessageForAdding = "Select Points:",
                AllowDuplicates = false

            };

            var selection = ed.GetSelection(options, filter);
            // Only Cancel and Error end the command here. A successful pick continues to the count
            // checks.
            if (selection.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Cancel) return;
            if (selection.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Error) return;

            SelectionSet set = selection.Value;

            int selCount = set.Count;
            // Fewer than three points cannot form a triangle, and more than 500000 are refused
            // before any geometry is read.
            if (selCount < 3)
            {
                ed.WriteMessage("Minimum 3 points must be selected!");
                return;
            }
            if (selCount > 500000)
            {
                ed.WriteMessage("Maximum nuber of points exceeded!");
                return;
            }

            ObjectId[] ID = set.GetObjectIds();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                for (int i = 0; i < selCount; i++)
                {
                    // This direct cast relies on the POINT filter above. Any other entity type
                    // would throw an InvalidCastException.
                    var obj = (DBPoint)tr.GetObject(ID[i], OpenMode.ForRead, false);
                    CZ1.Add(new CoordinateZ(obj.Position.X, obj.Position.Y, obj.Position.Z));
                }

                List<AGENGINE.CNIVEL> CN = new List<AGENGINE.CNIVEL>();
                // Each returned CNIVEL carries a vertex list COORDS and its level COTA.
                CN = AGENGINE.AGE_CREATE_CONTOURS(CZ1, DV, MAXTRI);
                for (int i = 0; i < CN.Count; i++)
                {
                    List<Coordinate> coords = new List<Coordinate>();
                    foreach (var item in CN[i].COORDS)
                    {
                        // Z is dropped here. The contour's level goes separately to CriaPlineLayer
                        // as CN[i].COTA.
                        coords.Add(new Coordinate(item.X, item.Y));
                    }

                    CriaPlineLayer(coords, AGENGINE.LAY_CONTOURS, 0.0, false, CN[i].COTA);
                }

                // The transaction is used only to read the selected points, so this commit changes
                // nothing in the drawing itself.
                tr.Commit();
            }
            
        }

        /// <summary>
        /// Contours an indexed triangle mesh. ptx, pty and ptz hold npts vertices, and pt1, pt2 and
        /// pt3 hold the vertex indices of each of the ntri triangles. Every triangle is sliced at
        /// each level from zmin upward in steps of DV while the level stays below zmax. The
        /// resulting segments are grouped per level, joined, and drawn as yellow polylines.
        /// </summary>
        public void draw_mesh(int npts, int ntri, double[] ptx, double[] pty, double[] ptz, int[] pt1, int[] pt2, int[] pt3, double MAXSZ, double zmin, double zmax, double DV)
        {

            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;

            Point3dCollection PTCOL = new Point3dCollection();
            List<Point3dCollection> TRIANGLES = new List<Point3dCollection>();
            for (int i = 0; i < npts; i++)
            {
                PTCOL.Add(new Point3d(ptx[i], pty[i], ptz[i]));
            }

            List<double> DVLIST = new List<double>();

            List<List<List<NetTopologySuite.Geometries.CoordinateZ>>> LINES = new List<List<List<NetTopologySuite.Geometries.CoordinateZ>>>();

            for (int i = 0; i < ntri; i++)
            {

                double X1 = PTCOL[pt1[i]].X;
                double X2 = PTCOL[pt2[i]].X;
                double X3 = PTCOL[pt3[i]].X;

                double Y1 = PTCOL[pt1[i]].Y;
                double Y2 = PTCOL[pt2[i]].Y;
                double Y3 = PTCOL[pt3[i]].Y;

                double Z1 = PTCOL[pt1[i]].Z;
                double Z2 = PTCOL[pt2[i]].Z;
                double Z3 = PTCOL[pt3[i]].Z;

                // These are horizontal (XY only) edge lengths. The interpolation below measures
                // distance along the plan view of each edge.
                double LI12 = Math.Sqrt(Math.Pow(X1 - X2, 2) + Math.Pow(Y1 - Y2, 2));
                double LI23 = Math.Sqrt(Math.Pow(X2 - X3, 2) + Math.Pow(Y2 - Y3, 2));
                double LI31 = Math.Sqrt(Math.Pow(X3 - X1, 2) + Math.Pow(Y3 - Y1, 2));

                // Each angle points from an edge's first vertex to its second, so PolarPoints
                // moving a distance D from that first vertex stays on the edge.
                double ANG12 = Math.Atan2(Y2 - Y1, X2 - X1);
                double ANG23 = Math.Atan2(Y3 - Y2, X3 - X2);
                double ANG31 = Math.Atan2(Y1 - Y3, X1 - X3);

                int vecpos = 0;

                // DV must be positive, or cota never reaches zmax and the loop does not end. For
                // example, zmin=100, zmax=102 and DV=0.5 give the levels 100, 100.5, 101 and
                // 101.5.
                for (double cota = zmin; cota < zmax; cota += DV)
                {
                    // DVLIST maps each level value to its bucket in LINES. Every triangle rebuilds
                    // the levels by the same repeated additions, so the doubles match exactly and
                    // all triangles share one bucket per level. The first triangle creates all the
                    // buckets.
                    if (!DVLIST.Contains(cota))
                    {
                        DVLIST.Add(cota);
                        LINES.Add(new List<List<NetTopologySuite.Geometries.CoordinateZ>>());
                        vecpos = DVLIST.Count - 1;
                    }
                    else
                    {
                        vecpos = DVLIST.IndexOf(cota);
                    }

                    List<NetTopologySuite.Geometries.Coordinate> XY = new List<NetTopologySuite.Geometries.Coordinate>();

                    // The comparisons are strict, so a vertex lying exactly on the level does not
                    // count as a crossing. A triangle that only touches the level at a vertex adds
                    // no segment.
                    if ((Z1 > cota && Z2 < cota) || (Z2 > cota && Z1 < cota))
                    {
                        // pd12 is the rise per horizontal unit, and D1 is the horizontal distance
                        // from vertex 1 to the level. For example, Z1=10, Z2=14 and LI12=8 give
                        // pd12=0.5, so at cota=11, D1=2, which is a quarter of the way along the
                        // edge.
                        double pd12 = (Z2 - Z1) / LI12;
                        double D1 = (cota - Z1) / pd12;
                        NetTopologySuite.Geometries.Coordinate P1 = AGENGINE.PolarPoints(new NetTopologySuite.Geometries.Coordinate(X1, Y1), ANG12, D1);
                        XY.Add(P1);
                    }

                    if ((Z2 > cota && Z3 < cota) || (Z3 > cota && Z2 < cota))
                    {
                        double pd23 = (Z3 - Z2) / LI23;
                        double D2 = (cota - Z2) / pd23;
                        NetTopologySuite.Geometries.Coordinate P2 = AGENGINE.PolarPoints(new NetTopologySuite.Geometries.Coordinate(X2, Y2), ANG23, D2);
                        XY.Add(P2);
                    }

                    if ((Z3 > cota && Z1 < cota) || (Z1 > cota && Z3 < cota))
                    {
                        double pd31 = (Z1 - Z3) / LI31;
                        double D3 = (cota - Z3) / pd31;
                        NetTopologySuite.Geometries.Coordinate P3 = AGENGINE.PolarPoints(new NetTopologySuite.Geometries.Coordinate(X3, Y3), ANG31, D3);
                        XY.Add(P3);
                    }

                    // A plane cuts a triangle through exactly two edges. Any other count, such as
                    // 1 when a vertex sits on the level, is skipped. Z is stored as 0 because the
                    // bucket already implies the level.
                    if (XY.Count == 2)
                    {
                        List<NetTopologySuite.Geometries.CoordinateZ> CLIN = new List<NetTopologySuite.Geometries.CoordinateZ>();
                        CLIN.Add(new CoordinateZ(XY[0].X, XY[0].Y, 0));
                        CLIN.Add(new CoordinateZ(XY[1].X, XY[1].Y, 0));
                        LINES[vecpos].Add(CLIN);
                    }
                }

                // Only triangles whose three horizontal edge lengths are all at most MAXSZ are
                // collected into TRIANGLES.
                if (LI12 <= MAXSZ && LI23 <= MAXSZ && LI31 <= MAXSZ)
                {
                    TRIANGLES.Add(new Point3dCollection() { PTCOL[pt1[i]], PTCOL[pt2[i]], PTCOL[pt3[i]] });
                }
            }

            for (int j = 0; j < LINES.Count; j++)
            {
                // All segments of one level go in together, and each vertex list that comes back
                // is drawn as its own polyline.
                var PLS = AGENGINE.AGK_JOIN_LINES(LINES[j]);
                foreach (List<Coordinate> LAC in PLS)
                {
                    List<Coordinate> coords = new List<Coordinate>();
                    foreach (var item in LAC)
                    {
                        coords.Add(new Coordinate(item.X, item.Y));
                    }

                    // ACI index 2 is yellow. The vertices are 2D, so the polylines carry no
                    // elevation of their level.
                    CriaPolilinha(coords, Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2));
                }
            }

            // Forces a redraw so the new polylines appear before control returns to the user.
            Autodesk.AutoCAD.ApplicationServices.Application.UpdateScreen();
        }

        /// <summary>
        /// The SUAVE command resamples each picked polyline through AGENGINE.InterpolateXY and
        /// draws the result on layer 0.
        /// </summary>
        [CommandMethod("SUAVE")]
        public void Suave()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            TypedValue[] tvs = new TypedValue[1] 
    { 
      new TypedValue((int)DxfCode.Start, "LWPOLYLINE") 
    };
            SelectionFilter sf = new SelectionFilter(tvs);

            // GetSelection is called without the filter sf, so any entity can be picked. The
            // as-cast below skips everything that is not a Polyline.
            PromptSelectionResult acPSR = ed.GetSelection();

            List<List<double>> XLIST = new List<List<double>>();
            List<List<double>> YLIST = new List<List<double>>();

            if (acPSR.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acPSR.Value;

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Cursor.Current = Cursors.Default;

                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            var id = acSSet.GetObjectIds()[i];
                            Polyline obj = tr.GetObject(id, OpenMode.ForRead) as Polyline;

                            List<List<Coordinate>> PLINES = new List<List<Coordinate>>();
                            if (obj != null)
                            {
                                List<double> X = new List<double>();
                                List<double> Y = new List<double>();
                                for (int j = 0; j < obj.NumberOfVertices; j++)
                                {
                                    X.Add(obj.GetPoint2dAt(j).X);
                                    Y.Add(obj.GetPoint2dAt(j).Y);
                                }
                                // Polylines with fewer than two vertices are left out, since there
                                // is no segment to interpolate along.
                                if (obj.NumberOfVertices > 1)
                                {
                                    XLIST.Add(X);
                                    YLIST.Add(Y);
                                }
                            }
                        }

                        Cursor.Current = Cursors.Default;
                        // The commit comes before drawing because the transaction was only needed
                        // to read vertices.
                        tr.Commit();

                        for (int i = 0; i < YLIST.Count; i++)
                        {
                            
                            // Requests ten output points per input vertex. A 5-vertex polyline,
                            // for example, is resampled to 50 points.
                            var XY = AGENGINE.InterpolateXY(XLIST[i].ToArray(), YLIST[i].ToArray(), (XLIST[i].Count * 10));
                            var X = XY.Item1;
                            var Y = XY.Item2;

                            List<Coordinate> coords = new List<Coordinate>();
                            for (int j = 0; j < X.Length; j++)
                            {
                                coords.Add(new Coordinate(X[j], Y[j])); 
                            }

                            // The result always goes on layer 0 as an open polyline, whatever
                            // layer and closed state the source had.
                            CriaPlineLayer(coords, "0", 0, false, 0);
                        }
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception expt)
                    {
                        // Only AutoCAD runtime exceptions are caught and shown. Any other
                        // exception type propagates out of the command.
                        System.Windows.Forms.MessageBox.Show(expt.Message.ToString());
                        tr.Abort();
                    }

                }
            }
        }

        /// <summary>
        /// Smooths the selected polylines with AGENGINE.AGE_SMOOTH_CURVE, which receives
        /// SPCSAMPLES, MINSPC, MAXSPC, MINANG and LENFAC unchanged. APAG erases each source
        /// polyline that produced output. PARTIAL adds a second selection of closed polylines whose
        /// rings are also passed to the smoother.
        /// </summary>
        public void bezier_spline(double SPCSAMPLES, double MINSPC, double MAXSPC, double MINANG, double LENFAC, bool APAG, bool PARTIAL)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            ed.WriteMessage(I18n.TXT("@SMOOTHING_string1"));

            TypedValue[] tvs = new TypedValue[1] 
    { 
      new TypedValue((int)DxfCode.Start, "LWPOLYLINE") 
    };
            SelectionFilter sf = new SelectionFilter(tvs);

            PromptSelectionResult acPSR = ed.GetSelection(sf);

            if (acPSR.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acPSR.Value;

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        List<List<NetTopologySuite.Geometries.Coordinate>> PLINESPL = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                        if (PARTIAL)
                        {
                            ed.WriteMessage(I18n.TXT("@SMOOTHING_string2"));
                            // Group code 70 (DxfCode.Int16) holds the polyline flags. The OR
                            // accepts 1 (closed) or 129 (closed plus linetype generation), so only
                            // closed polylines match.
                            TypedValue[] tvs2 = new TypedValue[5] 
                                { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                                    new TypedValue(-4, "<OR"),
                                    new TypedValue((int)DxfCode.Int16, 1),
                                    new TypedValue((int)DxfCode.Int16, 129),
                                    new TypedValue(-4, "OR>")
                                };
                            SelectionFilter filt = new SelectionFilter(tvs2);

                            PromptSelectionResult ACPSR1 = ed.GetSelection(filt);
                            if (ACPSR1.Status == PromptStatus.OK)
                            {
                                SelectionSet ACSSET1 = ACPSR1.Value;
                                for (int i = 0; i < ACSSET1.Count; i++)
                                {
                                    var id = ACSSET1.GetObjectIds()[i];
                                    Polyline obj = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
                                    if (obj != null)
                                    {
                                        List<NetTopologySuite.Geometries.Coordinate> PLPLS = new List<NetTopologySuite.Geometries.Coordinate>();
                                        for (int j = 0; j < obj.NumberOfVertices; j++)
                                        {
                                            PLPLS.Add(new NetTopologySuite.Geometries.Coordinate(obj.GetPoint2dAt(j).X, obj.GetPoint2dAt(j).Y));
                                        }
                                        // Repeating the first vertex closes each ring explicitly,
                                        // because the polyline stores closure as a flag, not as a
                                        // duplicate vertex.
                                        PLPLS.Add(PLPLS[0]);
                                        PLINESPL.Add(PLPLS);
                                    }
                                }
                            }
                        }

                        Cursor.Current = Cursors.Default;
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            var id = acSSet.GetObjectIds()[i];
                            // Opened for write because the source may be erased below when APAG is
                            // set.
                            Polyline obj = tr.GetObject(id, OpenMode.ForWrite) as Polyline;

                            List<NetTopologySuite.Geometries.Coordinate> PLINES = new List<NetTopologySuite.Geometries.Coordinate>();
                            string lay = obj.Layer;
                            bool closed = obj.Closed;
                            if (obj != null)
                            {
                                List<NetTopologySuite.Geometries.Coordinate> coords = new List<NetTopologySuite.Geometries.Coordinate>();
                                for (int j = 0; j < obj.NumberOfVertices; j++)
                                {
                                    coords.Add(new NetTopologySuite.Geometries.Coordinate(obj.GetPoint2dAt(j).X, obj.GetPoint2dAt(j).Y));
                                }
                                var PLINESOK2 = AGENGINE.AGE_SMOOTH_CURVE(coords, SPCSAMPLES, MINSPC, MAXSPC, MINANG, LENFAC, PLINESPL, 0);
                                // When smoothing returns nothing, the source polyline is kept even
                                // if APAG is true.
                                if (PLINESOK2.Count > 0)
                                {
                                    foreach (List<NetTopologySuite.Geometries.Coordinate> LC in PLINESOK2)
                                    {
                                        PLINES = new List<NetTopologySuite.Geometries.Coordinate>();
                                        foreach (NetTopologySuite.Geometries.Coordinate pp in LC)
                                        {
                                            PLINES.Add(new NetTopologySuite.Geometries.Coordinate(pp.X, pp.Y));
                                        }
                                        // Each returned piece is drawn on the source layer with
                                        // the source's closed flag, so one input can yield several
                                        // polylines.
                                        CriaPlineLayer(PLINES, lay, 0, closed, 0);
                                    }

                                    if (APAG)
                                        obj.Erase();
                                }
                            }
                        }

                        // Erasures become permanent only here. A caught runtime exception aborts
                        // the transaction and undoes them.
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception expt)
                    {
                        System.Windows.Forms.MessageBox.Show(expt.Message.ToString());
                        tr.Abort();
                    }

                }
            }
        }

        /// <summary>
        /// Offsets each picked polyline by SPC through AGENGINE.AgkOffset and draws the result as
        /// an open polyline on the source's layer.
        /// </summary>
        public void offset_curve(double SPC)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            ed.WriteMessage(I18n.TXT("@GOFARM_string3"));

            TypedValue[] tvs = new TypedValue[1] 
    { 
      new TypedValue((int)DxfCode.Start, "LWPOLYLINE") 
    };
            SelectionFilter sf = new SelectionFilter(tvs);

            // As in Suave, the selection is unfiltered, and non-polylines are dropped by the
            // as-cast and null check.
            PromptSelectionResult acPSR = ed.GetSelection();

            if (acPSR.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acPSR.Value;

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Cursor.Current = Cursors.Default;
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            var id = acSSet.GetObjectIds()[i];
                            Polyline obj = tr.GetObject(id, OpenMode.ForRead) as Polyline;
                            // The null-conditional gives a null layer for non-polylines, which the
                            // null check then skips.
                            string lay = obj?.Layer;
                            if (obj != null)
                            {
                                List<NetTopologySuite.Geometries.Coordinate> coords = new List<NetTopologySuite.Geometries.Coordinate>();
                                for (int j = 0; j < obj.NumberOfVertices; j++)
                                {
                                    coords.Add(new NetTopologySuite.Geometries.Coordinate(obj.GetPoint2dAt(j).X, obj.GetPoint2dAt(j).Y));
                                }
                                List<NetTopologySuite.Geometries.Coordinate> PLINE = new List<NetTopologySuite.Geometries.Coordinate>();
                                // The two true flags are passed through to AgkOffset. Only X and Y
                                // of each returned point are kept.
                                foreach (var item in AGENGINE.AgkOffset(coords, SPC, true, true))
                                {
                                    PLINE.Add(new NetTopologySuite.Geometries.Coordinate(item.X, item.Y));
                                }
                                CriaPlineLayer(PLINE, lay, 0, false, 0);
                            }
                        }
                        // Source polylines are only read, so this commit changes nothing in the
                        // drawing itself.
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception expt)
                    {
                        System.Windows.Forms.MessageBox.Show(expt.Message.ToString());
                        tr.Abort();
                    }

                }
            }
        }
    }
}
