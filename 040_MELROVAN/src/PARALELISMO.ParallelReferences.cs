/*
 * Finds and marks groups of neighbouring lightweight polylines in the active drawing and changes
 * how they display. Pega_Vizinhos grows a set of neighbours by recursive fence selections that
 * zig-zag across each polyline, adding ids to the shared static list PROCESSADOS, which
 * Auto_Paralelas_LOC then colours red. Encontra_Paralelas_LOC steps outward perpendicular to one
 * polyline in both directions, hopping from each polyline it hits to the next, and gives every
 * STEP-th one a heavier lineweight inside the caller's transaction. The other commands set or
 * clear that lineweight on a manual selection, test fence selection interactively, and move
 * selected points onto a Civil 3D TIN surface.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map;


namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {

        /// <summary>
        /// Colours the chain of neighbouring polylines reached from one picked LWPOLYLINE red. The
        /// work is done in two passes: first the recursive search fills PROCESSADOS, then a single
        /// transaction recolours every id in it.
        /// </summary>
        public static void Auto_Paralelas_LOC()
        {

            Document DOC = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = DOC.Editor;
            Database db = DOC.Database;

            // With a single condition between them, the "<or" and "or>" operators have no effect,
            // so the filter simply admits LWPOLYLINE entities.
            TypedValue[] acTypValAr = new TypedValue[3];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<or"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "or>"), 2);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

            ed.WriteMessage("\nSelecione uma linha: ");

            // acSSPrompt is a class-level field that the other commands in this class also
            // overwrite. The result is stored there rather than in a local variable.
            acSSPrompt = ed.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                List<ObjectId> IDS = acSSPrompt.Value.GetObjectIds().ToList();
                // Only the first selected entity seeds the search, and any further picks are
                // ignored.
                ObjectId OID = acSSPrompt.Value.GetObjectIds()[0];

                // The search uses a fixed spacing of 1.5. The seed is appended to PROCESSADOS only
                // after the recursion returns.
                Pega_Vizinhos(1.5, OID, db, ed);

                PROCESSADOS.Add(OID);

                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        // This method only appends to PROCESSADOS, so the loop recolours whatever
                        // the list holds at this point. ACI index 1 is red.
                        for (int i = 0; i < PROCESSADOS.Count; i++)
                        {
                            Polyline P = tr.GetObject(PROCESSADOS[i], OpenMode.ForWrite) as Polyline;
                            P.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                        }

                        tr.Commit();
                    }
                    catch
                    {
                        // Any exception is swallowed here, and the abort discards every colour
                        // change made in this transaction together.
                        tr.Abort();
                    }
                }

            }


        }


        /// <summary>
        /// Collects the polylines found within about SPC + 0.1 on either side of OID into
        /// PROCESSADOS, then recurses into each newly found one. Each level opens and closes its
        /// own transaction before it recurses.
        /// </summary>
        public static void Pega_Vizinhos(double SPC,ObjectId OID,Database db,Editor ed)
        {

            List<ObjectId> IDS = new List<ObjectId>();
            TypedValue[] acTypValAr = new TypedValue[3];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<or"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "or>"), 2);
            SelectionFilter SSFilter = new SelectionFilter(acTypValAr);

            Transaction tr = db.TransactionManager.StartTransaction();
            using (tr)
            {
                try
                {
                    // The full type name must match exactly, so only the lightweight Polyline
                    // class passes, not 2D or 3D polylines. Inside the same transaction, the later
                    // ForRead open returns the same object.
                    if (tr.GetObject(OID, OpenMode.ForWrite).GetType().ToString()== "Autodesk.AutoCAD.DatabaseServices.Polyline")
                    {
                        Polyline P = tr.GetObject(OID, OpenMode.ForRead) as Polyline;
                        if (P != null)
                        {
                            Point3dCollection pts = new Point3dCollection();
                            int Z = 1;
                            // The samples start at 0.05 and step by one tenth of the length while
                            // staying below Length − 0.05. For example, with Length = 10 the
                            // samples fall at 0.05, 1.05, …, 9.05, giving ten fence points.
                            // Stepping stops before the end so that i + 0.05 stays on the curve.
                            for (double i=0.05; i<(P.Length - 0.05);i+=((P.Length) / 10))
                            {
                                // Z flips at every sample, starting at −1, so consecutive fence
                                // points land on opposite sides of the polyline.
                                Z = -Z;
                                Point3d pt = P.GetPointAtDist(i);
                                Point3d pt_ = P.GetPointAtDist(i + 0.05);
                                // This is the angle pointing from the point 0.05 further along
                                // back toward pt, i.e. against the direction of travel. Adding π/2
                                // turns it into a normal to the polyline.
                                double minAngVert = (Math.Atan2(pt.Y - pt_.Y, pt.X - pt_.X));
                                // With SPC = 1.5, each point sits 1.6 units off the polyline,
                                // alternately left and right.
                                Point2d curveptSP = PolarPoints(new Point2d(pt.X, pt.Y), minAngVert + (Math.PI / 2), (((SPC + 0.1) * Z)));
                                pts.Add(new Point3d(curveptSP.X, curveptSP.Y, 0));

                            }
                            // Because the points alternate sides, every fence segment crosses the
                            // polyline diagonally. Any LWPOLYLINE cut by these segments within the
                            // 1.6 band is selected.
                            PromptSelectionResult psr = ed.SelectFence(pts, SSFilter);
                            if (psr.Status == PromptStatus.OK)
                            {
                                IDS = psr.Value.GetObjectIds().ToList();

                            }

                        }
                    }  
                    // Nothing is modified here, so the commit only ends the read transaction.
                    tr.Commit();
                }
                catch
                {
                    // If an exception occurs before the fence result is stored, IDS stays empty
                    // and the search ends at this polyline.
                    tr.Abort();
                }
            }
            // Recursion starts only after the transaction is disposed. Checking PROCESSADOS before
            // adding an id keeps the search from revisiting polylines, so loops among neighbours
            // terminate. The recursive calls always use 1.5 rather than SPC.
            foreach (ObjectId val in IDS)
            {
                if (!(PROCESSADOS.Contains(val)))
                {
                    PROCESSADOS.Add(val);
                    Pega_Vizinhos(1.5, val, db, ed);
                }
            }

        }
        /// <summary>
        /// Starting from the point on OID nearest PT, this method walks perpendicular to the
        /// polyline on both sides, chaining from each hit polyline to the next, and sets
        /// lineweights by position in each chain. It writes through the caller's transaction and
        /// never commits, so the caller must commit for the changes to persist.
        /// </summary>
        public static void Encontra_Paralelas_LOC(Transaction tr,ObjectId OID,Point3d PT, Editor ed,double SPC,int STEP)
        {
            TypedValue[] acTypValAr = new TypedValue[3];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<or"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "or>"), 2);
            SelectionFilter SSFilter = new SelectionFilter(acTypValAr);

            if (tr.GetObject(OID, OpenMode.ForWrite).GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
            {

                ObjectId OID_ = OID;
                Polyline P = tr.GetObject(OID_, OpenMode.ForRead) as Polyline;
                // Polylines containing arc segments are rejected before anything is changed, and
                // the method returns after the warning.
                if (!(P.IsOnlyLines))
                {
                    MessageBox.Show("Foram detectadas polilinhas com arcos.\nRode o comando AR2RE no projeto antes de usar este comando.", "Poliarcos Detectados", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // With extend set to false, the projected point stays on the polyline itself.
                Point3d nLOC = P.GetClosestPointTo(PT, false);
                Point3d nLOC_0 = nLOC;
                Point3d cLOC = nLOC;
                // The direction is measured over the 0.05 of polyline following the nearest point.
                // This one angle is reused for every probe in both walks.
                Point3d cpt_ = P.GetPointAtDist(P.GetDistAtPoint(nLOC) + 0.05);
                double minAngVert = (Math.Atan2(cLOC.Y - cpt_.Y, cLOC.X - cpt_.X)); ;
                List<ObjectId> selP = new List<ObjectId>() { OID };
                // Polylines of length 0.5 or less are left untouched.
                if (P!=null && P.Length>0.5)
                {

                    //pra cima - direita
                    int i = 0;
                    // Each iteration hops to one more polyline. The cap of 1000 bounds the walk if
                    // probes keep finding something.
                    while (i<1000)
                    {
                        
                        cLOC = nLOC;
                        // The probe segment runs along the normal from 0.05 to SPC + 0.5 away from
                        // the current point; for SPC = 1.5 that is 0.05 to 2.0. Starting slightly
                        // off the current point keeps the segment from touching the polyline it
                        // starts on.
                        Point2d curveptSP = PolarPoints(new Point2d(cLOC.X, cLOC.Y), minAngVert + (Math.PI / 2), (0.05));
                        Point2d curveptEP = PolarPoints(new Point2d(cLOC.X, cLOC.Y), minAngVert + (Math.PI / 2), (((SPC + 0.5))));

                        Point3dCollection pts = new Point3dCollection();
                        pts.Add(new Point3d(curveptSP.X, curveptSP.Y, 0));
                        pts.Add(new Point3d(curveptEP.X, curveptEP.Y, 0));

                        PromptSelectionResult psr = ed.SelectFence(pts, SSFilter);
                        if (psr.Status == PromptStatus.OK)
                        {
                            // The first entity in the fence result is taken as the next polyline
                            // in the chain.
                            OID_ = psr.Value[0].ObjectId;
                            P = tr.GetObject(OID_, OpenMode.ForRead) as Polyline;
                            if (!(P.IsOnlyLines))
                            {
                                MessageBox.Show("Foram detectadas polilinhas com arcos.\nRode o comando AR2RE no projeto antes de usar este comando.", "Poliarcos Detectados", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            selP.Add(OID_);
                            // The next probe starts at the point on the new polyline closest to
                            // the previous probe origin. The angle is not recomputed, so every
                            // probe keeps the seed's normal direction.
                            nLOC = P.GetClosestPointTo(nLOC, false);
                        }
                        else
                        {
                            break;
                        }
                        i ++;
                    }

                    //pra baixo - esquerda
                    OID_ = OID;
                    P = tr.GetObject(OID_, OpenMode.ForRead) as Polyline;
                    nLOC = nLOC_0;
                    i = 0;
                    // This list also begins with the seed, so the seed is index 0 in both lists.
                    List<ObjectId> selP_1 = new List<ObjectId>() { OID };
                    while (i < 1000)
                    {

                        cLOC = nLOC;
                        Point2d curveptSP = PolarPoints(new Point2d(cLOC.X, cLOC.Y), minAngVert - (Math.PI / 2), (0.05));
                        Point2d curveptEP = PolarPoints(new Point2d(cLOC.X, cLOC.Y), minAngVert - (Math.PI / 2), (((SPC + 0.5))));

                        Point3dCollection pts = new Point3dCollection();
                        pts.Add(new Point3d(curveptSP.X, curveptSP.Y, 0));
                        pts.Add(new Point3d(curveptEP.X, curveptEP.Y, 0));

                        PromptSelectionResult psr = ed.SelectFence(pts, SSFilter);
                        if (psr.Status == PromptStatus.OK)
                        {
                            OID_ = psr.Value[0].ObjectId;
                            P = tr.GetObject(OID_, OpenMode.ForRead) as Polyline;
                            if (!(P.IsOnlyLines))
                            {
                                MessageBox.Show("Foram detectadas polilinhas com arcos.\nRode o comando AR2RE no projeto antes de usar este comando.", "Poliarcos Detectados", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            selP_1.Add(OID_);
                            nLOC = P.GetClosestPointTo(nLOC, false);
                        }
                        else
                        {
                            break;
                        }
                        i++;
                    }
                    // With integer division, i_/STEP*STEP equals i_ only when i_ is a multiple of
                    // STEP. For STEP = 3, indices 0, 3, 6… get 0.50 mm and indices 1, 2, 4, 5… get
                    // the default weight.
                    for (int i_ = 0; i_ < selP.Count;i_++)
                    {
                        P = tr.GetObject(selP[i_], OpenMode.ForWrite) as Polyline;
                        if (i_/STEP*STEP==i_)
                        {
                            P.LineWeight = LineWeight.LineWeight050;
                        }
                        else
                        {
                            P.LineWeight = LineWeight.ByLineWeightDefault;
                        }

                    }
                    // Counting restarts at the seed on this side, so heavy lines fall at the same
                    // spacing in both directions.
                    for (int i_ = 0; i_ < selP_1.Count; i_++)
                    {
                        P = tr.GetObject(selP_1[i_], OpenMode.ForWrite) as Polyline;
                        if (i_ / STEP * STEP == i_)
                        {
                            P.LineWeight = LineWeight.LineWeight050;
                        }
                        else
                        {
                            P.LineWeight = LineWeight.ByLineWeightDefault;
                        }

                    }

                }

            }

    }

        /// <summary>
        /// Applies the every-STEP-th heavy lineweight to a manual selection, ordered by position in
        /// the selection set.
        /// </summary>
        public static void adicionar_referencias_manuais(int STEP)
        {

            Document DOC = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = DOC.Editor;
            Database db = DOC.Database;

            // The lock lets the transaction write to the database when this is called from outside
            // a registered command.
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {

                TypedValue[] acTypValAr = new TypedValue[1];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);


                // The selection is taken without a filter, so any entity can be picked.
                // Non-polylines become null through the cast below and are skipped.
                acSSPrompt = ed.GetSelection();

                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;

                    Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId OID = acSSet.GetObjectIds()[i];
                                Polyline P = tr.GetObject(OID, OpenMode.ForWrite) as Polyline;
                                if (P != null)
                                {
                                    // i counts every selected entity, including skipped
                                    // non-polylines, so those still take up positions in the STEP
                                    // pattern. With STEP = 2, entries 0, 2, 4… get 0.50 mm.
                                    if (i / STEP*STEP==i)
                                    {
                                        P.LineWeight = LineWeight.LineWeight050;
                                    }
                                    else
                                    {
                                        P.LineWeight = LineWeight.ByLineWeightDefault;
                                    }
                                   
                                }

                            }
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            MessageBox.Show((ex.Message).ToString());
                            tr.Abort();
                        }
                    }

                    ed.UpdateScreen();
                }

                Cursor.Current = Cursors.Default;
            }
            // This runs after the document lock is released, whether or not the selection
            // succeeded.
            ZLOC.Seleciona_Proximidade();

        }
        /// <summary>
        /// Resets the lineweight of every selected polyline to the default, undoing the heavy
        /// marking.
        /// </summary>
        public static void remover_referencias_manuais()
        {

            Document DOC = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = DOC.Editor;
            Database db = DOC.Database;

            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {

                TypedValue[] acTypValAr = new TypedValue[1];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

                acSSPrompt = ed.GetSelection();

                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;

                    Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId OID = acSSet.GetObjectIds()[i];
                                Polyline P = tr.GetObject(OID, OpenMode.ForWrite) as Polyline;
                                if (P != null)
                                {
                                    // Entities that are not lightweight polylines fail the cast
                                    // and are left unchanged.
                                    P.LineWeight = LineWeight.ByLineWeightDefault;
                                }

                            }
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            MessageBox.Show((ex.Message).ToString());
                            tr.Abort();
                        }
                    }

                    ed.UpdateScreen();
                }

                Cursor.Current = Cursors.Default;
            }
            ZLOC.Seleciona_Proximidade();

        }
        /// <summary>
        /// Interactive test command that reports how many LWPOLYLINE entities a user-drawn fence
        /// crosses.
        /// </summary>
        [CommandMethod("sfen")]
        public static void sfen()
        {

            Document DOC = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = DOC.Database;
            Editor ed = DOC.Editor;

            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            try
            {
                // Any exception escaping SelFence is ignored.
                SelFence(ed, acSelFtr);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Collects fence vertices from the user until Enter, then runs a fence selection with
        /// SSFilter and reports the count.
        /// </summary>
        public static void SelFence(Editor ed, SelectionFilter SSFilter)
        {
            try
            {
                // Get the fence points
                Point3dCollection fencePts = new Point3dCollection();
                PromptPointOptions ppo = new PromptPointOptions("\nFence point: (Enter to finish)");
                ppo.AllowArbitraryInput = true;
                ppo.AllowNone = true;
                ppo.UseBasePoint = false;
                ppo.UseDashedLine = true;
                // A negative-infinity X marks that no point has been picked yet, so the first
                // prompt shows no base point.
                Point3d lastPt = new Point3d(double.NegativeInfinity, 0, 0);
                while (true)
                {
                    // Continue to set base point
                    if (!Double.IsNegativeInfinity(lastPt.X))
                    {
                        ppo.UseBasePoint = true;
                        ppo.BasePoint = lastPt;
                    }
                    PromptPointResult ppr = ed.GetPoint(ppo);
                    // Because AllowNone is set, Enter returns a non-OK status and ends collection,
                    // as does cancelling.
                    if (ppr.Status != PromptStatus.OK)
                        break;
                    fencePts.Add(ppr.Value);
                    lastPt = ppr.Value;
                }
                // Do a fence selection crossing the selected points
                PromptSelectionResult psr = ed.SelectFence(fencePts, SSFilter);
                if (psr.Status == PromptStatus.OK)
                {
                    SelectionSet ss = psr.Value;
                    if (ss != null)
                    {
                        ed.WriteMessage("\nThe SS is good and has {0} entities.", ss.Count);
                    }
                    else
                    {
                        ed.WriteMessage("\nThe SS is bad!");
                    }
                }
                else
                {
                    ed.WriteMessage("\nFence selection failed!");
                }
            }
            catch (System.Exception ex)
            {
                ed.WriteMessage(Environment.NewLine + ex.ToString());
            }
        }

        /// <summary>
        /// Command MPS sets the Z of each selected DBPoint to the elevation of a TIN surface at the
        /// point's XY.
        /// </summary>
        [CommandMethod("MPS")]
        public static void ppsu()
        {

            Document DOC = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = DOC.Editor;
            Database db = DOC.Database;

            CivilDocument civilDoc = CivilApplication.ActiveDocument;

            // If the drawing has no surfaces, the command only prints a translated message.
            if (civilDoc.GetSurfaceIds().Count > 0)
            {
                ed.WriteMessage("\nSelecione os pontos: ");

                TypedValue[] acTypValAr = new TypedValue[1];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0);
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

                // The point selection is taken unfiltered, and only entities that cast to DBPoint
                // are moved.
                acSSPrompt = ed.GetSelection();

                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet SSET = acSSPrompt.Value;
                    Transaction tr = db.TransactionManager.StartTransaction();
                    Cursor.Current = Cursors.WaitCursor;
                    using (tr)
                    {
                        try
                        {

                            ObjectIdCollection OIDS = civilDoc.GetSurfaceIds();


                            // The first surface is used automatically when it is the only one.
                            ObjectId TINOID = OIDS[0];
                            if (OIDS.Count > 1)
                            {
                                PromptSelectionOptions PSO = new PromptSelectionOptions();
                                PSO.MessageForAdding = "Selecione a superfície: ";
                                PSO.SingleOnly = true;
                                TypedValue[] acTypValAr_2 = new TypedValue[1];
                                acTypValAr_2.SetValue(new TypedValue((int)DxfCode.Start, "TINSURFACE"), 0);
                                SelectionFilter acSelFtr_2 = new SelectionFilter(acTypValAr_2);

                                // PSO is passed without the TINSURFACE filter, so any picked
                                // object can come back; a non-surface makes tinSurf null and the
                                // command then ends without changing any point.
                                acSSPrompt = ed.GetSelection(PSO);
                                if (acSSPrompt.Status == PromptStatus.OK)
                                {
                                    TINOID = acSSPrompt.Value[0].ObjectId;
                                }
                                else
                                {
                                    return;
                                }
                            }

                            TinSurface tinSurf = tr.GetObject(TINOID, OpenMode.ForWrite) as TinSurface;
                            // Returning here disposes the transaction without a commit, so nothing
                            // is written.
                            if (tinSurf == null)
                            {
                                Cursor.Current = Cursors.Default;
                                return;
                            }

                            // This opens the surface style without an explicit transaction. The
                            // exaggeration value read from it does not affect the elevations
                            // written below.
                            SurfaceStyle surfaceStyle = (SurfaceStyle)tinSurf.StyleId.GetObject(OpenMode.ForRead);
                            if (surfaceStyle != null)
                            {
                                double exag = surfaceStyle.TriangleStyle.ExaggerateElevationBy;
                            }
                            for (int i = 0; i < SSET.Count; i++)
                            {
                                ObjectId OID = SSET.GetObjectIds()[i];
                                DBPoint PT = tr.GetObject(OID, OpenMode.ForWrite) as DBPoint;
                                Point3d PTZ = new Point3d();
                                if (PT != null)
                                {
                                    // A failure while looking up or assigning the elevation
                                    // affects only that point. It keeps its old position, and the
                                    // loop moves on.
                                    try
                                    {
                                        // X and Y are kept unchanged, and only Z is replaced with
                                        // the surface elevation at that location.
                                        PTZ = new Point3d(PT.Position.X, PT.Position.Y, tinSurf.FindElevationAtXY(PT.Position.X, PT.Position.Y));
                                        PT.Position = PTZ; ;
                                    }
                                    catch
                                    {

                                    }

                                }

                            }
                            // One commit writes all the moved points together.
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            MessageBox.Show((ex.Message).ToString());
                            tr.Abort();
                        }
                    }
                }

            }
            else
            {
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@SLOPES_string5"));
            }


            // Restores the normal cursor after the wait cursor set while the points were
            // processed.
            Cursor.Current = Cursors.Default;



        }

    }
}
