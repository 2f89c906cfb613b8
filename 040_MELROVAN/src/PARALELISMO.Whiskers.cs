/*
 * Draws slope whiskers on a Civil 3D TIN surface, and recolors or smooths polylines.
 * BigodeVariavel walks each selected polyline and, at spaced stations, asks GeometriaBigode for a
 * path that falls across the surface at set grades on both sides, then draws it as a spline or
 * converts it. BigodeVariavelPT does the same at points the user picks. The NAL command colors the
 * open polylines that cross or lie inside selected closed ones, and SSC resamples open polylines
 * and draws a smoothed copy through SmoothCurve. The whisker methods share the class field
 * acSSPrompt for the surface pick, and each batch of edits runs in a transaction that is committed
 * at its end or aborted on error.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Draws whiskers along each selected polyline. ASSPL true keeps each result as a spline;
        /// false passes it to CSplinetoPline and erases the spline. LINEAR true places stations
        /// every BGDVAR.DV along the length; false places them where the surface elevation has
        /// changed enough.
        /// </summary>
        public static void BigodeVariavel(bool ASSPL, bool LINEAR)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            // With one surface it is used directly, with several the user picks one, and with none
            // a message is shown and nothing is drawn.
            ObjectIdCollection surfaceIds = CivilApplication.ActiveDocument.GetSurfaceIds();
            ObjectId id = ObjectId.Null;
            if (surfaceIds.Count > 0)
            {
                id = surfaceIds[0];
                if (surfaceIds.Count > 1)
                {
                    // SingleOnly ends the prompt after one pick, and the TINSURFACE filter limits
                    // it to TIN surfaces, so Value[0] is the chosen surface.
                    PromptSelectionOptions pgnOptions = new PromptSelectionOptions();
                    pgnOptions.MessageForAdding = AGK_Translation_Loader.I18n.TXT("@SLOPES_string4");
                    pgnOptions.SingleOnly = true;
                    TypedValue[] filterIlist1 = new TypedValue[1] {
                        new TypedValue((int)DxfCode.Start, "TINSURFACE")
                    };
                    SelectionFilter pgnFilter1 = new SelectionFilter(filterIlist1);
                    acSSPrompt = ed.GetSelection(pgnOptions, pgnFilter1);
                    // Cancelling the surface pick leaves the whole command without drawing
                    // anything.
                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        id = acSSPrompt.Value[0].ObjectId;
                    }
                    else return;
                }
            }
            else
            {
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@SLOPES_string5"));
                return;
            }

            TypedValue[] filterlist = new TypedValue[5]
                {
                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.Operator, "<OR"),    // start of OR selection
                        new TypedValue((int)DxfCode.Int16, 0),
                        new TypedValue((int)DxfCode.Int16, 128),
                        new TypedValue((int)DxfCode.Operator, "OR>")     // end of OR selection
                };
            SelectionFilter filter = new SelectionFilter(filterlist);
            acSSPrompt = ed.GetSelection();
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                // One transaction covers every polyline, so an AutoCAD exception anywhere aborts
                // it and no whisker from this run is kept. Other exception types leave the method,
                // and the using block disposes the uncommitted transaction.
                Transaction tr = acCurDb.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        TinSurface oSurface = tr.GetObject(id, OpenMode.ForWrite) as TinSurface;
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId objID = acSSet.GetObjectIds()[i];
                            // The as cast yields null for an entity that is not a polyline, and
                            // that entity is skipped.
                            Polyline pv = tr.GetObject(objID, OpenMode.ForRead) as Polyline;
                            if (pv != null)
                            {
                                double l = pv.Length;
                                if (!LINEAR)
                                {
                                    // Splits the length into equal steps of at least 0.25. For a
                                    // length of 10.1, Math.Truncate(40.4) is 40 and the step is
                                    // 0.2525, so the last station falls at the end. A length under
                                    // 0.25 truncates to 0 and makes the step infinite, so the loop
                                    // below draws nothing.
                                    double ss = l / Math.Truncate(l / 0.25);

                                    Point3d PT0 = pv.GetPointAtDist(0);
                                    // When the point is off the surface the elevation query
                                    // throws, and the polyline's own Z is kept instead. Every
                                    // later station is handled the same way.
                                    try { PT0 = new Point3d(PT0.X, PT0.Y, oSurface.FindElevationAtXY(PT0.X, PT0.Y)); } catch { }
                                    // Stations start one step in; the start point only seeds the
                                    // reference elevation.
                                    double j = ss;
                                    while (j <= l)
                                    {
                                        Point3d pt = pv.GetPointAtDist(j);
                                        try { pt = new Point3d(pt.X, pt.Y, oSurface.FindElevationAtXY(pt.X, pt.Y)); } catch { }
                                        // A whisker is drawn only once the surface elevation has
                                        // moved at least BGDVAR.DV from PT0, up or down. PT0 then
                                        // moves to this station, so the next whisker needs a
                                        // further change of that size. With DV 1 and PT0 at 100.0,
                                        // stations at 100.4 and 100.8 are passed, and one at 101.0
                                        // draws a whisker.
                                        if ((Math.Abs(pt.Z - PT0.Z)) >= BGDVAR.DV)
                                        {
                                            double z0 = pt.Z;
                                            Point3d mpb = pv.GetPointAtDist(j - 0.01);
                                            double direcao = oSurface.FindDirectionAtXY(pt.X, pt.Y);
                                            Point3d MM11 = pt;
                                            // Three pairs of step distance and target grade in
                                            // percent, which GeometriaBigode uses in order to
                                            // build up to three segments on each side.
                                            List<List<double>> DDV = new List<List<double>> { new List<double> { BGDVAR.M1, BGDVAR.S1 }, new List<double> { BGDVAR.M2, BGDVAR.S2 }, new List<double> { BGDVAR.M3, BGDVAR.S3 } };
                                            var (PTS2, prefSPL1) = GeometriaBigode(MM11, oSurface, DDV);
                                            // Fewer than two points gives no usable path, so
                                            // nothing is created.
                                            if (PTS2.Count > 1)
                                            {
                                                // The spline is built from the 3D points of
                                                // GeometriaBigode, whose Z is 0. It is then reopened
                                                // for write so it can be converted or erased.
                                                ObjectId id_linha = CriaSplineLayer(prefSPL1, "0");
                                                Spline oCurve = tr.GetObject(id_linha, OpenMode.ForWrite) as Spline;
                                                // When ASSPL is false the spline is only an
                                                // intermediate: CSplinetoPline is given it, and it
                                                // is then erased.
                                                if (ASSPL == false)
                                                {
                                                    if (oCurve != null)
                                                    {
                                                        CSplinetoPline(oCurve, 10);
                                                    }
                                                    oCurve.Erase();
                                                }
                                            }
                                            PT0 = pt;
                                        }
                                        j = j + ss;
                                    }
                                }
                                else if (LINEAR)
                                {
                                    Point3d PT0 = pv.GetPointAtDist(0);
                                    try { PT0 = new Point3d(PT0.X, PT0.Y, oSurface.FindElevationAtXY(PT0.X, PT0.Y)); } catch { }
                                    // Stations start one BGDVAR.DV from the start and repeat every
                                    // DV up to the length. A length of 10 with DV 2.5 gives
                                    // whiskers at 2.5, 5, 7.5 and 10, and none at the start point.
                                    double j = BGDVAR.DV;
                                    while (j <= l)
                                    {
                                        // Unlike the other branch, no elevation test is made here,
                                        // so every station gets a whisker attempt.
                                        Point3d pt = pv.GetPointAtDist(j);
                                        double z0 = pt.Z;
                                        Point3d mpb = pv.GetPointAtDist(j - 0.01);
                                        double direcao = oSurface.FindDirectionAtXY(pt.X, pt.Y);
                                        Point3d MM11 = pt;
                                        List<List<double>> DDV = new List<List<double>> { new List<double> { BGDVAR.M1, BGDVAR.S1 }, new List<double> { BGDVAR.M2, BGDVAR.S2 }, new List<double> { BGDVAR.M3, BGDVAR.S3 } };
                                        var (PTS2, prefSPL1) = GeometriaBigode(MM11, oSurface, DDV);
                                        if (PTS2.Count > 1)
                                        {
                                            ObjectId id_linha = CriaSplineLayer(prefSPL1, "0");
                                            Spline oCurve = tr.GetObject(id_linha, OpenMode.ForWrite) as Spline;
                                            if (ASSPL == false)
                                            {
                                                if (oCurve != null)
                                                {
                                                    CSplinetoPline(oCurve, 10);
                                                }
                                                oCurve.Erase();
                                            }
                                        }
                                        PT0 = pt;
                                        j = j + BGDVAR.DV;
                                    }
                                }
                            }
                        }
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }
            // Restores the default cursor on every path that reaches here, including a cancelled
            // polyline selection.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Builds one whisker through PT as a single ordered point list. The first pass (dir 1) and
        /// the second (dir −1) search opposite sides. Each pass takes one step per DDV pair,
        /// choosing among 180 headings the falling one whose grade is closest to the pair's target.
        /// Both returned collections hold the same XY points, and the 3D one has Z set to 0.
        /// </summary>
        public static (Point2dCollection, Point3dCollection) GeometriaBigode(Point3d PT, TinSurface oSurface, List<List<double>> DDV)
        {
            List<Point2d> plPts = new List<Point2d>();
            int dir = 1;
            Point2dCollection ptcP2S = new Point2dCollection();
            Point3dCollection ptcP3S = new Point3dCollection();
            for (int k = 0; k < 2; k++)
            {
                // Each pass restarts from PT, so the two sides do not depend on each other.
                plPts = new List<Point2d> { new Point2d(PT.X, PT.Y) };
                // If PT is off the surface, Z stays 0, and that becomes the reference elevation
                // ZA.
                double Z = 0;
                try { Z = oSurface.FindElevationAtXY(PT.X, PT.Y); }
                catch { }
                Point2d pb1 = new Point2d(PT.X, PT.Y);
                double ZA = Z; double ZP = Z;
                foreach (var tst in DDV)
                {
                    // These are reset for each pair: dif_ang is the best grade error so far, porto
                    // its point, and inter whether any falling candidate was seen.
                    double dif_ang = Double.MaxValue;
                    Point2d porto = new Point2d(0, 0);
                    bool inter = false;
                    // Sweeps a half turn in one-degree steps (0° to 179°). The angle is added to
                    // the surface direction in the first pass and subtracted in the second, so the
                    // two passes search opposite sides of that direction line.
                    for (double rot = 0; rot < Math.PI; rot = rot + Math.PI / 180)
                    {
                        try
                        {
                            // The heading is read at PT on every step, not at the current point
                            // pb1, so all three steps turn from the same base direction.
                            double ang1 = oSurface.FindDirectionAtXY(PT.X, PT.Y);
                            Point2d pb2 = PolarPoints(pb1, ang1 + (rot * dir), tst[0]);
                            // When the candidate is off the surface the query throws, and ZP keeps
                            // the last elevation read.
                            try { ZP = oSurface.FindElevationAtXY(pb2.X, pb2.Y); }
                            catch { }
                            // Grade in percent from the current point. With a step of 5, ZA 100
                            // and ZP 99, inc is (99 − 100) / 5 × 100 = −20, and a target of 20
                            // then gives dif 0, the closest possible match.
                            double inc = ((ZP - ZA) / tst[0]) * 100;
                            // Only falling grades are candidates; level or rising ground is
                            // ignored.
                            if (inc < 0.0)
                            {
                                double dif = Math.Abs(Math.Abs(inc) - tst[1]);
                                if (dif < dif_ang)
                                {
                                    dif_ang = dif;
                                    porto = pb2;
                                    inter = true;
                                }
                            }
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception) { inter = false; }
                    }
                    // The chosen point starts the next step, and its elevation becomes the new
                    // reference. If that elevation cannot be read, the pass stops and keeps the
                    // points added so far, this one included.
                    if (inter == true)
                    {
                        try
                        {
                            plPts.Add(porto);
                            ZA = oSurface.FindElevationAtXY(porto.X, porto.Y);
                            pb1 = porto;
                        }
                        catch { break; }
                    }
                }
                // The first pass drops PT and is reversed, so it runs from its far end back toward
                // PT; the second pass keeps PT first. Joined, the result is p3, p2, p1, PT, q1,
                // q2, q3, one line through PT. When the second pass finds nothing, PT is not in
                // the result.
                if (plPts.Count > 1)
                {
                    if (dir == 1)
                    {
                        plPts.RemoveAt(0);
                        plPts.Reverse();
                    }
                    foreach (Point2d pt in plPts)
                    {
                        ptcP2S.Add(pt);
                        ptcP3S.Add(new Point3d(pt.X, pt.Y, 0));
                    }
                }
                // Flips the sweep direction for the second pass.
                dir = dir * -1;
            }
            return (ptcP2S, ptcP3S);
        }
        /// <summary>
        /// Draws a whisker at each picked point until the user cancels; ASSPL works as in
        /// BigodeVariavel.
        /// </summary>
        public static void BigodeVariavelPT(bool ASSPL)
        {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            while (true)
            {
                PromptPointResult entry = ed.GetPoint(new PromptPointOptions("") { AllowNone = true });
                // Only Cancel ends the loop.
                if (entry.Status == PromptStatus.Cancel) break;
                // The surface is resolved again for every point, so with several surfaces the user
                // picks one each time.
                ObjectIdCollection surfaceIds = CivilApplication.ActiveDocument.GetSurfaceIds();
                ObjectId id = ObjectId.Null;
                if (surfaceIds.Count > 0)
                {
                    id = surfaceIds[0];
                    if (surfaceIds.Count > 1)
                    {
                        PromptSelectionOptions pgnOptions = new PromptSelectionOptions();
                        pgnOptions.MessageForAdding = AGK_Translation_Loader.I18n.TXT("@SLOPES_string4");
                        pgnOptions.SingleOnly = true;
                        TypedValue[] filterIlist1 = new TypedValue[1] {
                            new TypedValue((int)DxfCode.Start, "TINSURFACE")
                        };
                        SelectionFilter pgnFilter1 = new SelectionFilter(filterIlist1);
                        acSSPrompt = ed.GetSelection(pgnOptions, pgnFilter1);
                        if (acSSPrompt.Status == PromptStatus.OK)
                        {
                            id = acSSPrompt.Value[0].ObjectId;
                        }
                        else return;
                    }
                }
                else
                {
                    ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@SLOPES_string5"));
                    return;
                }
                // Each point has its own transaction. Any exception aborts only that point's
                // whisker, and the loop goes on to the next point.
                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        TinSurface oSurface = tr.GetObject(id, OpenMode.ForWrite) as TinSurface;
                        Point3d MM1 = entry.Value;
                        List<List<double>> DDV = new List<List<double>> { new List<double> { BGDVAR.M1, BGDVAR.S1 }, new List<double> { BGDVAR.M2, BGDVAR.S2 }, new List<double> { BGDVAR.M3, BGDVAR.S3 } };
                        var (PTS2, prefSPL1) = GeometriaBigode(MM1, oSurface, DDV);
                        if (PTS2.Count > 1)
                        {
                            ObjectId id_linha = CriaSplineLayer(prefSPL1, "0");
                            Spline oCurve = tr.GetObject(id_linha, OpenMode.ForWrite) as Spline;
                            if (ASSPL == false)
                            {
                                if (oCurve != null)
                                {
                                    CSplinetoPline(oCurve, 10);
                                }
                                oCurve.Erase();
                            }
                        }
                        tr.Commit();
                    }
                    catch { tr.Abort(); }
                }
            }
        }

        /// <summary>
        /// NAL: colors red the open polylines that lie inside or cross the boundaries drawn by the
        /// selected closed polylines.
        /// </summary>
        [CommandMethod("NAL")]
        public static void ManchasVsLinhas()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            // Nothing runs unless CheckLogin returns true.
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            ed.WriteMessage("\nSelecione os objetos: ");
            // DxfCode.Int16 is group 70, the LWPOLYLINE flags, where 1 marks a closed polyline and
            // 128 linetype generation. Matching 1 or 129 therefore selects closed polylines only.
            TypedValue[] filterlist = new TypedValue[5]
                        {
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),    // start of OR selection
                            new TypedValue((int)DxfCode.Int16, 1),
                            new TypedValue((int)DxfCode.Int16, 129),
                            new TypedValue((int)DxfCode.Operator, "OR>")     // end of OR selection
                        };
            SelectionFilter filter = new SelectionFilter(filterlist);
            acSSPrompt = ed.GetSelection(filter);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                Transaction tr = acCurDb.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        List<Point3dCollection> todas_pl = new List<Point3dCollection>();
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            Point3dCollection pl = new Point3dCollection();
                            ObjectId objID = acSSet.GetObjectIds()[i];
                            Polyline pv = tr.GetObject(objID, OpenMode.ForRead) as Polyline;
                            if (pv != null)
                            {
                                int n = pv.NumberOfVertices;
                                // Vertices within 0.1 of the last kept vertex are dropped, so the
                                // polygon given to SelectCrossingPolygon has no near-coincident
                                // corners.
                                for (int j = 0; j < n; j++)
                                {
                                    Point3d apt = pv.GetPoint3dAt(j);
                                    if (pl.Count > 0)
                                    {
                                        if (apt.DistanceTo(pl[pl.Count - 1]) > 0.1)
                                            pl.Add(apt);
                                    }
                                    else
                                    {
                                        pl.Add(apt);
                                    }
                                }
                            }
                            // All boundaries are gathered first, and each one is then used for its
                            // own selection.
                            todas_pl.Add(pl);
                        }
                        // The wait cursor covers the boundary selections; it is reset before the
                        // commit and again on exit.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        foreach (Point3dCollection pc in todas_pl)
                        {
                            // Flags 0 or 128 select open polylines only, so the closed boundaries
                            // themselves are not recolored.
                            TypedValue[] filterlist1 = new TypedValue[5]
                                    {
                                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                                        new TypedValue((int)DxfCode.Operator, "<OR"),    // start of OR selection
                                        new TypedValue((int)DxfCode.Int16, 0),
                                        new TypedValue((int)DxfCode.Int16, 128),
                                        new TypedValue((int)DxfCode.Operator, "OR>")     // end of OR selection
                                    };
                            SelectionFilter filter1 = new SelectionFilter(filterlist1);
                            // A crossing selection returns open polylines that lie inside the
                            // boundary or cross it. A status other than OK, such as when nothing
                            // is found, skips that boundary.
                            PromptSelectionResult ssPrompt1 = ed.SelectCrossingPolygon(pc, filter1);
                            if (ssPrompt1.Status == PromptStatus.OK)
                            {
                                SelectionSet acSSet1 = ssPrompt1.Value;
                                for (int i = 0; i < acSSet1.Count; i++)
                                {
                                    ObjectId objID = acSSet1.GetObjectIds()[i];
                                    Polyline pv = tr.GetObject(objID, OpenMode.ForWrite) as Polyline;
                                    if (pv != null)
                                    {
                                        // ACI 1 is red. An open polyline found by several
                                        // boundaries is simply recolored again.
                                        pv.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                                    }
                                }
                            }
                        }
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// SSC: draws a smoothed copy of each selected open polyline on its layer, with its closed
        /// flag and lineweight 0. The source polyline is not changed.
        /// </summary>
        [CommandMethod("SSC")]
        public static void SmoothCurveCommand()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            ed.WriteMessage("\nSelecione os objetos: ");
            TypedValue[] filterlist = new TypedValue[5]
                        {
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),    // start of OR selection
                            new TypedValue((int)DxfCode.Int16, 0),
                            new TypedValue((int)DxfCode.Int16, 128),
                            new TypedValue((int)DxfCode.Operator, "OR>")     // end of OR selection
                        };
            SelectionFilter filter = new SelectionFilter(filterlist);
            acSSPrompt = ed.GetSelection(filter);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                Transaction tr = acCurDb.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        List<Point3dCollection> todas_pl = new List<Point3dCollection>();
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            Point3dCollection pl = new Point3dCollection();
                            Point2dCollection pl1 = new Point2dCollection();
                            ObjectId objID = acSSet.GetObjectIds()[i];
                            Polyline pv = tr.GetObject(objID, OpenMode.ForRead) as Polyline;
                            if (pv != null)
                            {
                                if (pv.Length > 10)
                                {
                                    // Polylines longer than 10 are resampled at equal spacing of
                                    // at least 10. For a length of 25, Math.Truncate(2.5) is 2 and
                                    // ss is 12.5, giving points at 0 and 12.5. The end point is
                                    // added after the loop, since 25 is not below the length.
                                    double ss = pv.Length / System.Convert.ToDouble(Math.Truncate(pv.Length / 10));
                                    pl.Add(pv.StartPoint);
                                    double j = ss;
                                    while (j < pv.Length)
                                    {
                                        pl.Add(pv.GetPointAtDist(j));
                                        j = j + ss;
                                    }
                                    pl.Add(pv.EndPoint);
                                }
                                else
                                {
                                    // Polylines up to 10 long get the start, midpoint and end.
                                    // Either branch gives SmoothCurve at least three points, so at
                                    // least one point is averaged.
                                    pl.Add(pv.StartPoint);
                                    pl.Add(pv.GetPointAtDist(pv.Length / 2));
                                    pl.Add(pv.EndPoint);
                                }
                                var (pl2, pl3) = SmoothCurve(pl);
                                pl = pl2;
                                CriaPlineLayer(pl3, pv.Layer, pv.Closed, LineWeight.LineWeight000);
                            }
                        }
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Three-point moving average: keeps the first and last points and replaces each interior
        /// point with the centroid of it and its two neighbours. For n points of two or more, the
        /// output also has n points. Example: (0,0), (3,0), (3,3) becomes (0,0), (2,1), (3,3). In
        /// the 3D list the averaged points have Z 0 while the two ends keep their Z; the 2D list
        /// holds the same XY points. An empty input fails at LPTS[0].
        /// </summary>
        public static (Point3dCollection, Point2dCollection) SmoothCurve(Point3dCollection LPTS)
        {
            Point3dCollection pl2 = new Point3dCollection();
            Point2dCollection pl3 = new Point2dCollection();
            pl2.Add(LPTS[0]);
            pl3.Add(new Point2d(LPTS[0].X, LPTS[0].Y));
            for (int i = 2; i < LPTS.Count; i++)
            {
                Point3d pt0 = LPTS[i - 2];
                Point3d pt1 = LPTS[i - 1];
                Point3d pt2 = LPTS[i];
                Point3d pt3 = new Point3d((pt0.X + pt1.X + pt2.X) / 3, (pt0.Y + pt1.Y + pt2.Y) / 3, 0);
                pl2.Add(pt3);
                pl3.Add(new Point2d(pt3.X, pt3.Y));
            }
            pl2.Add(LPTS[LPTS.Count - 1]);
            pl3.Add(new Point2d(LPTS[LPTS.Count - 1].X, LPTS[LPTS.Count - 1].Y));
            return (pl2, pl3);
        }
    }
}
