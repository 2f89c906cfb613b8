/*
 * Provides AutoCAD commands that thin point sets, flag short polylines, extend or split
 * lightweight polylines, and label enclosed areas in the active drawing. The commands share one
 * path: an optional license check, a filtered selection plus distance, integer or point prompts,
 * then copying polyline vertices into NetTopologySuite coordinate lists for the AGENGINE geometry
 * routines. Results go back as erased entities, new polylines, centered text or a pickfirst
 * selection. Database work runs inside transactions that commit on success and abort when an
 * AutoCAD runtime exception is caught, with the wait cursor shown meanwhile. CriaTexto is the
 * shared helper that places the hectare labels.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.AutoCAD.DatabaseServices;

using NetTopologySuite.Geometries;
using System.Linq;
using DotSpatial.Topology.Operation.Union;
using Teltano;
using AGK_Translation_Loader;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Adds one single-line text to model space of the active drawing in a transaction of its
        /// own and returns its ObjectId. ROTACAO is in radians as DBText expects. When another
        /// transaction is already open, as in GOAEC, this one is nested inside it.
        /// </summary>
        public static ObjectId CriaTexto(string TEXTO, double ALTURA, Point3d POSI, double ROTACAO, TextHorizontalMode TH, TextVerticalMode TV)
        {
            Database acCurDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction acTrans = acCurDB.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl = acTrans.GetObject(acCurDB.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                DBText new_Text = new DBText();
                // Layer, style and other defaults come from the current database settings, and the
                // explicit values below then override height, rotation, text and alignment.
                new_Text.SetDatabaseDefaults();
                new_Text.Rotation = ROTACAO;
                new_Text.Height = ALTURA;
                new_Text.TextString = TEXTO;
                new_Text.VerticalMode = TV;
                new_Text.HorizontalMode = TH;
                // For non-left alignments such as the middle/center modes used by GOAEC,
                // AlignmentPoint rather than Position decides where the text sits.
                new_Text.AlignmentPoint = POSI;
                ObjectId id = acBlkTblRec.AppendEntity(new_Text);
                // Registering the new object with the transaction is needed so that Commit writes
                // it to the database.
                acTrans.AddNewlyCreatedDBObject(new_Text, true);
                acTrans.Commit();
                return id;
            }

        }

        /// <summary>
        /// Thins a selection of point entities by keeping every Nth point in selection order and
        /// erasing the rest. Example with N = 3 and six points: i + 1 runs 1..6, the remainders are
        /// 1,2,0,1,2,0, so the 3rd and 6th points stay and four are erased. N = 1 keeps every point
        /// because every remainder is zero.
        /// </summary>
        [CommandMethod("GOAMO")]
        public void aeAmostragem()
        {
            // Returns without prompting when the license check fails.
            if (LicenseSystem.CheckLogin( ) == false) return;
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = acDoc.Editor;
            Database acCurDB = acDoc.Database;

            // A single-entry filter restricts the selection to POINT entities.
            TypedValue[] acTypValALL = new TypedValue[1];
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValALL);

            PromptSelectionOptions prso = new PromptSelectionOptions();
            prso.MessageForAdding = I18n.TXT("@AGENGINE_044");
            prso.AllowDuplicates = false;
            PromptSelectionResult prSel = ed.GetSelection(prso, acSelFtr);

            if (prSel.Status == PromptStatus.OK)
            {
                PromptIntegerOptions pio = new PromptIntegerOptions(I18n.TXT("@AGENGINE_045"));
                pio.AllowNegative = false;
                // Zero and negatives are rejected at the prompt, so the DivRem below never divides
                // by zero.
                pio.AllowZero = false;
                pio.DefaultValue = 10;
                pio.UseDefaultValue = true;
                PromptIntegerResult dist = ed.GetInteger(pio);

                if (dist.Status == PromptStatus.OK)
                {
                    int distanceFactor = dist.Value;
                    SelectionSet ss = prSel.Value;
                    Cursor.Current = Cursors.WaitCursor;

                    using (Transaction acTrans = acCurDB.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // Which points survive depends on the order of the selection set, not
                            // on their positions.
                            for (int i = 0; i < ss.Count; i++)
                            {
                                int remainD = 0;
                                // A point is kept only when its 1-based position is an exact
                                // multiple of distanceFactor.
                                Math.DivRem(i + 1, distanceFactor, out remainD);
                                if (remainD != 0)
                                {
                                    ObjectId Id = ss.GetObjectIds()[i];
                                    Entity Ent = acTrans.GetObject(Id, OpenMode.ForWrite) as Entity;
                                    if (Ent != null) Ent.Erase();
                                }
                            }
                            // All erasures are committed together. A caught AutoCAD exception
                            // aborts the transaction, so in that case no point is erased.
                            acTrans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                            acTrans.Abort();
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }


        /// <summary>
        /// Finds the selected lightweight polylines that AGENGINE.AGE_IS_LINE_SHORT judges short
        /// against a user distance and leaves them as the pickfirst selection for a following
        /// command. Nothing is erased or changed here.
        /// </summary>
        [CommandMethod("GOSMA")]
        public void aeDelSmall()
        {
            if (LicenseSystem.CheckLogin( ) == false) return;
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = acDoc.Editor;
            Database acCurDB = acDoc.Database;

            TypedValue[] acTypValALL = new TypedValue[1];
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValALL);

            PromptSelectionOptions prso = new PromptSelectionOptions();
            prso.MessageForAdding = "Select Objects:";
            prso.AllowDuplicates = false;
            PromptSelectionResult prSel = ed.GetSelection(prso, acSelFtr);

            if (prSel.Status == PromptStatus.OK)
            {
                PromptDistanceOptions pdo = new PromptDistanceOptions(I18n.TXT("@AGENGINE_043"));
                pdo.AllowNegative = false;
                pdo.AllowZero = false;
                pdo.DefaultValue = 10;
                pdo.UseDefaultValue = true;

                // maxDis is passed unchanged to AGE_IS_LINE_SHORT as the threshold.
                double maxDis = ed.GetDistance(pdo).Value;

                SelectionSet ss = prSel.Value;

                Cursor.Current = Cursors.WaitCursor;

                using (Transaction acTrans = acCurDB.TransactionManager.StartTransaction())
                {
                    try
                    {
                        List<ObjectId> selObjs = new List<ObjectId>();
                        for (int i = 0; i < ss.Count; i++)
                        {
                            ObjectId Id = ss.GetObjectIds()[i];
                            Polyline PLine = acTrans.GetObject(Id, OpenMode.ForWrite) as Polyline;
                            if (PLine != null)
                            {
                                List<Coordinate> coords = new List<Coordinate>();
                                for (int j = 0; j < PLine.NumberOfVertices; j++)
                                {
                                    // Only X and Y of each vertex are copied, so elevation and arc
                                    // bulges are not passed to the engine.
                                    coords.Add(new Coordinate(PLine.GetPoint2dAt(j).X, PLine.GetPoint2dAt(j).Y));
                                }
                                // A closed polyline repeats its first vertex at the end so the
                                // closing segment is in the list; a 4-vertex closed square becomes
                                // 5 coordinates.
                                if (PLine.Closed) coords.Add(coords[0]);
                                if (AGENGINE.AGE_IS_LINE_SHORT(coords, maxDis)) selObjs.Add(PLine.ObjectId);
                            }
                        }
                        // The polylines judged short become the implied selection of the editor.
                        ed.SetImpliedSelection(selObjs.ToArray());
                        acTrans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                        acTrans.Abort();
                    }
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces each selected open polyline with the coordinate list that AGE_EXTEND_CURVE
        /// returns for the given distance and optional reference point. The replacement is drawn on
        /// the original layer.
        /// </summary>
        [CommandMethod("GOEXT")]
        public void aeExtendLines()
        {
            if (LicenseSystem.CheckLogin( ) == false) return;
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = acDoc.Editor;
            Database acCurDB = acDoc.Database;

            ed.WriteMessage(I18n.TXT("@AGENGINE_037"));

            // The filter accepts LWPOLYLINE entities whose group-70 flag is exactly 128 or exactly
            // 0. These are open polylines with or without linetype generation; closed ones, which
            // carry flag bit 1, are excluded.
            TypedValue[] acTypValALL = new TypedValue[7];
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
            acTypValALL.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 128), 3);
            acTypValALL.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 0), 4);
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValALL);

            PromptSelectionResult prSel = ed.GetSelection(acSelFtr);

            if (prSel.Status == PromptStatus.OK)
            {
                PromptDistanceOptions pdo = new PromptDistanceOptions(I18n.TXT("@AGENGINE_046"));
                // Negative distances are allowed and zero is not. The signed value goes unchanged
                // to AGE_EXTEND_CURVE.
                pdo.AllowNegative = true;
                pdo.AllowZero = false;
                pdo.DefaultValue = 10;
                pdo.UseDefaultValue = true;
                PromptDoubleResult PDR = ed.GetDistance(pdo);
                if (PDR.Status == PromptStatus.OK)
                {
                    double maxDis = PDR.Value;
                    SelectionSet ss = prSel.Value;
                    PromptPointOptions ppo = new PromptPointOptions(I18n.TXT("@AGENGINE_047"));
                    // Pressing Enter skips the point. perto then stays at the origin (0,0), and
                    // that origin is passed to the engine as the reference point.
                    ppo.AllowNone = true;
                    PromptPointResult pdr = ed.GetPoint(ppo);

                    Point3d perto = new Point3d(0, 0, 0);

                    if (pdr.Status == PromptStatus.OK) perto = pdr.Value;

                    Cursor.Current = Cursors.WaitCursor;

                    using (Transaction acTrans = acCurDB.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            for (int i = 0; i < ss.Count; i++)
                            {
                                ObjectId Id = ss.GetObjectIds()[i];
                                Polyline PLine = acTrans.GetObject(Id, OpenMode.ForWrite) as Polyline;
                                if (PLine != null)
                                {
                                    // The layer is read before erasing so the replacement can be
                                    // created on the same layer.
                                    String oldLayer = PLine.Layer;
                                    List<Coordinate> coords = new List<Coordinate>();
                                    for (int j = 0; j < PLine.NumberOfVertices; j++)
                                    {
                                        coords.Add(new Coordinate(PLine.GetPoint2dAt(j).X, PLine.GetPoint2dAt(j).Y));
                                    }
                                    // Polylines with fewer than two vertices are left untouched.
                                    if (coords.Count > 1)
                                    {
                                        List<Coordinate> result = AGENGINE.AGE_EXTEND_CURVE(coords, maxDis, new Coordinate(perto.X, perto.Y));
                                        // The source is erased and a new polyline is created from
                                        // the returned coordinates, so the result has a new
                                        // ObjectId. Only vertex XY and the layer name are carried
                                        // into the creation call.
                                        PLine.Erase();
                                        CriaPlineLayer(result, oldLayer, 0, false, 0);
                                    }
                                }
                            }
                            acTrans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                            acTrans.Abort();
                        }
                    }

                    Cursor.Current = Cursors.Default;

                }
            }
        }

        /// <summary>
        /// Splits one polyline at points the user picks. Picks are collected in a loop until Enter
        /// or cancel, and each pick gets a temporary cyan marker at its nearest point on the
        /// polyline. After the loop the markers are erased, and AGE_SPLIT_LS_BYPOINTS cuts the
        /// polyline into pieces drawn on layer 0. The source polyline is left in the drawing.
        /// </summary>
        [CommandMethod("GOSPL")]
        public void aeSplitLines()
        {
            if (LicenseSystem.CheckLogin( ) == false) return;
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = acDoc.Editor;
            Database acCurDB = acDoc.Database;

            ed.WriteMessage(I18n.TXT("@AGENGINE_037"));

            TypedValue[] acTypValALL = new TypedValue[3];
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValALL.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 2);

            PromptSelectionOptions pso1 = new PromptSelectionOptions();
            // SingleOnly ends the selection after one pick, so the set holds one object and index
            // 0 below is valid.
            pso1.SingleOnly = true;

            SelectionFilter acSelFtr = new SelectionFilter(acTypValALL);
            PromptSelectionResult prSel = ed.GetSelection(pso1, acSelFtr);

            if (prSel.Status == PromptStatus.OK)
            {
                SelectionSet ss = prSel.Value;

                List<Coordinate> points_vertz = new List<Coordinate>();
                List<ObjectId> ObjToDelete = new List<ObjectId>();
                List<Coordinate> BaseLine = new List<Coordinate>();

                // Vertices are read in a short transaction of their own. If it fails, BaseLine may
                // stay empty, and the Count check before splitting then skips the split.
                using (Transaction acTrans = acCurDB.TransactionManager.StartTransaction())
                {
                    try
                    {
                        ObjectId Id = ss.GetObjectIds()[0];
                        Polyline PLine = acTrans.GetObject(Id, OpenMode.ForWrite) as Polyline;
                        if (PLine != null)
                        {
                            for (int j = 0; j < PLine.NumberOfVertices; j++)
                            {
                                BaseLine.Add(new Coordinate(PLine.GetPoint2dAt(j).X, PLine.GetPoint2dAt(j).Y));
                            }
                            // A closed polyline repeats its first vertex so the closing segment
                            // can also be split.
                            if (PLine.Closed) BaseLine.Add(BaseLine[0]);
                        }
                        acTrans.Commit();
                    }
                    catch
                    {
                        acTrans.Abort();
                    }
                }

                PromptPointOptions ppo = new PromptPointOptions(I18n.TXT("@AGENGINE_038"));
                ppo.AllowNone = true;
                PromptPointResult pdr = ed.GetPoint(ppo);

                // Any non-OK status ends the picking loop, whether Enter (allowed by AllowNone) or
                // Esc.
                while (pdr.Status == PromptStatus.OK)
                {
                    Point3d pontoPROX = pdr.Value;
                    points_vertz.Add(new Coordinate(pontoPROX.X, pontoPROX.Y));

                    // Only the newest pick is projected, and its closest point on BaseLine is
                    // where the marker goes.
                    Coordinate closestP = AGENGINE.AGE_CLOSEST_POINT(BaseLine, points_vertz.Last());

                    // Each marker is committed in its own transaction so it stays visible while
                    // the next point is picked.
                    using (Transaction acTrans = acCurDB.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            Color CorObjX = Color.FromRgb(0, 255, 255);
                            ObjectId ObjXX = AddDonut(acTrans, new Point2d(closestP.X, closestP.Y), 2, CorObjX, "0");
                            // Marker ids are kept so the markers can be removed once picking ends.
                            ObjToDelete.Add(ObjXX);
                            acTrans.Commit();
                        }
                        catch
                        {
                            acTrans.Abort();
                        }
                    }

                    pdr = ed.GetPoint(ppo);

                }

                // The markers are erased before the pieces are created, so they never take part in
                // the result.
                using (Transaction acTrans = acCurDB.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId idDel in ObjToDelete)
                    {
                        Entity entDel = acTrans.GetObject(idDel, OpenMode.ForWrite) as Entity;
                        if (entDel != null) entDel.Erase();
                    }
                    acTrans.Commit();
                }

                if (BaseLine.Count > 1)
                {
                    // The split uses the raw picked coordinates, not the projected closest points
                    // that the markers showed.
                    List<List<Coordinate>> resp = AGENGINE.AGE_SPLIT_LS_BYPOINTS(BaseLine, points_vertz.ToArray());
                    foreach (List<Coordinate> item in resp)
                    {
                        CriaPlineLayer(item, "0", 0, false, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Labels the areas enclosed by closed boundary polylines and dividing polylines. A modal
        /// dialog supplies the text height and whether to draw the enclosed polygons, and the
        /// command continues only when the dialog's RETURN is 1. AGE_ENCLOSED_AREAS returns
        /// matching lists of polygons and areas, and each polygon gets a centered hectare label at
        /// its centroid.
        /// </summary>
        [CommandMethod("GOAEC")]
        public void aeAEC()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = acDoc.Editor;
            Database acCurDB = acDoc.Database;

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new AEC());

            // The dialog's result is read from the static AGENGINE._aecRet after ShowModalDialog
            // returns.
            if (AGENGINE._aecRet.RETURN == 1)
            {
                double alt_text = AGENGINE._aecRet.HText;
                bool criarpol = AGENGINE._aecRet.CriarPol;

                ed.WriteMessage(I18n.TXT("@AGENGINE_039"));

                // The boundary filter accepts LWPOLYLINE entities whose group-70 flag is exactly 1
                // or 129, meaning closed polylines with or without linetype generation.
                TypedValue[] acTypValBD = new TypedValue[7];
                acTypValBD.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
                acTypValBD.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                acTypValBD.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
                acTypValBD.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 3);
                acTypValBD.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 128 + 1), 4);
                acTypValBD.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
                acTypValBD.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);

                SelectionFilter acSelFtr = new SelectionFilter(acTypValBD);
                PromptSelectionResult prSel = ed.GetSelection(acSelFtr);

                if (prSel.Status == PromptStatus.OK)
                {
                    SelectionSet ss = prSel.Value;

                    ed.WriteMessage(I18n.TXT("@MIDLINES_string1"));

                    // This second selection accepts any LWPOLYLINE, open or closed, as a dividing
                    // line.
                    TypedValue[] acTypValX = new TypedValue[3];
                    acTypValX.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
                    acTypValX.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                    acTypValX.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 2);

                    SelectionFilter acSelFtrX = new SelectionFilter(acTypValX);
                    PromptSelectionResult prSelX = ed.GetSelection(acSelFtrX);

                    if (prSelX.Status == PromptStatus.OK)
                    {
                        SelectionSet ssX = prSelX.Value;

                        Cursor.Current = Cursors.WaitCursor;
                        using (Transaction acTrans = acCurDB.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                List<List<Coordinate>> LS_POL_MAIN = new List<List<Coordinate>>();
                                List<List<Coordinate>> LS_POL_MIDS = new List<List<Coordinate>>();

                                List<List<Coordinate>> ResultsPolS = new List<List<Coordinate>>();
                                List<double> ResultsAreas = new List<double>();

                                for (int i = 0; i < ss.Count; i++)
                                {
                                    ObjectId Id = ss.GetObjectIds()[i];
                                    Polyline PLine = acTrans.GetObject(Id, OpenMode.ForWrite) as Polyline;
                                    List<Coordinate> coords = new List<Coordinate>();
                                    if (PLine != null)
                                    {
                                        for (int j = 0; j < PLine.NumberOfVertices; j++)
                                        {
                                            coords.Add(new Coordinate(PLine.GetPoint2dAt(j).X, PLine.GetPoint2dAt(j).Y));
                                        }
                                        // The first vertex is repeated so every boundary ring is
                                        // explicitly closed.
                                        if (PLine.Closed) coords.Add(new Coordinate(PLine.GetPoint2dAt(0).X, PLine.GetPoint2dAt(0).Y));
                                        // Boundaries need more than two coordinates. A closed
                                        // two-vertex polyline still passes, because the repeated
                                        // vertex gives it three coordinates.
                                        if (coords.Count > 2) LS_POL_MAIN.Add(coords);
                                    }
                                }

                                for (int i = 0; i < ssX.Count; i++)
                                {
                                    ObjectId Id = ssX.GetObjectIds()[i];
                                    Polyline PLine = acTrans.GetObject(Id, OpenMode.ForWrite) as Polyline;
                                    List<Coordinate> coords = new List<Coordinate>();

                                    if (PLine != null)
                                    {
                                        for (int j = 0; j < PLine.NumberOfVertices; j++)
                                        {
                                            coords.Add(new Coordinate(PLine.GetPoint2dAt(j).X, PLine.GetPoint2dAt(j).Y));
                                        }

                                        if (PLine.Closed) coords.Add(new Coordinate(PLine.GetPoint2dAt(0).X, PLine.GetPoint2dAt(0).Y));
                                        // Dividing lines need only two coordinates.
                                        if (coords.Count > 1) LS_POL_MIDS.Add(coords);
                                    }
                                }

                                (ResultsPolS, ResultsAreas) = AGENGINE.AGE_ENCLOSED_AREAS(LS_POL_MAIN, LS_POL_MIDS);

                                // ResultsPolS and ResultsAreas are indexed together, so area i
                                // belongs to polygon i.
                                for (int i = 0; i < ResultsPolS.Count; i++)
                                {

                                    List<Coordinate> polyX = ResultsPolS[i];
                                    // Polygons are drawn on layer 0 only when the dialog option is
                                    // set; the labels are written either way.
                                    if (criarpol)
                                    {
                                        CriaPlineLayer(polyX, "0", 0, true, 0);
                                    }

                                    Coordinate cX = AGENGINE.AGE_CENTROID(polyX);
                                    // The area is divided by 10,000 and suffixed ha, which treats
                                    // drawing units as metres: an area of 25,000 prints as 2.50
                                    // ha. The "0.00" format follows the current culture, so the
                                    // decimal separator may be a comma.
                                    CriaTexto((ResultsAreas[i] / 10000).ToString("0.00") + " ha", alt_text, new Point3d(cX.X, cX.Y, 0), 0, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);

                                }
                                acTrans.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception)
                            {
                                // On an AutoCAD exception the outer transaction is aborted. Labels
                                // created in CriaTexto's nested transactions are rolled back with
                                // it.
                                acTrans.Abort();
                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }
    }
}
