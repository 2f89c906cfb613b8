/*
 * Adds four AutoCAD commands (GOMIN, GOMIN2, GOLIN, GOADE) that read lightweight polylines from
 * the drawing, hand their vertices to AGENGINE geometry routines, and draw the results back into
 * the drawing. Every command first passes a login check. It then prompts for a selection and turns
 * each polyline into a list of NetTopologySuite Coordinate values, one per vertex, with closed
 * polylines (in three of the commands) closed again by repeating the first vertex. Settings come
 * from modal dialogs whose results are read afterwards from the shared _toocloseRet,
 * _optimizationRet and _adhereRet objects, so each dialog must be shown before its fields are
 * read. GOLIN also goes through the static AGENGINE fields LAY_GUIDELINES, RGB_GUIDELINES and
 * AGE_OPTIMIZE_LIMITS. All drawing edits happen inside one transaction per command run, which is
 * aborted on an AutoCAD runtime exception.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using NetTopologySuite.Geometries;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using NetTopologySuite.Operation.Union;
using Autodesk.AutoCAD.LayerManager;
using NetTopologySuite.Densify;
using NetTopologySuite.Geometries.Prepared;
using static AGE.AGENGINE;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Exception = Autodesk.AutoCAD.Runtime.Exception;


using System.Security.Cryptography;
   

using NetTopologySuite.Noding;
using System.Reflection.Emit;
using BitMiracle.LibTiff.Classic;
using System.ComponentModel;
using System.Security.Policy;
using System.Windows;
using System.Security.Cryptography.X509Certificates;
using Rectangle = System.Drawing.Rectangle;
using Microsoft.SqlServer.Server;
using AGInterfaces;
using DotSpatial.Projections;
using AgLicensingManaged;
using Autodesk.AutoCAD.Windows;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// GOMIN takes a distance and a cut flag from the TOOCLOSE dialog. Without the flag it adds
        /// red marker polylines from AGE_TOO_CLOSE and keeps the originals. With the flag it erases
        /// the selected polylines and redraws the pieces returned by AGE_CUT_TOO_CLOSE on their
        /// original layers.
        /// </summary>
        [CommandMethod("GOMIN")]
        public void aeMinDist()
        {
            // When the login check fails, the command ends before any dialog or prompt is shown.
            if (!Teltano.LicenseSystem.CheckLogin())
                return;


            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // The dialog is modal, so its result object is only read after it closes.
            Application.ShowModalDialog(new TOOCLOSE());
            // A RETURN of 1 means the dialog was accepted. Any other value ends the command with
            // no selection prompt and no changes.
            if (_toocloseRet.RETURN == 1)
            {
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@AGENGINE_035"));
                // DXF code 0 (Start) set to "LWPOLYLINE" limits the pick to lightweight polylines,
                // which is why the "as Polyline" casts below expect that type.
                TypedValue[] typedValue = new TypedValue[1]; typedValue.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0); SelectionFilter sf = new SelectionFilter(typedValue);
                PromptSelectionOptions pso = new PromptSelectionOptions();
                PromptSelectionResult psr = ed.GetSelection(pso, sf);
                // Both settings are read once here and stay fixed for the rest of the command.
                double DIST = _toocloseRet.DISTANCE;
                bool CUT = _toocloseRet.CUTSEGMENTS;
                if (psr.Status == PromptStatus.OK)
                {
                    SelectionSet sSet = psr.Value;
                    // The wait cursor is reset at the end of the outer if block, after whichever
                    // branch ran.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // Without cutting, the selected polylines are only opened ForRead and stay
                    // unchanged.
                    if (CUT == false)
                    {
                        using (Transaction trans = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                string layname = (((trans.GetObject(sSet.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer).ToString());
                                List<List<Coordinate>> ptsObj = new List<List<Coordinate>>();
                                List<List<Coordinate>> VW;
                                for (int i = 0; i < sSet.Count; i++)
                                {
                                    ObjectId id = sSet.GetObjectIds()[i];
                                    Polyline quad = trans.GetObject(id, OpenMode.ForRead) as Polyline;
                                    if (quad != null)
                                    {
                                        List<Coordinate> pts = new List<Coordinate>();
                                        for (int j = 0; j < quad.NumberOfVertices; j++)
                                        {
                                            // Only the 2D vertex positions are read, so elevation
                                            // and any bulge (arc) data are not passed on; an arc
                                            // segment reaches the geometry code as a straight
                                            // chord.
                                            pts.Add(new Coordinate(quad.GetPoint2dAt(j).X, quad.GetPoint2dAt(j).Y));
                                        }
                                        // Closing the ring repeats the first vertex. For example,
                                        // a closed square with 4 vertices yields 5 coordinates
                                        // whose first and last are the same object.
                                        if (quad.Closed)
                                        {
                                            pts.Add(pts[0]);
                                        }
                                        // Lists with fewer than two coordinates are not passed on,
                                        // since they hold no segment.
                                        if (pts.Count > 1)
                                        {
                                            ptsObj.Add(pts);
                                        }

                                    }
                                }
                                // The third argument is passed as false. Each returned coordinate
                                // list is drawn as its own polyline.
                                VW = AGE_TOO_CLOSE(ptsObj, DIST, false);
                                for (int i = 0; i < VW.Count; i++)
                                {
                                    // Results go on layer "0" in ACI colour 1 (red). The last
                                    // argument is derived from the distance, for example DIST 2.0
                                    // gives 0.4.
                                    CriaPolyLayCor(VW[i], "0", Color.FromColorIndex(ColorMethod.ByAci, 1), DIST/5);
                                }
                                
                                // Nothing drawn here persists unless this commit is reached; the
                                // catch below aborts instead.
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                // Aborting rolls back every polyline created in this transaction.
                                trans.Abort();
                            }
                        }
                    }
                    else
                    {
                        // Cut branch: the polylines are opened ForWrite because each accepted one
                        // is erased and replaced by its pieces.
                        using (Transaction trans = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                string layname = (((trans.GetObject(sSet.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer).ToString());
                                
                                List<string> layers = new List<string>();
                                List<List<Coordinate>> ptsObj = new List<List<Coordinate>>();
                                for (int i = 0; i < sSet.Count; i++)
                                {
                                    ObjectId id = sSet.GetObjectIds()[i];
                                    Polyline quad = trans.GetObject(id, OpenMode.ForWrite) as Polyline;
                                    if (quad != null)
                                    {
                                        List<Coordinate> pts = new List<Coordinate>();
                                        for (int j = 0; j < quad.NumberOfVertices; j++)
                                        {
                                            pts.Add(new Coordinate(quad.GetPoint2dAt(j).X, quad.GetPoint2dAt(j).Y));
                                        }
                                        if (quad.Closed)
                                        {
                                            pts.Add(pts[0]);
                                        }
                                        if (pts.Count > 1)
                                        {
                                            // layers and ptsObj grow together, so layers[k] is the
                                            // layer of the k-th coordinate list handed to
                                            // AGE_CUT_TOO_CLOSE.
                                            layers.Add(quad.Layer);
                                            ptsObj.Add(pts);
                                            // The erase only becomes permanent on commit; an abort
                                            // in the catch brings the originals back.
                                            quad.Erase();
                                        }
                                    }
                                }
                                // The result holds one list of pieces per index. Pieces in
                                // newPolys[i] are redrawn on layers[i], which pairs output index i
                                // with input index i.
                                List<List<List<Coordinate>>> newPolys = AGE_CUT_TOO_CLOSE(ptsObj, DIST, false);
                                for (int i = 0; i < newPolys.Count; i++)
                                {
                                    foreach (List<Coordinate> pts in newPolys[i])
                                    {
                                    
                                        // Each piece becomes a new polyline with width 0.0 and all
                                        // three flags false.
                                        CriaPlineLayerLWT(pts, layers[i], 0.0,false,false,false);
                                    }
                                }
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                trans.Abort();
                            }
                        }
                    }
                    
                    // Restores the normal cursor after either branch has finished.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }


        /// <summary>
        /// GOMIN2 does the same as the cut branch of GOMIN, but it takes the distance at the
        /// command line instead of from the TOOCLOSE dialog.
        /// </summary>
        [CommandMethod("GOMIN2")]
        public void aeMinDistDel()
        {
            if (!Teltano.LicenseSystem.CheckLogin())
                return;

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            {
                // Unlike GOMIN, the polyline selection comes first and the distance is asked for
                // afterwards.
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@AGENGINE_035"));
                TypedValue[] typedValue = new TypedValue[1]; typedValue.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

                SelectionFilter sf = new SelectionFilter(typedValue);
                PromptSelectionOptions pso = new PromptSelectionOptions();
                PromptSelectionResult psr = ed.GetSelection(pso, sf);
                if (psr.Status == PromptStatus.OK)
                {
                    // GetDistance accepts a typed value or two picked points.
                    PromptDistanceOptions loopOpt = new PromptDistanceOptions(AGK_Translation_Loader.I18n.TXT("@AGENGINE_036"));
                    // Pressing Enter accepts the default of 1.5.
                    loopOpt.DefaultValue = 1.5;
                    loopOpt.UseDefaultValue = true;
                    PromptDoubleResult pDouble = ed.GetDistance(loopOpt);
                    // Cancelling the distance prompt ends the command with nothing erased or
                    // drawn.
                    if (pDouble.Status != PromptStatus.OK)
                    {
                        return;
                    }
                    double DIST = pDouble.Value;
                    SelectionSet sSet = psr.Value;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                            string layname = (((trans.GetObject(sSet.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer).ToString());

                            List<string> layers = new List<string>();
                            List<List<Coordinate>> ptsObj = new List<List<Coordinate>>();
                                for (int i = 0; i < sSet.Count; i++)
                                {
                                    ObjectId id = sSet.GetObjectIds()[i];
                                    // ForWrite is needed because every polyline with at least two
                                    // coordinates is erased below.
                                    Polyline quad = trans.GetObject(id, OpenMode.ForWrite) as Polyline;
                                    if (quad != null)
                                    {
                                        List<Coordinate> pts = new List<Coordinate>();
                                        for (int j = 0; j < quad.NumberOfVertices; j++)
                                        {
                                            pts.Add(new Coordinate(quad.GetPoint2dAt(j).X, quad.GetPoint2dAt(j).Y));
                                        }
                                        if (quad.Closed)
                                        {
                                            pts.Add(pts[0]);
                                        }
                                        if (pts.Count > 1)
                                        {
                                            // The layer is recorded in the same step as the
                                            // coordinate list, so the index pairing used at the
                                            // redraw below holds.
                                            layers.Add(quad.Layer);
                                            ptsObj.Add(pts);
                                            quad.Erase();
                                        }
                                    }
                                }
                            // Each piece list in newPolys[i] is redrawn on layers[i], the layer of
                            // the i-th input list.
                            List<List<List<Coordinate>>> newPolys = AGE_CUT_TOO_CLOSE(ptsObj, DIST, false);
                            for (int i = 0; i < newPolys.Count; i++)
                            {
                                foreach (List<Coordinate> pts in newPolys[i])
                                {
                                
                                    CriaPlineLayerLWT(pts, layers[i], 0.0,false,false,false);
                                }
                            }
                            // Committing makes both the erasures and the new pieces permanent at
                            // once.
                            trans.Commit();
                        }
                        catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                // On failure the abort restores the erased polylines and drops any
                                // pieces already drawn.
                                trans.Abort();
                            }
                        }
                        
                    
                    // The cursor is reset whether the transaction committed or aborted.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        /// <summary>
        /// GOLIN stores one picked boundary polyline in AGENGINE.AGE_OPTIMIZE_LIMITS and opens the
        /// OPTIMIZATION dialog. For each line returned by AGE_OPTIMIZE_COVER it draws a subdivided
        /// guideline on the guidelines layer.
        /// </summary>
        [CommandMethod("GOLIN")]
        public void aeOtimiza()
        {
            if (!Teltano.LicenseSystem.CheckLogin())
                return;

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // If reading the LISP symbol or converting it to text fails, the bare catch sets it to
            // "AGKEZ", so the comparison below always finds a value.
            try
            {
                string check = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            } catch {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            };
            // For any product description other than "AGKEZ", the guideline layer name and colour
            // come from the NOM_LAY_PLANTIO and COR_LAY_PLANTIO LISP symbols. For "AGKEZ", the
            // values already held in AGENGINE are used.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_GUIDELINES = doc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_PLANTIO").ToString());
            }
            // The layer is created before any prompt, so it exists when the guidelines are drawn
            // later.
            Cria_Layer(AGENGINE.LAY_GUIDELINES, AGENGINE.RGB_GUIDELINES);

            ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@AGENGINE_035"));
            // AutoCAD combines the top-level filter entries with AND, so the filter reads:
            // LWPOLYLINE and (xdata 16-bit integer 1 or xdata 16-bit integer 129).
            TypedValue[] typedValue = new TypedValue[5];
            typedValue.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            typedValue.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 1);
            typedValue.SetValue(new TypedValue((int)DxfCode.ExtendedDataInteger16, 1), 2);
            typedValue.SetValue(new TypedValue((int)DxfCode.ExtendedDataInteger16, 129), 3);
            typedValue.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 4);

            SelectionFilter sf = new SelectionFilter(typedValue);
            PromptSelectionOptions pso = new PromptSelectionOptions();
            // SingleOnly ends the selection after the first pick.
            pso.SingleOnly = true;
            PromptSelectionResult psr = ed.GetSelection(pso, sf);
            if (psr.Status == PromptStatus.OK)
            {
                // The limits are reset only once a selection succeeds, so a boundary left from an
                // earlier run is replaced here.
                AGENGINE.AGE_OPTIMIZE_LIMITS = new List<Coordinate>();
                SelectionSet sSet = psr.Value;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            string laykey = (((trans.GetObject(sSet.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer).ToString());
                            List<List<Coordinate>> ptsObj = new List<List<Coordinate>>();

                            {
                                for (int i = 0; i < sSet.Count; i++)
                                {
                                    ObjectId id = sSet.GetObjectIds()[i];
                                    Polyline quad = trans.GetObject(id, OpenMode.ForRead) as Polyline;
                                    if (quad != null)
                                    {
                                        List<Coordinate> pts = new List<Coordinate>();
                                        for (int j = 0; j < quad.NumberOfVertices; j++)
                                        {
                                            pts.Add(new Coordinate(quad.GetPoint2dAt(j).X, quad.GetPoint2dAt(j).Y));
                                        }
                                        if (quad.Closed)
                                        {
                                            pts.Add(pts[0]);
                                        }
                                        // The whole vertex list replaces the stored limits. If
                                        // more than one polyline were selected, only the last one
                                        // would be kept.
                                        AGENGINE.AGE_OPTIMIZE_LIMITS = pts;
                                    }
                                }
                            }
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                        }
                    }
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    // The dialog still opens if the transaction above failed; in that case the
                    // limits are the empty list set earlier.
                    try
                    {
                        Application.ShowModalDialog(new OPTIMIZATION());
                        if (_optimizationRet.RETURN == 1)
                        {
                            // The boundary, the static OPTIMIZATION.ITEMSEL and the spacing value
                            // ESP go into AGE_OPTIMIZE_COVER, which returns a list of coordinate
                            // lists.
                            List<List<Coordinate>> adOpt = AGENGINE.AGE_OPTIMIZE_COVER(AGENGINE.AGE_OPTIMIZE_LIMITS, OPTIMIZATION.ITEMSEL, _optimizationRet.ESP);
                            foreach (List<Coordinate> adli in adOpt)
                            CriaPlineLayer(AGENGINE.AGE_SUBDIVIDE(adli[0], adli[1], _optimizationRet.DV), AGENGINE.LAY_GUIDELINES,0.0);
                        }
                    }
                
                    catch (Exception ex)
                    {
                        // Unlike the other handlers, this one shows the full exception text, not
                        // just its message.
                        System.Windows.Forms.MessageBox.Show(ex.ToString());
                    }
            }
        }
        /// <summary>
        /// GOADE asks for one sample polyline of each of two kinds. It then collects every polyline
        /// on those two layers and draws the parts that AGE_ADHERE reports as adhered (green) or
        /// missed (red). Finally it inserts a legend with the totals and percentages.
        /// </summary>
        [CommandMethod("GOADE")]
        public void aeAderencia()  
        {

            if (!Teltano.LicenseSystem.CheckLogin())
                return;

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            
            try
            {
                // DMAX, the only value taken from the ADHERE dialog, is passed to AGE_ADHERE as
                // its third argument.
                Application.ShowModalDialog(new ADHERE());
                if (_adhereRet.RETURN == 1)
                {
                    double DMAX = _adhereRet.DMAX;
                    ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@ADHERE_string1"));
                    TypedValue[] typedValue = new TypedValue[1]; typedValue.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0); SelectionFilter sf = new SelectionFilter(typedValue);
                    PromptSelectionOptions pso = new PromptSelectionOptions();
                    // These options, SingleOnly included, are reused for the second sample pick
                    // below.
                    pso.SingleOnly = true;
                    PromptSelectionResult psr = ed.GetSelection(pso, sf);
                    if (psr.Status == PromptStatus.OK)
                    {
                        SelectionSet sSet = psr.Value;
                        ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@ADHERE_string2"));
                        TypedValue[] typedValue2 = new TypedValue[1]; typedValue2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0); SelectionFilter sf2 = new SelectionFilter(typedValue2);
                        // The second sample is picked with the same single-pick options as the
                        // first.
                        PromptSelectionResult psr2 = ed.GetSelection(pso, sf2);
                        if (psr2.Status == PromptStatus.OK)
                        {
                            SelectionSet sSet2 = psr2.Value;
                            using (Transaction trans = db.TransactionManager.StartTransaction())
                                {
                                    try 
                                    {
                                        // The layers of the two samples become the keys for the
                                        // wider selection and for sorting its results.
                                        string laykeyA = (((trans.GetObject(sSet.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer).ToString());
                                        string laykeyM = (((trans.GetObject(sSet2.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer).ToString());
                                        ObjectIdCollection selLAD1 = new ObjectIdCollection();
                                        ObjectIdCollection selLAD2 = new ObjectIdCollection();
                                        ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@ADHERE_string3"));
                                        // The filter is LWPOLYLINE AND (layer A OR layer M). The
                                        // third prompt uses no options, so the user may select any
                                        // area and only polylines on those two layers are kept.
                                        TypedValue[] typedValue3 = new TypedValue[7]; typedValue3.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"),0); typedValue3.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),1); typedValue3.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"),2); typedValue3.SetValue(new TypedValue((int)DxfCode.LayerName, laykeyA),3); typedValue3.SetValue(new TypedValue((int)DxfCode.LayerName, laykeyM),4); typedValue3.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"),5); typedValue3.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"),6); SelectionFilter sf3 = new SelectionFilter(typedValue3);
                                        PromptSelectionResult psr3 = ed.GetSelection(sf3);
                                        if (psr3.Status == PromptStatus.OK)
                                        {
                                            SelectionSet sSet3 = psr3.Value;
                                        for (int i = 0; i < sSet3.Count; i++)
                                            {
                                                ObjectId id = sSet3.GetObjectIds()[i];
                                                Polyline poly = trans.GetObject(id, OpenMode.ForRead) as Polyline;
                                                if (poly != null)
                                                {
                                                    // Polylines are split by layer. If both samples sit
                                                    // on the same layer, everything lands in selLAD1 and
                                                    // selLAD2 stays empty.
                                                    if (poly.Layer == laykeyA)
                                                    { selLAD1.Add(id); }

                                                    else { selLAD2.Add(id); }

                                                }
                                            }
                                        // The wait cursor is only set once all three selections
                                        // are done.
                                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                        List<List<Coordinate>> ptsObj = new List<List<Coordinate>>();
                                        for (int i = 0; i < selLAD1.Count; i++)
                                            {
                                                ObjectId id = selLAD1[i];
                                                Polyline quad = trans.GetObject(id, OpenMode.ForRead) as Polyline;
                                                if (quad != null)
                                                {
                                                    // Closed polylines are not closed here by repeating
                                                    // the first vertex, so their vertex lists stay open.
                                                    List<Coordinate> pts = new List<Coordinate>();
                                                    for (int j = 0; j < quad.NumberOfVertices; j++)
                                                    {
                                                        pts.Add(new Coordinate(quad.GetPoint2dAt(j).X, quad.GetPoint2dAt(j).Y));
                                                    }
                                                    // Lists with fewer than two coordinates are not
                                                    // passed on, as in the other commands.
                                                    if (pts.Count > 1)
                                                    {
                                                        ptsObj.Add(pts);
                                                    }

                                                }
                                            }
                                        List<List<Coordinate>> ptsObj2 = new List<List<Coordinate>>();
                                        for (int i = 0; i < selLAD2.Count; i++)
                                            {
                                                ObjectId id = selLAD2[i];        
                                                Polyline quad = trans.GetObject(id, OpenMode.ForRead) as Polyline;
                                                if (quad != null)
                                                {
                                                    List<Coordinate> pts = new List<Coordinate>();
                                                    for (int j = 0; j < quad.NumberOfVertices; j++)
                                                    {
                                                        pts.Add(new Coordinate(quad.GetPoint2dAt(j).X, quad.GetPoint2dAt(j).Y));
                                                    }
                                                    // The second group uses the same two-coordinate
                                                    // minimum as the first.
                                                    if (pts.Count > 1)
                                                    {
                                                        ptsObj2.Add(pts);
                                                    }
                                                   
                                    }
                        }
                                        List<List<Coordinate>> cutAd = new List<List<Coordinate>>();
                                        List<List<Coordinate>> cutMi = new List<List<Coordinate>>();

                                        // These totals are filled by the tuple that AGE_ADHERE
                                        // returns, together with the two piece lists.
                                        double aderido = 0;
                                        double nao_aderido = 0;
                                    ObjectId ms = SymbolUtilityServices.GetBlockModelSpaceId(db);
                                    BlockTableRecord msBtr = trans.GetObject(ms, OpenMode.ForWrite) as BlockTableRecord;

                                (cutAd, cutMi, aderido, nao_aderido) = AGENGINE.AGE_ADHERE(ptsObj, ptsObj2, DMAX);
                                // Adhered pieces are drawn on layer "0" in ACI colour 3 (green),
                                // with last argument 0.1.
                                foreach (List<Coordinate> polyPts in cutAd)
                                       {
                                            CriaPolyLayCor(polyPts, "0", Color.FromColorIndex(ColorMethod.ByAci, 3), 0.1);
                                        }
                                        foreach (List<Coordinate> polyMiss in cutMi)
                                         {
                                            // Missed pieces are drawn on layer "0" in ACI colour 1
                                            // (red), with the same 0.1 argument.
                                            CriaPolyLayCor(polyMiss, "0", Color.FromColorIndex(ColorMethod.ByAci, 1), 0.1);
                                        }

                                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                        // The pieces are committed before the legend step, which
                                        // is skipped when there is nothing to show.
                                        trans.Commit();
                                    // A zero total would divide by zero below, so in that case no
                                    // legend is inserted.
                                    if (aderido + nao_aderido> 0)
                                    {
                                        // For example, aderido 30 and nao_aderido 10 give a total
                                        // of 40, so PercA is 75 and PercM is 25.
                                        double PercA = aderido / (aderido + nao_aderido) * 100;
                                        double PercM = nao_aderido / (aderido + nao_aderido) * 100;
                                        // The order is adhered amount, missed amount, adhered
                                        // percent, missed percent; InserirLegendaAderencia
                                        // receives them in that order.
                                        List<double> DATADER = new List<double>() { aderido, nao_aderido, PercA,PercM };
                                        InserirLegendaAderencia(DATADER);
                                    }
                                }
                        }
                                catch (Exception ex)
                                {
                                    System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                    // Aborting drops every piece drawn in this transaction.
                                    trans.Abort();
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // The outer handler covers the dialog and the selection prompts, and shows the
                // full exception text.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }        
    }
}
