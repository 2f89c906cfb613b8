/*
 * Builds centre lines between neighbouring open polylines, and adds small AutoCAD commands that
 * hand a result to AutoLISP through a symbol. VANTM turns selected lines into polylines, pairs
 * each polyline with its neighbours by drawing a fence across its middle, and runs MidLin on each
 * pair, optionally copying data from the first curve to the new one. The second command pairs
 * consecutive items of the selection directly and runs MidLin with extension turned on. MidLin
 * samples each curve's vertices against the other curve, keeps the midpoints that lie close
 * enough, orders them along the first curve and draws a polyline through them. The remaining
 * commands write a new GUID, a surface elevation, or a lat/lon-or-projected flag into LISP
 * symbols.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.ObjectData;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using System.Windows.Forms;

using System.Collections.Generic;

using Autodesk.AutoCAD.Windows;
using System.Text;
using System.Runtime.InteropServices;
using AGK_Translation_Loader;
using OSGeo.MapGuide;
using Newtonsoft.Json;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using Teltano.Licensing;
using Autodesk.AutoCAD.Colors;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Runs in three phases inside one outer transaction: turn lines into polylines, find
        /// neighbouring pairs, then build one centre line per pair.
        /// </summary>
        [CommandMethod("VANTM")]
        public static void processa_vantm()
        {
            // Get the current document
            Document doc_atual = Application.DocumentManager.MdiActiveDocument;

            Database db = doc_atual.Database;
            Editor ed = doc_atual.Editor;

            // Returns before any dialog or prompt when the license check fails.
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            // The modal dialog hands its results back through static members of VANTM, so RET,
            // ALMAX, ALMIN, SINGLESIDE and COPYKLA are read only after ShowModalDialog returns.
            Application.ShowModalDialog(new VANTM());

            if (VANTM.RET == true)
            {
                var odTablesA = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;

                // Accepts either a LINE, or an LWPOLYLINE whose DXF 70 flag is exactly 0 or
                // exactly 128. Both values leave the closed bit clear. Any other flag combination,
                // such as 129, is rejected.
                TypedValue[] filterlist = new TypedValue[10]
                {
                new TypedValue((int)DxfCode.Operator, "<or"),
                new TypedValue((int)DxfCode.Operator, "<and"),
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.Operator, "<or"),
                new TypedValue((int)DxfCode.PolylineFlag, 0),
                new TypedValue((int)DxfCode.PolylineFlag, 128),
                new TypedValue((int)DxfCode.Operator, "or>"),
                new TypedValue((int)DxfCode.Operator, "and>"),
                new TypedValue((int)DxfCode.Start, "LINE"),
                new TypedValue((int)DxfCode.Operator, "or>")
                };

                SelectionFilter sf = new SelectionFilter(filterlist);

                PromptSelectionResult psr = ed.GetSelection(sf);

                if (psr.Status == PromptStatus.OK)
                {
                    SelectionSet sSet = psr.Value;

                    Transaction trans = db.TransactionManager.StartTransaction();

                    if (VANTM.RET == true)
                    {
                        double ALMAX = VANTM.ALMAX;
                        double ALMIN = VANTM.ALMIN;
                        bool SINGLESIDE = VANTM.SINGLESIDE;
                        bool AGKX = VANTM.COPYKLA;

                        using (Transaction t1 = trans)
                        {
                            try
                            {
                                ObjectIdCollection plCol1 = new ObjectIdCollection();

                                // The progress form is shown modelessly, and its text is refreshed
                                // by hand because the loops run on the UI thread.
                                PARALELISMO dlg = new PARALELISMO();
                                dlg.Show();
                                dlg.txtAndamento.Text = I18n.TXT("@VANTM_string1");
                                dlg.txtAndamento.Refresh();

                                dlg.andamento.Maximum = sSet.Count;
                                dlg.andamento.Minimum = 0;
                                dlg.andamento.Value = 0;
                                for (int i = 0; i < sSet.Count; i++)
                                {
                                    try
                                    {
                                        dlg.andamento.Value = i;

                                        // Opens each entity for write so that a Line can be erased
                                        // once its polyline copy exists.
                                        var obj_nao_dxf_id = sSet[i].ObjectId;
                                        DBObject obj_nao_dxf = trans.GetObject(obj_nao_dxf_id, OpenMode.ForWrite);

                                        // Compares the runtime type's full name, so only an exact
                                        // Line takes this branch. Every other selected entity is
                                        // passed on by id unchanged.
                                        if (obj_nao_dxf.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Line")
                                        {
                                            Line obj_dxf = obj_nao_dxf as Line;

                                            Point3d start = obj_dxf.StartPoint;
                                            Point3d end = obj_dxf.EndPoint;

                                            Point2dCollection plpoints = new Point2dCollection();
                                            plpoints.Add(new Point2d(start.X, start.Y));
                                            plpoints.Add(new Point2d(end.X, end.Y));

                                            // The two-vertex polyline keeps the line's layer, and
                                            // its id replaces the line's id in plCol1. Z values
                                            // are dropped because only X and Y are copied.
                                            obj_nao_dxf_id = CriaPlineLayer(plpoints, obj_dxf.Layer, false);
                                            obj_nao_dxf.Erase();

                                            plCol1.Add(obj_nao_dxf_id);
                                        }
                                        else
                                        {
                                            plCol1.Add(obj_nao_dxf_id);
                                        }
                                    }
                                    catch { }
                                }

                                // SelPLs holds the pairs to process. somaID holds both
                                // concatenations of each pair's handles so that a pair is recorded
                                // only once. For example, handles 2A and 2B store "2A2B" and
                                // "2B2A".
                                List<List<ObjectId>> SelPLs = new List<List<ObjectId>>();
                                List<string> somaID = new List<string>();

                                dlg.txtAndamento.Text = I18n.TXT("@VANTM_string2");
                                dlg.txtAndamento.Refresh();

                                dlg.andamento.Maximum = plCol1.Count;
                                dlg.andamento.Minimum = 0;
                                dlg.andamento.Value = 0;
                                for (int i = 0; i < plCol1.Count; i++)
                                {
                                    try
                                    {
                                        dlg.andamento.Value = i;

                                        Polyline PL1 = trans.GetObject(plCol1[i], OpenMode.ForWrite) as Polyline;
                                        PL1.Id.Handle.ToString();

                                        // Two points 0.001 apart at half the length give the local
                                        // direction at the curve's middle. For a polyline from
                                        // (0,0) to (10,0), these are (5,0) and (4.999,0), and
                                        // Atan2(0, 0.001) is 0.
                                        Point3d findpoint = PL1.GetPointAtDist(PL1.Length / 2.0);
                                        Point3d findpoint2 = PL1.GetPointAtDist(PL1.Length / 2.0 - 0.001);

                                        double angulo = System.Math.Atan2(findpoint.Y - findpoint2.Y, findpoint.X - findpoint2.X);

                                        // The fence runs from a point at the angle plus 90° to a
                                        // point at the angle minus 90°, each passed to PolarPoints
                                        // with distance ALMAX. It therefore crosses the curve at
                                        // its middle and any parallel curves on either side.
                                        Point2d p1 = PolarPoints(new Point2d(findpoint.X, findpoint.Y), angulo + (System.Math.PI / 2.0), ALMAX);
                                        Point2d p2 = PolarPoints(new Point2d(findpoint.X, findpoint.Y), angulo - (System.Math.PI / 2.0), ALMAX);

                                        Point3dCollection fenceverts = new Point3dCollection();
                                        fenceverts.Add(new Point3d(p1.X, p1.Y, 0));
                                        fenceverts.Add(new Point3d(p2.X, p2.Y, 0));

                                        // Lines are no longer needed in this filter because phase
                                        // one already replaced them with polylines.
                                        TypedValue[] filterlist1 = new TypedValue[7]
                                        {
                                        new TypedValue((int)DxfCode.Operator, "<and"),
                                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                                        new TypedValue((int)DxfCode.Operator, "<or"),
                                        new TypedValue((int)DxfCode.PolylineFlag, 0),
                                        new TypedValue((int)DxfCode.PolylineFlag, 128),
                                        new TypedValue((int)DxfCode.Operator, "or>"),
                                        new TypedValue((int)DxfCode.Operator, "and>")
                                        };

                                        SelectionFilter filter = new SelectionFilter(filterlist1);

                                        // Fence selection reports only polylines that this fence
                                        // crosses.
                                        PromptSelectionResult psr1 = ed.SelectFence(fenceverts, filter);

                                        if (psr1.Status == PromptStatus.OK)
                                        {
                                            SelectionSet sSet1 = psr1.Value;
                                            // A result with a single member can only be PL1
                                            // itself, so there is no neighbour to pair with.
                                            if (sSet1.Count > 1)
                                            {
                                                ObjectId plid0 = ObjectId.Null;
                                                bool passou = false;
                                                // Walks the fence result until it finds PL1's own
                                                // entry. It pairs PL1 with the entry just before it
                                                // (plid0), if there is one, and then with the entry
                                                // just after it, and stops there. Entries further
                                                // away are never paired.
                                                for (int i1 = 0; i1 < sSet1.Count; i1++)
                                                {
                                                    ObjectId plid = sSet1[i1].ObjectId;
                                                    if (passou == true)
                                                    {
                                                        // When the pair with the next entry is already
                                                        // known, the loop stops without adding it again.
                                                        if (somaID.Contains(PL1.Id.Handle.ToString() + plid.Handle.ToString()))
                                                        {
                                                            break;
                                                        }
                                                        if (somaID.Contains(plid.Handle.ToString() + PL1.Id.Handle.ToString()))
                                                        {
                                                            break;
                                                        }
                                                        somaID.Add(PL1.Id.Handle.ToString() + plid.Handle.ToString());
                                                        somaID.Add(plid.Handle.ToString() + PL1.Id.Handle.ToString());
                                                        SelPLs.Add(new List<ObjectId> { plCol1[i], plid });
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // Handles are compared as strings, so PL1 is
                                                        // recognised by identity rather than by geometry.
                                                        if (plid.Handle.ToString() == PL1.Id.Handle.ToString())
                                                        {
                                                            // plid0 is still null when PL1 is the first entry,
                                                            // and then only the following neighbour can be
                                                            // paired.
                                                            if (plid0 != ObjectId.Null)
                                                            {
                                                                if (!somaID.Contains(PL1.Id.Handle.ToString() + plid0.Handle.ToString()))
                                                                {
                                                                    if (!somaID.Contains(plid0.Handle.ToString() + PL1.Id.Handle.ToString()))
                                                                    {
                                                                        somaID.Add(PL1.Id.Handle.ToString() + plid0.Handle.ToString());
                                                                        somaID.Add(plid0.Handle.ToString() + PL1.Id.Handle.ToString());
                                                                        SelPLs.Add(new List<ObjectId> { plCol1[i], plid0 });
                                                                    }
                                                                }
                                                            }
                                                            passou = true;
                                                        }
                                                    }
                                                    // Remembers the current entry so the next iteration
                                                    // can pair back to it.
                                                    plid0 = plid;
                                                }
                                            }
                                        }
                                    }
                                    catch { }
                                }

                                dlg.txtAndamento.Text = I18n.TXT("@VANTM_string3");
                                dlg.txtAndamento.Refresh();

                                dlg.andamento.Maximum = SelPLs.Count;
                                dlg.andamento.Minimum = 0;
                                dlg.andamento.Value = 0;
                                // Here the progress value is increased before each pair, so it
                                // reaches Maximum on the last pair.
                                foreach (var col in SelPLs)
                                {
                                    dlg.andamento.Value = dlg.andamento.Value + 1;
                                    List<string> AGKXDATA = new List<string>();
                                    if (AGKX == true)
                                    {
                                        // Reads the data from the first curve of the pair before
                                        // the centre line exists, so it can be written to the new
                                        // entity afterwards.
                                        AGKXDATA = Get_AGKXData(col[0]);
                                    }

                                    // ALMIN is passed as MidLin's minimum gap, so a pair whose
                                    // closest sample is nearer than ALMIN produces no line.
                                    // Extension is off here.
                                    var MidLineID = MidLin(col[0], col[1], ALMAX, ALMIN, false, SINGLESIDE);

                                    // A null id means MidLin built nothing or rejected the pair,
                                    // and then no data is copied.
                                    if (MidLineID != ObjectId.Null)
                                    {
                                        if (AGKX == true)
                                        {
                                            Set_AGKXData(MidLineID, AGKXDATA);
                                        }
                                    }
                                }

                                // The progress form is closed before the commit, so the drawing
                                // only changes once every pair has been processed.
                                dlg.Close();
                                trans.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                // Only AutoCAD runtime exceptions are caught here. The message is
                                // shown and the whole transaction is aborted, which also discards
                                // the line conversions and every centre line.
                                MessageBox.Show(ex.Message);
                                trans.Abort();
                            }
                        }
                    }

                    return;
                }
                else return;
            }
        }

        /// <summary>
        /// Unlike VANTM, this command takes its pairs from the order of the selection set rather
        /// than from a fence search. It calls MidLin with extension on and no minimum gap.
        /// </summary>
        [CommandMethod("k601211n")]
        public static void processa_colhedora_2L()
        {
            // Get the current document
            Document doc_atual = Application.DocumentManager.MdiActiveDocument;

            Database db = doc_atual.Database;
            Editor ed = doc_atual.Editor;

            ed.WriteMessage(I18n.TXT("@CO2_string1"));

            var odTablesA = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;

            // The filter matches VANTM's, but the entities are handed to MidLin without any
            // conversion. A selected LINE fails MidLin's cast to Polyline, and no line is built
            // for that pair.
            TypedValue[] filterlist = new TypedValue[10]
            {
            new TypedValue((int)DxfCode.Operator, "<or"),
            new TypedValue((int)DxfCode.Operator, "<and"),
            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
            new TypedValue((int)DxfCode.Operator, "<or"),
            new TypedValue((int)DxfCode.PolylineFlag, 0),
            new TypedValue((int)DxfCode.PolylineFlag, 128),
            new TypedValue((int)DxfCode.Operator, "or>"),
            new TypedValue((int)DxfCode.Operator, "and>"),
            new TypedValue((int)DxfCode.Start, "LINE"),
            new TypedValue((int)DxfCode.Operator, "or>")
            };

            SelectionFilter sf = new SelectionFilter(filterlist);

            PromptSelectionResult psr = ed.GetSelection(sf);

            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet sSet = psr.Value;

                // STEP is read from an AutoLISP symbol and sets how many extra entities are
                // skipped between pairs.
                int step = Convert.ToInt32(doc_atual.GetLispSymbol("STEP").ToString());

                // Zero and negative distances are refused, and the default of 2 applies when the
                // user just presses Enter.
                PromptDistanceOptions pDisOpt = new PromptDistanceOptions(I18n.TXT("@CO2_string2"));
                pDisOpt.AllowNegative = false;
                pDisOpt.AllowZero = false;
                pDisOpt.AllowArbitraryInput = true;
                pDisOpt.DefaultValue = 2;

                PromptDoubleResult pDouRet = doc_atual.Editor.GetDistance(pDisOpt);

                if (pDouRet.Status == PromptStatus.OK)
                {
                    double ALMAX = pDouRet.Value;

                    bool SINGLESIDE = false;
                    // A Yes answer restricts sampling to the first curve of each pair.
                    if (MessageBox.Show(I18n.TXT("@CO2_string3"),
                        I18n.TXT("@CO2_string4"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SINGLESIDE = true;
                    }

                    Transaction trans = db.TransactionManager.StartTransaction();

                    using (Transaction t1 = trans)
                    {
                        try
                        {
                            ObjectIdCollection plCol1 = new ObjectIdCollection();
                            List<ObjectIdCollection> SelieisL = new List<ObjectIdCollection>();

                            int i = 1;
                            // With step 0 the pairs are (0,1), (1,2), (2,3) and so on. With step
                            // 1, i takes 1, 3, 5, giving (0,1), (2,3), (4,5). A selection of fewer
                            // than two items creates nothing.
                            while (i < sSet.Count)
                            {
                                ObjectId id1 = sSet[i - 1].ObjectId;
                                ObjectId id2 = sSet[i].ObjectId;
                                // The returned id is not used here, and rejected pairs are simply
                                // skipped.
                                MidLin(id1, id2, ALMAX, 0, true, SINGLESIDE);
                                i += 1 + step;
                            }

                            trans.Commit();
                        }
                        catch
                        {
                            // Any exception is swallowed, and the abort drops every centre line
                            // made by earlier pairs.
                            trans.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the new centre line's id, or ObjectId.Null when either id is not a Polyline,
        /// when the gap check fails, or when too few usable midpoints remain. ALM limits how far
        /// apart the two curves may be at a sample. ALP, when positive, is the smallest closest
        /// distance allowed. EXTEND rebuilds samples whose projection falls on an end of the other
        /// curve.
        /// </summary>
        public static ObjectId MidLin(ObjectId idPL1, ObjectId idPL2, double ALM, double ALP, bool EXTEND, bool SINGLESIDE = false)
        {
            // Get the current document
            Document doc_atual = Application.DocumentManager.MdiActiveDocument;

            Editor ed = doc_atual.Editor;
            Database db = doc_atual.Database;

            ObjectId plm_id = ObjectId.Null;

            // MidLin runs its own transaction, even when the caller already has one open. Its
            // commit only becomes permanent if the outer transaction also commits.
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // The `as` casts give null for non-polyline entities, and then the whole
                    // sampling block is skipped.
                    Polyline PL1 = trans.GetObject(idPL1, OpenMode.ForWrite) as Polyline;
                    Polyline PL2 = trans.GetObject(idPL2, OpenMode.ForWrite) as Polyline;

                    // The centre line is always created on layer 0, whatever the source layers
                    // are.
                    string layerpl1 = "0";

                    double DistMin = Double.MaxValue;

                    List<List<double>> Dists = new List<List<double>>();

                    // At the first and last vertex, the sample is moved 0.1 along the curve from
                    // the end. The flags make each end substitution happen at most once per loop.
                    bool PASS1 = true, PASS2 = true;
                    if (PL1 != null && PL2 != null)
                    {
                        // A failure at any sample ends this loop through the catch's break, so
                        // only the samples gathered before the failure are used.
                        for (int i = 0; i < PL1.NumberOfVertices; i++)
                        {
                            try
                            {
                                Point3d ptpl1 = PL1.GetPoint3dAt(i);
                                if (i == PL1.NumberOfVertices - 1 & PASS1)
                                {
                                    ptpl1 = PL1.GetPointAtDist(PL1.Length - 0.1);
                                    i = PL1.NumberOfVertices - 1;
                                    PASS1 = false;
                                }
                                if (i == 0 & PASS2)
                                {
                                    ptpl1 = PL1.GetPointAtDist(0.1);
                                    i = 0;
                                    PASS2 = false;
                                }

                                // Projects the sample onto PL2 with extension, so the foot may lie
                                // beyond PL2's ends. pct is the midpoint of the sample and its
                                // foot.
                                Point3d pplm = PL2.GetClosestPointTo(ptpl1, true);

                                Point3d pct = new Point3d((ptpl1.X + pplm.X) / 2.0, (ptpl1.Y + pplm.Y) / 2.0, 0);

                                double dist = ptpl1.DistanceTo(pplm);

                                // DistMin keeps the smallest sample-to-foot distance on the PL1
                                // pass, and only this pass feeds the ALP check.
                                if (dist < DistMin)
                                {
                                    DistMin = dist;
                                }

                                if (EXTEND == true)
                                {
                                    // Within 0.11 of one of PL2's end points counts as the foot
                                    // landing at that end. The 0.1 end offsets above are designed
                                    // to fall within this tolerance.
                                    if (pplm.DistanceTo(PL2.StartPoint) < 0.11 || pplm.DistanceTo(PL2.EndPoint) < 0.11)
                                    {
                                        // Builds a substitute foot: twice the distance from the
                                        // midpoint to PL1 becomes the new gap. The direction from
                                        // PL1's closest point towards the old midpoint is passed
                                        // to PolarPoints, and the midpoint is then recomputed.
                                        Point3d iiip = PL1.GetClosestPointTo(pct, true);
                                        dist = iiip.DistanceTo(pct) * 2.0;
                                        double angulo = System.Math.Atan2(pct.Y - iiip.Y, pct.X - iiip.X);
                                        Point2d pplm2 = PolarPoints(new Point2d(ptpl1.X, ptpl1.Y), angulo, dist);
                                        pplm2 = PolarPoints(new Point2d(ptpl1.X, ptpl1.Y), angulo, dist);
                                        pplm = new Point3d(pplm2.X, pplm2.Y, 0);
                                        pct = new Point3d((ptpl1.X + pplm.X) / 2.0, (ptpl1.Y + pplm.Y) / 2.0, 0);
                                    }
                                }

                                // Samples whose gap exceeds four times ALM are dropped. With ALM =
                                // 2, gaps up to 8 are kept.
                                if (dist <= ALM * 4.0)
                                {
                                    // The sort key is the parameter on PL1 of the point nearest
                                    // the midpoint, so that midpoints can be ordered along PL1.
                                    double dis1 = PL1.GetParameterAtPoint(PL1.GetClosestPointTo(pct, false));
                                    Dists.Add(new List<double> { dis1, pct.X, pct.Y });
                                }
                            }
                            catch { break; }
                        }

                        // The pair is rejected only when ALP is positive. The return leaves the
                        // using block without a commit, so this transaction's changes are
                        // discarded.
                        if (ALP > 0)
                        {
                            if (DistMin < ALP)
                            {
                                return ObjectId.Null;
                            }
                        }

                        // When both sides are used, PL2's vertices are sampled against PL1 the
                        // same way. This adds midpoints where PL2 has vertices and PL1 has none.
                        if (SINGLESIDE == false)
                        {
                            PASS1 = true; PASS2 = true;

                            for (int i = 0; i < PL2.NumberOfVertices; i++)
                            {
                                try
                                {
                                    Point3d ptpl = PL2.GetPoint3dAt(i);
                                    if (i == PL2.NumberOfVertices - 1 & PASS1)
                                    {
                                        ptpl = PL2.GetPointAtDist(PL2.Length - 0.1);
                                        i = PL2.NumberOfVertices - 1;
                                        PASS1 = false;
                                    }
                                    if (i == 0 & PASS2)
                                    {
                                        ptpl = PL2.GetPointAtDist(0.1);
                                        i = 0;
                                        PASS2 = false;
                                    }

                                    // The roles are swapped here: pct is PL2's sample projected
                                    // onto PL1, and pct1 is the midpoint.
                                    Point3d pct = PL1.GetClosestPointTo(ptpl, true);

                                    Point3d pct1 = new Point3d((ptpl.X + pct.X) / 2.0, (ptpl.Y + pct.Y) / 2.0, 0);

                                    double dist = ptpl.DistanceTo(pct);

                                    if (EXTEND == true)
                                    {
                                        if (pct.DistanceTo(PL1.StartPoint) < 0.11 || pct.DistanceTo(PL1.EndPoint) < 0.11)
                                        {
                                            Point3d iiip = PL2.GetClosestPointTo(pct1, true);
                                            dist = iiip.DistanceTo(pct1) * 2.0;
                                            double angulo = System.Math.Atan2(pct1.Y - iiip.Y, pct1.X - iiip.X);
                                            Point2d pplm2 = PolarPoints(new Point2d(ptpl.X, ptpl.Y), angulo, dist);
                                            pplm2 = PolarPoints(new Point2d(ptpl.X, ptpl.Y), angulo, dist);
                                            pct = new Point3d(pplm2.X, pplm2.Y, 0);
                                            pct1 = new Point3d((ptpl.X + pct.X) / 2.0, (ptpl.Y + pct.Y) / 2.0, 0);
                                        }
                                    }

                                    if (dist <= ALM * 4.0)
                                    {
                                        // Even for PL2's samples the key is still a PL1 parameter,
                                        // so midpoints from both passes interleave in one order
                                        // along PL1.
                                        double dis1 = PL1.GetParameterAtPoint(PL1.GetClosestPointTo(pct1, false));
                                        Dists.Add(new List<double> { dis1, pct1.X, pct1.Y });
                                    }
                                }
                                catch { break; }
                            }
                        }

                        // Midpoints are ordered by their PL1 parameter. Samples with equal keys
                        // stay in insertion order, because OrderBy is a stable sort.
                        var SORT = Dists.OrderBy(list => list[0]);

                        Point2dCollection mliverts = new Point2dCollection();
                        foreach (var list in SORT)
                        {
                            mliverts.Add(new Point2d(list[1], list[2]));

                        }

                        if (mliverts.Count > 1)
                        {

                            // Keeps a point only when it lies more than 0.5 from the last point
                            // kept. For points at x = 0, 0.3 and 0.7, this keeps 0 and 0.7.
                            Point2dCollection mliverts1 = new Point2dCollection();
                            mliverts1.Add(mliverts[0]);
                            for (int i = 1; i < mliverts.Count; i++)
                            {
                                Point2d ant = mliverts1[mliverts1.Count - 1];
                                if (ant.GetDistanceTo(mliverts[i]) > 0.5)
                                {
                                    mliverts1.Add(mliverts[i]);
                                }
                            }

                            if (mliverts1.Count > 1)
                            {
                                Point2d p1 = mliverts1[0];

                                // A polyline is created only if at least two points survive and
                                // its first and last points are more than 0.1 apart.
                                if (p1.GetDistanceTo(mliverts1[mliverts1.Count - 1]) > 0.1)
                                {
                                    plm_id = CriaPlineLayer(mliverts1, layerpl1, false);
                                }
                            }
                        }
                    }

                    // The commit runs even when no polyline was created. Any System.Exception
                    // aborts and leaves plm_id as set before the failure.
                    trans.Commit();
                }
                catch (System.Exception)
                {
                    trans.Abort();
                }
            }
            // The caller uses a null result to skip copying data.
            return plm_id;
        }


        /// <summary>
        /// Gives AutoLISP a fresh identifier through the AGKUUID symbol.
        /// </summary>
        [CommandMethod("UUID")]
        public static void agkuuid()
        {
            // Get the current document
            Document doc_atual = Application.DocumentManager.MdiActiveDocument;

            try
            {
                // ToString uses the default format of 32 hex digits in hyphenated groups. On
                // failure, the symbol receives the literal text ERROR instead.
                System.Guid MyGuid = System.Guid.NewGuid();
                doc_atual.SetLispSymbol("AGKUUID", MyGuid.ToString());
            }
            catch
            {
                doc_atual.SetLispSymbol("AGKUUID", "ERROR");
            }
        }

        /// <summary>
        /// Puts a surface elevation at a picked point into the LISP symbol TEMP, or 0 when it
        /// cannot be found.
        /// </summary>
        [CommandMethod("K3135")]
        public static void agkelev()
        {
            // Get the current document
            Document doc_atual = Application.DocumentManager.MdiActiveDocument;

            try
            {
                Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;


                Autodesk.AutoCAD.EditorInput.PromptPointResult pPtRes;


                Autodesk.AutoCAD.EditorInput.PromptPointOptions pPtOpts = new Autodesk.AutoCAD.EditorInput.PromptPointOptions("");

                // Only a cancelled prompt ends the command early. Other statuses carry on to the
                // elevation lookup.
                pPtOpts.AllowNone = true;

                pPtRes = doc_atual.Editor.GetPoint(pPtOpts);
                if (pPtRes.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Cancel)
                {
                    return;
                }
                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = db.TransactionManager.StartTransaction())
                {
                    // Always uses the first surface in the Civil 3D document. With no surfaces,
                    // the index throws, and the outer catch writes 0.
                    Autodesk.AutoCAD.DatabaseServices.ObjectId id = CivilApplication.ActiveDocument.GetSurfaceIds()[0];
                    // A surface that is not a TinSurface casts to null. The elevation call then
                    // throws, and the inner catch writes 0.
                    TinSurface sup = trans.GetObject(id, OpenMode.ForRead) as TinSurface;

                    double Elev = 0;
                    try
                    {
                        // The lookup also throws for a point outside the surface, and the inner
                        // catch then writes 0 as well.
                        Elev = sup.FindElevationAtXY(pPtRes.Value.X, pPtRes.Value.Y);
                        doc_atual.SetLispSymbol("TEMP", Elev);
                    }
                    catch
                    {
                        doc_atual.SetLispSymbol("TEMP", 0);

                    }
                }
            }
            catch
            {
                // TEMP is stored as a number, 0, on every failure path, the same type as a found
                // elevation.
                doc_atual.SetLispSymbol("TEMP", 0);
            }
        }
        /// <summary>
        /// Sets AGKCOORDS to GEO when the file's projection is latitude/longitude, and to PROJ
        /// otherwise.
        /// </summary>
        [CommandMethod("AGKCSYS")]
        public static void checa_ll_utm()
        {
            try
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;

                // Spaces are allowed so that a file path containing blanks can be typed in full.
                PromptStringOptions optsd = new PromptStringOptions("\nLOCAL: ");
                optsd.AllowSpaces = true;
                PromptResult pr = doc.Editor.GetString(optsd);

                Cursor.Current = Cursors.WaitCursor;
                // DotSpatial opens the file at the entered path to read its projection. The wait
                // cursor covers the time this takes.
                var xx = DotSpatial.Data.FeatureSet.Open(pr.StringResult);
                Cursor.Current = Cursors.Default;
                if (xx.Projection.IsLatLon)
                {
                    doc.SetLispSymbol("AGKCOORDS", "GEO");
                }
                else
                {
                    doc.SetLispSymbol("AGKCOORDS", "PROJ");
                }
            }
            catch
            {

            }
        }
    }
}
