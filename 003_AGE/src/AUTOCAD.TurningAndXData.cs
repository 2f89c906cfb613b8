/*
 * Builds turning paths that link a set of open field paths inside a closed boundary, and provides
 * a command that simplifies polylines. Both work on AutoCAD lightweight polylines through editor
 * prompts and database transactions. aeNewTurning takes one boundary, the paths and a start point.
 * It reorders and trims the paths, links neighbouring paths with connectors from AGENGINE, and
 * draws the joined lines in a color for each pass. simplify_polylines replaces selected polylines
 * with simplified copies, and Get_AGKXData and Set_AGKXData carry four named XData strings across
 * as a four-item list whose order both methods must share.
 */
using AGK_Translation_Loader;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Color = Autodesk.AutoCAD.Colors.Color;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Prompts for a boundary, then the paths, then a start point, and builds everything inside
        /// one transaction. RGIRO is passed to AGE_ROUND_GEOMETRY and, times four, to
        /// AGE_CONTROL_SPACES. ESPV goes to AGE_ADJUST_SPACING. STEP sets the stride between linked
        /// paths. DEL erases the source paths. PAT, SNA and M135 choose other visiting orders, and
        /// M135 runs last, so its index overrides the others.
        /// </summary>
        public static void aeNewTurning(double RGIRO, double AFA, double ESPV, int STEP,
            bool JOIN, bool DEL, int PAT, bool SNA, bool M135)
        {
            Document Doc = Application.DocumentManager.MdiActiveDocument;
            Editor Ed = Doc.Editor;
            Database Db = Doc.Database;

            var pSelOpt = new PromptSelectionOptions();
            pSelOpt.MessageForAdding = I18n.TXT("@TURNS_string1");

            // Group 70 is the polyline flag word: 1 marks a closed polyline and 128 the
            // linetype-generation bit. This filter therefore keeps closed lightweight polylines
            // whether or not that bit is set. The values are matched exactly, so other flag
            // combinations are rejected.
            var pFilter = new[]
            {
                new TypedValue( (int) DxfCode.Operator, "<AND"),
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                    new TypedValue((int)DxfCode.Operator, "<OR"),
                    new TypedValue((int) DxfCode.PolylineFlag, 129),
                    new TypedValue((int) DxfCode.PolylineFlag, 1),
                new TypedValue((int) DxfCode.Operator, "OR>"),
                new TypedValue((int) DxfCode.Operator, "AND>")
            };

            var pFilterList = new SelectionFilter(pFilter);
            var pSel = Ed.GetSelection(pSelOpt, pFilterList);

            if (pSel.Status == PromptStatus.OK)
            {
                // Boundary vertices. The list stays empty if the first selection yields no
                // readable polyline, because the catch below swallows any failure.
                System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate> APOINTS = new System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate>();

                //LIMI
                using (var lastTrans3 = Db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Only the first selected object is used as the boundary; any further
                        // picks are ignored.
                        var idLimite = pSel.Value.GetObjectIds()[0];
                        var fLimite = lastTrans3.GetObject(idLimite, OpenMode.ForRead) as Polyline;
                        if (fLimite != null)
                        {
                            for (int i = 0; i < fLimite.NumberOfVertices; i++)
                            {
                                APOINTS.Add(new NetTopologySuite.Geometries.Coordinate(fLimite.GetPoint2dAt(i).X, fLimite.GetPoint2dAt(i).Y));
                            }
                        }
                    }
                    catch { }
                }

                //TEMA
                var pSelOpt2 = new PromptSelectionOptions();
                pSelOpt2.MessageForAdding = I18n.TXT("@TURNS_string2");

                //Executa o filtro
                var pFilter2 = new[]
                {
                    new TypedValue( (int) DxfCode.Operator, "<AND"),
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.Operator, "<OR"),
                        new TypedValue((int) DxfCode.PolylineFlag, 128),
                        new TypedValue((int) DxfCode.PolylineFlag, 0),
                    new TypedValue((int) DxfCode.Operator, "OR>"),
                    new TypedValue((int) DxfCode.Operator, "AND>")
                };

                // The filter above keeps open lightweight polylines (flag 0, or 128 alone), so the
                // closed boundary cannot be picked again as a path.
                var pFilterList2 = new SelectionFilter(pFilter2);
                var pSel2 = Ed.GetSelection(pSelOpt2, pFilterList2);

                if (pSel2.Status == PromptStatus.OK)
                {
                    var aSel = pSel2.Value;

                    // With fewer paths than STEP, the command ends without drawing anything.
                    if (aSel.Count < STEP)
                        return;

                    var prPoint = new PromptPointOptions("")
                    {
                        Message = I18n.TXT("@TURNS_string3"),
                        AllowNone = false
                    };
                    var prPointres = Doc.Editor.GetPoint(prPoint);
                    if (prPointres.Status == PromptStatus.OK)
                    {
                        using (var lastTrans3 = Db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                // NumVez is both the number of passes and the stride of i. With no
                                // pattern and STEP 3, pass 0 takes paths 0, 3, 6, pass 1 takes 1,
                                // 4, 7 and pass 2 takes 2, 5, 8. Each pass is drawn in ACI color v
                                // + 1. Any pattern mode runs a single pass with stride 1 and lets
                                // the pattern choose the order.
                                int NumVez = STEP;
                                if ((PAT == 1 | SNA | M135))
                                {
                                    NumVez = 1;
                                }
                                // TurnPriority and TurnCount live across passes, but only SNA mode
                                // reads them, and SNA runs a single pass.
                                var TurnPriority = false;
                                var TurnCount = 1;
                                for (int v = 0; v < NumVez; v++)
                                {
                                    // Both lists receive the same trimmed path objects, so they
                                    // hold shared references, not copies.
                                    List<List<Coordinate>> tLimiPoints2 = new List<List<Coordinate>>();
                                    List<List<Coordinate>> APOINTS2 = new List<List<Coordinate>>();

                                    // For PAT, CC and CD walk inward from the front and back while
                                    // xval alternates sides. For M135, r and c index blocks of
                                    // five paths.
                                    int CC = 0;
                                    int CD = aSel.Count - 1;
                                    bool xval = false;
                                    int loopi = 0;
                                    int r = 0;
                                    int c = 0;
                                    List<int> SinagSQ = new List<int> { 0, 2, 4, 1, 3 };
                                    var usedPat = new HashSet<int>();

                                    for (int i = v; i < aSel.Count;)
                                    {
                                        xval = !xval;
                                        // Alternates between front and back, moving by STEP each
                                        // time. With 6 paths and STEP 2 the order is 0, 5, 2, 3,
                                        // 4, 1. An index that is out of range or already taken is
                                        // replaced by the lowest unused index, so each path is
                                        // visited once.
                                        if (PAT == 1)
                                        {
                                            if (xval == true)
                                            {
                                                loopi = CC;
                                                CC = CC + STEP;
                                            }
                                            else
                                            {
                                                loopi = CD;
                                                CD = CD - STEP;
                                            }
                                            if (loopi < 0 || loopi >= aSel.Count || !usedPat.Add(loopi))
                                            {
                                                loopi = Enumerable.Range(0, aSel.Count).First(x => !usedPat.Contains(x));
                                                usedPat.Add(loopi);
                                            }
                                        }
                                        else if (SNA)
                                        {
                                            // Pairs each path with the path STEP ahead. The false
                                            // branch takes loopi + STEP and steps i back, so the
                                            // later i + NumVez lands on the same i again. With
                                            // STEP 2 the first picks are 0, 2, 1, 3.
                                            if (xval == true)
                                            {
                                                loopi = i;
                                            }
                                            else
                                            {
                                                loopi = loopi + STEP;
                                                i = i - 1;
                                            }
                                        }
                                        else { loopi = i; }

                                        // Suppose i reaches a positive multiple of STEP after a
                                        // pick that left TurnPriority set. The walk then jumps
                                        // forward to i + STEP; if that is past the end, it takes
                                        // indices counted back from the last path (Count - 1, then
                                        // Count - 2). Setting xval to true makes the next
                                        // iteration take this pick's STEP partner.
                                        if (SNA)
                                        {
#pragma warning disable CA1806 // Do not ignore method results
                                            // mod receives i modulo STEP.
                                            int mod = 0; Math.DivRem(i, STEP, out mod);
#pragma warning restore CA1806 // Do not ignore method results
                                            if ((TurnPriority == true) && (i > 0) && (mod == 0))
                                            {
                                                if ((i + STEP) < aSel.Count)
                                                {
                                                    loopi = i + STEP;
                                                }
                                                else
                                                {
                                                    loopi = aSel.Count - TurnCount;
                                                    TurnCount++;
                                                }
                                                i = loopi;
                                                xval = true;
                                                TurnPriority = false;
                                            }
                                            else
                                            {
                                                TurnPriority = true;
                                            }
                                        }

                                        // Visits each block of five paths in the order +0, +2, +4,
                                        // +1, +3, then moves r to the next block. A pick past the
                                        // end falls back to slot 3 (+1). With 7 paths the order is
                                        // 0, 2, 4, 1, 3, 5, 6.
                                        if (M135)
                                        {
                                            if (c > 4)
                                            {
                                                c = 0;
                                                r = r + 5;
                                            }

                                            if ((r + SinagSQ[c]) >= aSel.Count)
                                                c = 3;

                                            loopi = r + SinagSQ[c];

                                            c++;
                                        }

                                        // An index past the selection shows a message and ends
                                        // collection for this pass. Paths gathered so far are
                                        // still linked and drawn.
                                        if (loopi >= aSel.Count)
                                        {
                                            System.Windows.Forms.MessageBox.Show("É Maior ou Igual");
                                            break;
                                        }
                                        var pID = aSel.GetObjectIds()[loopi];
                                        // Opened for write so the path can be erased when DEL is
                                        // set. Anything that is not a polyline is skipped.
                                        Polyline fDesenho = lastTrans3.GetObject(pID, (OpenMode.ForWrite)) as Polyline;
                                        var RestNew = new List<Coordinate>();

                                        if (fDesenho != null)
                                        {
                                            for (int a = 0; a < fDesenho.NumberOfVertices; a++)
                                            {
                                                RestNew.Add(new Coordinate(fDesenho.GetPoint2dAt(a).X, fDesenho.GetPoint2dAt(a).Y));
                                            }

                                            // Single-vertex paths are dropped and never erased.
                                            // Later steps work on the trimmed coordinate list, not
                                            // on the entity, so erasing the entity here does not
                                            // affect the linking below.
                                            if (RestNew.Count > 1)
                                            {
                                                RestNew = AGENGINE.AGE_STRETCH_CUT(RestNew, APOINTS);
                                                RestNew = AGENGINE.AGE_CONTROL_SPACES(RestNew, 0.001, RGIRO * 4);

                                                APOINTS2.Add(RestNew);
                                                tLimiPoints2.Add(RestNew);
                                                if (DEL)
                                                {
                                                    fDesenho.Erase();
                                                }
                                            }

                                        }
                                        // In SNA mode the pair branch has already stepped i back
                                        // by one, so in that iteration this line leaves i
                                        // unchanged.
                                        i = i + NumVez;
                                    }


                                    // Each batch is linked and drawn on its own. firstA is not
                                    // reset between batches, so each batch starts from where the
                                    // previous batch's last line ended.
                                    List<List<List<Coordinate>>> APOINTS3 = new List<List<List<Coordinate>>>();
                                    var firstA = new NetTopologySuite.Geometries.Coordinate(prPointres.Value.X, prPointres.Value.Y);

                                    // SNA splits the paths into batches of 2 * STEP. GetRange
                                    // throws when fewer paths remain, and the catch adds the
                                    // remainder instead: 7 paths with STEP 2 give batches 0-3 and
                                    // 4-6.
                                    if (SNA)
                                    {
                                        for (int g = 0; g < APOINTS2.Count; g = g + (STEP * 2))
                                        {
                                            try
                                            {
                                                APOINTS3.Add(APOINTS2.GetRange(g, STEP * 2));
                                            }
                                            catch
                                            {
#pragma warning disable CA1806 // Do not ignore method results
                                                int COres = 0; Math.DivRem(APOINTS2.Count, STEP * 2, out COres);
#pragma warning restore CA1806 // Do not ignore method results
                                                if (COres > 0)
                                                {
                                                    APOINTS3.Add(APOINTS2.GetRange(g, COres));
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        APOINTS3.Add(APOINTS2);
                                    }


                                    foreach (var LOTES in APOINTS3)
                                    {
                                        // From here both names refer to the same batch list, so a
                                        // reversal or replacement made through one is also seen
                                        // through the other.
                                        tLimiPoints2 = APOINTS2 = LOTES;


                                        // The first path is turned so that it starts nearest the
                                        // picked point, which anchors where the chain begins.
                                        if (firstA.Distance(APOINTS2[0].First()) > firstA.Distance(APOINTS2[0].Last()))
                                            APOINTS2[0].Reverse();

                                        var FPointers = new List<Coordinate>();
                                        var FLINES = new List<List<Coordinate>>();

                                        // Links path a - 1 to path a. The connector from
                                        // AGE_GET_SHORTEST_SEGMENT sets the direction of path a:
                                        // the path is reversed when its far end is nearer the
                                        // connector's last point. An empty connector leaves the
                                        // direction as it is.
                                        for (int a = 1; a < APOINTS2.Count; a++)
                                        {
                                            var TPOINTS = new List<Coordinate>();
                                            FPointers = AGENGINE.AGE_GET_SHORTEST_SEGMENT(APOINTS, tLimiPoints2[a - 1], tLimiPoints2[a]);
                                            if (FPointers.Count > 0)
                                            {
                                                if (FPointers.Last().Distance(APOINTS2[a].First()) > FPointers.Last().Distance(APOINTS2[a].Last()))
                                                    APOINTS2[a].Reverse();

                                                if (FPointers.Last().Distance(tLimiPoints2[a].First()) > FPointers.Last().Distance(tLimiPoints2[a].Last()))
                                                    tLimiPoints2[a].Reverse();
                                            }
                                            // TPOINTS forms a closed ring: the previous path, the
                                            // connector, the current path, and back to the
                                            // previous path's first point. It goes to
                                            // AGE_ROUND_GEOMETRY together with the connector, the
                                            // boundary and both paths.
                                            TPOINTS.AddRange(tLimiPoints2[a - 1]);
                                            TPOINTS.AddRange(FPointers);
                                            TPOINTS.AddRange(tLimiPoints2[a]);
                                            TPOINTS.Add(tLimiPoints2[a - 1].First());
                                            try
                                            {
                                                (List<List<Coordinate>> RPLIST, List<List<Coordinate>> tLimiPoints11, Coordinate Cst, Coordinate Cst2) = AGENGINE.AGE_ROUND_GEOMETRY(TPOINTS, RGIRO, FPointers, APOINTS, APOINTS2[a - 1], APOINTS2[a]);

                                                // Each RPLIST piece with more than one point is
                                                // drawn on layer CHECK.
                                                foreach (var POLY in RPLIST)
                                                {
                                                    if (POLY.Count > 1)
                                                    {
                                                        CriaPlineLayer(POLY, "CHECK", 0, false, 0);
                                                    }
                                                }
                                                // A cut point within 0.01 of the origin is treated
                                                // as absent. Otherwise the previous path is cut at
                                                // Cst with mode 0, and the current path at Cst2 with
                                                // mode 1.
                                                if (Cst.Distance(new NetTopologySuite.Geometries.Coordinate(0, 0)) > 0.01)
                                                {
                                                    APOINTS2[a - 1] = AGENGINE.AGE_REMOVE_SEGMENT(APOINTS2[a - 1], Cst, 0);
                                                }
                                                if (Cst2.Distance(new NetTopologySuite.Geometries.Coordinate(0, 0)) > 0.01)
                                                {
                                                    APOINTS2[a] = AGENGINE.AGE_REMOVE_SEGMENT(APOINTS2[a], Cst2, 1);
                                                }

                                                // Each returned piece is respaced with ESPV before
                                                // joining. Any failure for this pair is swallowed by
                                                // the catch, so the pair gets no connector pieces
                                                // and the run continues with the next pair.
                                                foreach (var adjusted in tLimiPoints11)
                                                {
                                                    FLINES.Add(AGENGINE.AGE_ADJUST_SPACING(adjusted, ESPV, true));
                                                }
                                            }
                                            catch { }
                                        }
                                        // Paths are added after all connector pieces, so
                                        // AGK_JOIN_LINES_2D receives every piece of the batch in
                                        // one list.
                                        for (int a = 0; a < APOINTS2.Count; a++)
                                        {
                                            FLINES.Add(APOINTS2[a]);
                                        }

                                        FLINES = AGENGINE.AGK_JOIN_LINES_2D(FLINES);


                                        // Drawing follows a nearest-end chain. Each line is
                                        // flipped to start near the previous line's end (the
                                        // picked point for the first line) and drawn on layer 0 in
                                        // ACI color v + 1; its end then becomes the next anchor.
                                        // Pass 0 therefore draws in color 1 and pass 1 in color 2.
                                        for (int a = 0; a < FLINES.Count; a++)
                                        {
                                            if (FLINES[a].Count > 1)
                                            {
                                                if (firstA.Distance(FLINES[a].First()) > firstA.Distance(FLINES[a].Last()))
                                                    FLINES[a].Reverse();

                                                CriaPolyLayCor(FLINES[a], "0", Color.FromColorIndex(ColorMethod.ByAci, Convert.ToInt16(v + 1)), 0);
                                                firstA = FLINES[a].Last();
                                            }
                                        }
                                    }
                                }
                                // One commit covers all passes. An exception anywhere shows its
                                // message and aborts the transaction, rolling back erasures made
                                // through it.
                                lastTrans3.Commit();
                            }
                            catch (System.Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                lastTrans3.Abort();
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// After a license login check, shows the SIMPLIFY dialog and acts on its return code: 1
        /// simplifies a selection, and 2 asks for a new tolerance and reopens the dialog. Any other
        /// code does nothing.
        /// </summary>
        [CommandMethod("GOSMP")]
        public void simplify_polylines()
        {
            if (!Teltano.LicenseSystem.CheckLogin())
                return;

            Document Doc = Application.DocumentManager.MdiActiveDocument;
            Editor Ed = Doc.Editor;
            Database Db = Doc.Database;

            Application.ShowModalDialog(new SIMPLIFY());
            // The dialog reports the user's choice through AGENGINE._simplifyRet, which is read
            // right after the modal call returns.
            int SimpBTN = AGENGINE._simplifyRet.RETURN;


            try
            {
                switch (SimpBTN)
                {
                    case 1:

                        var pFilter = new[]
                        {
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE")
                };

                        var pFilterList = new SelectionFilter(pFilter);
                        var pSel = Ed.GetSelection(pFilterList);

                        if (pSel.Status == PromptStatus.OK)
                        {
                            var aSel = pSel.Value;

                            // KEEP and TOL are copied into SIMPLIFY's static fields; TOL also
                            // becomes the default for the tolerance prompt in case 2.
                            SIMPLIFY.KEEP = AGENGINE._simplifyRet.KEEP;
                            SIMPLIFY.TOL = AGENGINE._simplifyRet.TOL;

                            using (Transaction lasTrans = Db.TransactionManager.StartTransaction())
                            {
                                try
                                {

                                    for (int a = 0; a < aSel.Count; a++)
                                    {
                                        var pId = aSel.GetObjectIds()[a];
                                        // XData is read before the entity is opened here.
                                        // Get_AGKXData starts its own transaction, nested inside
                                        // this one.
                                        System.Collections.Generic.List<string> XDATAS = Get_AGKXData(pId);
                                        Polyline fDesenho = lasTrans.GetObject(pId, OpenMode.ForWrite) as Polyline;
                                        List<Coordinate> Polypoints = new List<Coordinate>();
                                        for (int i = 0; i < fDesenho.NumberOfVertices; i++)
                                        {
                                            Polypoints.Add(new Coordinate(fDesenho.GetPoint2dAt(i).X, fDesenho.GetPoint2dAt(i).Y));
                                        }
                                        // A closed polyline gets its first vertex appended, so the
                                        // simplifier sees the closing segment as part of the point
                                        // list.
                                        if (fDesenho.Closed == true)
                                            Polypoints.Add(Polypoints[0]);
                                        Polypoints = AGENGINE.AGE_SIMPLIFY_CURVE(Polypoints, SIMPLIFY.TOL);
                                        // If fewer than two points come back, the original is left
                                        // untouched. Otherwise the copy takes the original's
                                        // layer, color and XData strings, and the original is
                                        // erased unless KEEP is set.
                                        if (Polypoints.Count > 1)
                                        {
                                            Set_AGKXData(CriaPolyLayCor(Polypoints, fDesenho.Layer, fDesenho.Color, 0), XDATAS);
                                            if (SIMPLIFY.KEEP == false)
                                            {
                                                fDesenho.Erase();
                                            }
                                        }
                                    }

                                    lasTrans.Commit();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message.ToString());
                                    lasTrans.Abort();
                                }
                            }
                        }

                        break;

                    case 2:
                        // Zero and negative tolerances are refused; pressing Enter keeps the
                        // current TOL.
                        var pDistOpts = new PromptDistanceOptions("Tolerância: ")
                        {
                            DefaultValue = SIMPLIFY.TOL,
                            UseDefaultValue = true,
                            AllowZero = false,
                            AllowNegative = false,
                        };

                        var dist = Ed.GetDistance(pDistOpts);
                        if (dist.Status == PromptStatus.OK)
                        {
                            SIMPLIFY.TOL = dist.Value;
                        }
                        // Reruns the command from the start, including the license check, so the
                        // dialog appears again. Each choice of case 2 adds one level of recursion.
                        simplify_polylines();
                        break;
                }

            }
            catch (Exception ex) { }
        }

        //AGKXDATA
        public static System.Collections.Generic.List<string> Get_AGKXData(ObjectId OID)
        {
            // Reads one ASCII string (group 1000) from each of the AGKEXPORT, AGKDATA, AGKGROUP
            // and AGKFXR XData entries. When an entry holds several strings, the last one wins. A
            // missing entry leaves an empty string.
            Document Doc = Application.DocumentManager.MdiActiveDocument;
            Editor Ed = Doc.Editor;
            Database Db = Doc.Database;

            string XDatExp = "";
            string XDatDat = "";
            string XDatGro = "";
            string XDatFxr = "";
            
            using (var lastTrans3 = Db.TransactionManager.StartTransaction())
            {
                try
                {
                    // The object is opened for write although it is only read. If the id is not an
                    // entity, FOBJECT is null; the resulting exception aborts the transaction, and
                    // the strings read so far are returned.
                    var FOBJECT = lastTrans3.GetObject(OID, OpenMode.ForWrite) as Entity;
                    ResultBuffer rb = FOBJECT.GetXDataForApplication("AGKEXPORT");
                    if (rb != null)
                    {
                        foreach (TypedValue typedValue in rb.AsArray())
                        {
                            if (typedValue.TypeCode == (int)DxfCode.ExtendedDataAsciiString) 
                            {
                                XDatExp = typedValue.Value.ToString();
                            }
                        }
                    }

                    rb = FOBJECT.GetXDataForApplication("AGKDATA");
                    if (rb != null)
                    {
                        foreach (TypedValue typedValue in rb.AsArray())
                        {
                            if (typedValue.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                            {
                                XDatDat = typedValue.Value.ToString();
                            }
                        }
                    }

                    rb = FOBJECT.GetXDataForApplication("AGKGROUP");
                    if (rb != null)
                    {
                        foreach (TypedValue typedValue in rb.AsArray())
                        {
                            if (typedValue.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                            {
                                XDatGro = typedValue.Value.ToString();
                            }
                        }
                    }


                    rb = FOBJECT.GetXDataForApplication("AGKFXR");
                    if (rb != null)
                    {
                        foreach (TypedValue typedValue in rb.AsArray())
                        {
                            if (typedValue.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                            {
                                XDatFxr = typedValue.Value.ToString();
                            }
                        }
                    }
                    lastTrans3.Commit();
                }
                catch
                {
                    lastTrans3.Abort();
                }
            }
            // The order is export, data, AGKFXR, then AGKGROUP, which differs from the read order
            // above. Set_AGKXData indexes the list in this same order, so both methods must change
            // together.
            return new System.Collections.Generic.List<string> { XDatExp, XDatDat, XDatFxr ,XDatGro};
        }

        /// <summary>
        /// Writes the four strings from Get_AGKXData onto an entity, each under its own application
        /// name, and skips empty strings. It returns true even for a null id or a non-entity, where
        /// nothing is written. A list shorter than four items, or any other failure, aborts and
        /// returns false.
        /// </summary>
        public static bool Set_AGKXData(ObjectId NOVOID, System.Collections.Generic.List<string> XDATA)
        {
            Document Doc = Application.DocumentManager.MdiActiveDocument;
            Editor Ed = Doc.Editor;
            Database Db = Doc.Database;
            bool Set_Return = false;
            using (var lastTrans3 = Db.TransactionManager.StartTransaction())
            {
                try
                {
                    if (NOVOID != ObjectId.Null)
                    {
                        var fLOTE = lastTrans3.GetObject(NOVOID, OpenMode.ForWrite) as Entity;
                        if (fLOTE != null)
                        {
                            string XDatExp = XDATA[0];
                            string XDatDat = XDATA[1];
                            string XDatFxr = XDATA[2];
                            string XDatGro = XDATA[3];
                            // Each assignment sets a buffer for one application name, and the
                            // buffer is disposed once it has been assigned.
                            if (XDatExp != "")
                            {
                                var xDataEXPORT = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDatExp));
                                fLOTE.XData = xDataEXPORT;
                                xDataEXPORT.Dispose();
                            }

                            if (XDatDat != "")
                            {
                                var xDataTYPE = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDatDat));
                                fLOTE.XData = xDataTYPE;
                                xDataTYPE.Dispose();
                            }

                            if (XDatFxr != "")
                            {
                                var xDataFUSO = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFXR"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDatFxr));
                                fLOTE.XData = xDataFUSO;
                                xDataFUSO.Dispose();
                            }

                            if (XDatGro != "")
                            {
                                var xDataFUSO = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDatGro));
                                fLOTE.XData = xDataFUSO;
                                xDataFUSO.Dispose();
                            }
                        }
                    }

                    // Reached only when no step above has thrown, so true means every non-empty
                    // string was assigned.
                    Set_Return = true;
                    lastTrans3.Commit();
                }
                catch { Set_Return = false; lastTrans3.Abort(); }
            }
            return Set_Return;
        }
    }
}
