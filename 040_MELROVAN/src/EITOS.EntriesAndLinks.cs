/*
 * Two AutoCAD routines that work on the block list LINFOBLOCOS and on polylines tagged with
 * "AGKFRONTS" xdata, whose first ';'-separated field is a block number. MudaEntradas recolours
 * every lightweight polyline, then keeps asking the user for one sample line. It reads that line's
 * block number and passes it to EscolheInicio until the user stops picking, then calls
 * ColetaDadosBlocos and PrevisaoEito. ConectarLinhas rebuilds the lines of one block or of all
 * blocks: it reads their vertices and erases the polylines. It then links loose ends in three
 * passes, from strict to loose, merges the result with AGK_JOIN_LINES_2D and writes new polylines
 * that all carry one normalised xdata string. ConectarLinhas relies on LINFOBLOCOS already holding
 * each block's line ids, and calls EscolheInicio only when given a point other than the origin.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using NetTopologySuite.Geometries;
using DotSpatial.Data;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using static MELROVAN.PARALELISMO;
using static AGE.AGENGINE;
using NetTopologySuite.Operation.Union;
using NetTopologySuite.Index.Strtree;
using DotSpatial.Topology.Algorithm;

namespace MELROVAN
{
    public partial class EITOS : Form
    {
        /// <summary>
        /// Interactive loop: each sample line the user picks sends its block number to
        /// EscolheInicio, and the loop ends on the first prompt that does not return OK. The block
        /// data is refreshed only after the loop ends.
        /// </summary>
        public static void MudaEntradas()
        {
            var docActivo = Application.DocumentManager.MdiActiveDocument;
            var ed = docActivo.Editor;
            var acDatabase = docActivo.Database;
            // The lock covers the recolouring, the whole pick loop and the two follow-up calls, so
            // every database change they make happens under it.
            using (docActivo.LockDocument())
            {
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                PromptSelectionOptions pso = new PromptSelectionOptions();
                pso.SingleOnly = true;

                Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[1];
                // This filter accepts any lightweight polyline; SelectAll below uses it without
                // prompting the user.
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 0);

                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                PromptSelectionResult acSSPrompt = ed.SelectAll(acSelFtr);

                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    // Passes every polyline id found; when the drawing has none, the status is not
                    // OK, so both the recolouring and the pick loop are skipped, but the follow-up
                    // calls below still run.
                    TrocaCorLinhasEitos("BLOCOS", acSSPrompt.Value.GetObjectIds().ToList());
                    bool espera = false;
                    // Persists across iterations, so a pick whose xdata string cannot be parsed
                    // reuses the previous block number, or 0 on the first pick.
                    int nrobloco = 0;

                    while (espera == false)
                    {
                        pso = new PromptSelectionOptions();
                        pso.SingleOnly = true;
                        acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2];
                        acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 0);
                        // The second filter entry limits picks to polylines that carry xdata
                        // registered under "AGKFRONTS".
                        acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS"), 1);
                        acSelFtr = new SelectionFilter(acTypValAr);

                        ed.WriteMessage("\nSelecione uma linha de exemplo: ");
                        // Cancel, Enter or an empty pick gives a non-OK status, which is the
                        // loop's only exit.
                        acSSPrompt = ed.GetSelection(pso, acSelFtr);

                        // If the prompt status is OK, objects were selected
                        if (acSSPrompt.Status == PromptStatus.OK)
                        {
                            SelectionSet acSSet = acSSPrompt.Value;
                            Transaction acTrans = acDatabase.TransactionManager.StartTransaction();
                            using (acTrans)
                            {
                                try
                                {
                                    RegAppTable acRegAppTbl;
                                    acRegAppTbl = acTrans.GetObject(acDatabase.RegAppTableId, OpenMode.ForRead) as RegAppTable;

                                    // Registers the application name when it is missing, so later
                                    // xdata reads and writes under "AGKFRONTS" have a table entry
                                    // to refer to.
                                    if (acRegAppTbl.Has("AGKFRONTS") == false)
                                    {
                                        acRegAppTbl.UpgradeOpen();
                                        RegAppTableRecord acRegAppTblRec = new RegAppTableRecord();
                                        acRegAppTblRec.Name = "AGKFRONTS";
                                        acRegAppTbl.Add(acRegAppTblRec);
                                        acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                                    }


                                    // SingleOnly gives a set with one id, so index 0 is the picked
                                    // line.
                                    ObjectId IDPLINE = acSSet.GetObjectIds()[0];

                                    Polyline ocPOLY = acTrans.GetObject(IDPLINE, OpenMode.ForRead) as Polyline;

                                    if (ocPOLY != null)
                                    {
                                        // Returns null when the line has no xdata for this
                                        // application; the block number then keeps its previous
                                        // value.
                                        ResultBuffer rb = ocPOLY.GetXDataForApplication("AGKFRONTS");

                                        if (rb != null)
                                        {
                                            // When the buffer holds several ASCII strings, each
                                            // one that parses overwrites the number, so the last
                                            // string that parses wins.
                                            foreach (TypedValue tv in rb.AsArray())
                                            {
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    try
                                                    {
                                                        // Only the first field is read, e.g. "12;3;1;..."
                                                        // gives 12. A non-numeric field throws, and the
                                                        // empty catch keeps the earlier value.
                                                        nrobloco = Convert.ToInt32(tv.Value.ToString().ToUpper().Split(';')[0]);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Commits even when nothing was read, so a newly added
                                    // registered application name is kept.
                                    acTrans.Commit();
                                }
                                catch (Autodesk.AutoCAD.Runtime.Exception Ex)
                                {
                                    // Only AutoCAD runtime exceptions are caught here; the loop
                                    // still goes on to EscolheInicio with the current number.
                                    System.Windows.Forms.MessageBox.Show(Ex.Message.ToString());
                                    acTrans.Abort();

                                }
                            }


                            // Runs after the transaction is disposed. Point3d.Origin is passed as
                            // the point, which ConectarLinhas below also treats as "no point".
                            EscolheInicio(nrobloco,Point3d.Origin);

                        }
                        else
                        {
                            // The flag and the break both end the loop; either one alone would be
                            // enough.
                            espera = true;
                            break;
                        }
                    }
                }
                // Runs once, after the user has finished picking, whether or not any line was
                // picked.
                ColetaDadosBlocos();
                PrevisaoEito();
            }

            // Restores the default cursor after the lock is released.
            Cursor.Current = Cursors.Default;

        }


        /// <summary>
        /// Rebuilds the polylines of block NROBLOCO, or of every block when it is -1. MINANG is the
        /// least angle in degrees between two end directions that may be linked, and MAXDIS is the
        /// greatest distance between end points for the first two passes. All erasures and new
        /// polylines happen inside one transaction, so an AutoCAD exception rolls back every block
        /// processed so far. PTCOM, when not the origin, is handed on to EscolheInicio afterwards.
        /// </summary>
        public static void ConectarLinhas(Point3d PTCOM,int NROBLOCO=-1, double MINANG = 150, double MAXDIS = 10)
        {
            var docActivo = Application.DocumentManager.MdiActiveDocument;
            var ed = docActivo.Editor;
            var acDatabase = docActivo.Database;

            Transaction acTrans = acDatabase.TransactionManager.StartTransaction();
            using (acTrans)
            {
                try
                {
                    RegAppTable acRegAppTbl;
                    acRegAppTbl = acTrans.GetObject(acDatabase.RegAppTableId, OpenMode.ForRead) as RegAppTable;

                    // Same registration as in MudaEntradas, so the xdata written by CriaPline
                    // below has a registered name even in a drawing that lacks it.
                    if (acRegAppTbl.Has("AGKFRONTS") == false)
                    {
                        acRegAppTbl.UpgradeOpen();
                        RegAppTableRecord acRegAppTblRec = new RegAppTableRecord();
                        acRegAppTblRec.Name = "AGKFRONTS";
                        acRegAppTbl.Add(acRegAppTblRec);
                        acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                    }



                    //conecta apenas o bloco selecionado
                    for (int x = 0; x < LINFOBLOCOS.Count; x++)
                    {
                        // With the default -1, every entry matches and every block is rebuilt in
                        // turn.
                        if (LINFOBLOCOS[x].NRO == NROBLOCO || NROBLOCO == -1)
                        {

                            // Collects the vertex lists of the original lines together with the
                            // link segments found below; all of it is merged into polylines at the
                            // end.
                            List<List<Coordinate>> lista_linhas = new List<List<Coordinate>> { }; 

                            // One stub per line end, indexed by line: entry k of each list belongs
                            // to the k-th line, which the i != j tests below rely on.
                            List<Point2dCollection> lpts_antigas = new List<Point2dCollection> { };
                            List<Point2dCollection> lpts_novas = new List<Point2dCollection> { };

                            List<ObjectId> LIDSLINHAS = LINFOBLOCOS[x].IDSLINHAS;

                            string tipo_da_linha = "";
                            // The xdata string is rebuilt from the first row of the block with
                            // fixed formats (integers, then three values to two decimals), so
                            // every merged line carries a normalised copy. A string with a bad
                            // field is copied as stored.
                            if (LIDSLINHAS.Count > 0)
                            {
                                var idprimeiroobj = acTrans.GetObject(LIDSLINHAS[0], OpenMode.ForRead) as Polyline;
                                
                                ResultBuffer rb = idprimeiroobj.GetXDataForApplication("AGKFRONTS");

                                if (rb != null)
                                {
                                    foreach (TypedValue tv in rb.AsArray())
                                    {
                                        if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                        {
                                            try
                                            {
                                                string[] kx = tv.Value.ToString().ToUpper().Split(';');
                                                // A block number above Int16 range throws, and so
                                                // does a string with fewer than eight fields; either
                                                // case lands in the catch, which keeps the raw
                                                // string.
                                                Int16 NROb = Convert.ToInt16(kx[0]);
                                                int CARREIRAf = Convert.ToInt32(kx[1]);
                                                int FORMA = Convert.ToInt32(kx[2]);
                                                int RUALINHAS = Convert.ToInt32(kx[3]);
                                                int CARREIRAATUAL = Convert.ToInt32(kx[4]);
                                                double speed = Convert.ToDouble(kx[5]);
                                                double spacing = Convert.ToDouble(kx[6]);
                                                double gps = Convert.ToDouble(kx[7]);

                                                // Example: "12;3;1;2;1;3.456;0.5;1" becomes
                                                // "12;3;1;2;1;3.46;0.50;1.00". The doubles are
                                                // parsed and printed with the current culture's
                                                // number format.
                                                tipo_da_linha =NROb.ToString("0")
                                                    + ";" + CARREIRAf.ToString("0")
                                                    + ";" + FORMA.ToString("0") 
                                                   + ";" + RUALINHAS.ToString("0") 
                                                   + ";" + CARREIRAATUAL.ToString("0") 
                                                   + ";" + speed.ToString("0.00") 
                                                   + ";" + spacing.ToString("0.00")
                                                   + ";" + gps.ToString("0.00");
                                            }
                                            catch
                                            {
                                                tipo_da_linha = tv.Value.ToString();
                                            }
                                        }
                                    }
                                }
                            }

                            // Every line of the block is read and then erased, so only the
                            // polylines created at the end remain for this block.
                            foreach (ObjectId idlinha in LIDSLINHAS)
                            {
                                // Opened for write because of the Erase below; an id whose object
                                // is not a Polyline makes ocPOLY null, and the next line would
                                // then throw.
                                var ocPOLY = acTrans.GetObject(idlinha, OpenMode.ForWrite) as Polyline;
                               
                                int VNumPts = ocPOLY.NumberOfVertices;
                                List<Coordinate> lpts = new List<Coordinate>();

                                for (int i = 0; i < VNumPts; i++)
                                {
                                    lpts.Add(new Coordinate(ocPOLY.GetPoint2dAt(i).X, ocPOLY.GetPoint2dAt(i).Y));
                                }

                                // A line with no vertices adds nothing to the merge, but the
                                // end-point reads below still need at least two vertices.
                                if(lpts.Count > 0)
                                {
                                    lista_linhas.Add(lpts);
                                }


                                //conecta a maior quantidade possível de pontos, os melhores possíveis
                                Point2d PT_INICIAL_PLINE = ocPOLY.GetPoint2dAt(0);
                                // The two vertices nearest each end define that end's direction.
                                Point2d PT_PROXIMO_INICIAL = ocPOLY.GetPoint2dAt(1);
                                Point2d PT_FINAL_PLINE = ocPOLY.GetPoint2dAt(VNumPts - 1);
                                Point2d PT_PROXIMO_FINAL = ocPOLY.GetPoint2dAt(VNumPts - 2);

                                // CalcAng is fed the inner vertex first and the end vertex second,
                                // the same order used for both ends.
                                double ANGPLINHA_INICIAL = CalcAng(PT_PROXIMO_INICIAL, PT_INICIAL_PLINE);
                                double ANGPLINHA_FINAL = CalcAng(PT_PROXIMO_FINAL, PT_FINAL_PLINE);

                                // Each stub starts at a line end and runs 4 drawing units along
                                // that end's angle; the stubs serve only for the matching below
                                // and are never drawn.
                                Point2d PTFSIA = PolarPoints(PT_INICIAL_PLINE, ANGPLINHA_INICIAL, 4);
                                Point2d PTFSIB = PolarPoints(PT_FINAL_PLINE, ANGPLINHA_FINAL, 4);

                                //cria as linhas que vão conectar as demais e depois sume com elas
                                lpts_antigas.Add(new Point2dCollection { PT_INICIAL_PLINE, PTFSIA });
                                lpts_novas.Add(new Point2dCollection { PT_FINAL_PLINE, PTFSIB });
                                // Erasing before the new lines exist is undone with the rest of
                                // the transaction if an AutoCAD exception aborts it.
                                ocPOLY.Erase();
                            }

                            // Stubs already linked. Every pass below skips stubs in this list, so
                            // each end is linked at most once across all three passes.
                            List<Point2dCollection> PTSOK = new List<Point2dCollection> { };
                            // The four pairings (start to start, start to end, end to start, end
                            // to end) are searched in this fixed order, so a start-to-start link
                            // can claim an end before the later pairings see it.
                            List<List<List<Point2dCollection>>> comp = new List<List<List<Point2dCollection>>>
                            { new List<List<Point2dCollection>>{ lpts_antigas,lpts_antigas},
                              new List<List<Point2dCollection>>{ lpts_antigas,lpts_novas},
                              new List<List<Point2dCollection>>{ lpts_novas,lpts_antigas},
                              new List<List<Point2dCollection>>{ lpts_novas,lpts_novas}
                            };

                            // Pass one, strict: nearest partner within MAXDIS whose direction is
                            // nearly opposite and which lies almost straight ahead of the stub,
                            // seen from both sides.
                            foreach (List<List<Point2dCollection>> lcon in comp)
                            {

                                List<Point2dCollection> list1 = lcon[0];
                                List<Point2dCollection> list2 = lcon[1];
                                for (int i = 0; i < list1.Count; i++)
                                {
                                    double ANGUA = CalcAng(list1[i][0], list1[i][1]);
                                    Point2dCollection colparent = list1[i];

                                    if (!PTSOK.Contains(colparent))
                                    {
                                        double dist_min = double.MaxValue;
                                        Point2dCollection ptesol = new Point2dCollection { };

                                        for (int j = 0; j < list2.Count; j++)
                                        {
                                            // i != j skips a stub's own entry in same-list
                                            // pairings, and in mixed pairings it skips the other
                                            // end of the same line, so no line is closed onto
                                            // itself.
                                            if (i != j)
                                            {
                                                double ANGUB = CalcAng(list2[j][0], list2[j][1]);

                                                Coordinate B = new Coordinate(0, 0);
                                                Coordinate p1 = PolarPoints(B, ANGUA, 1);
                                                Coordinate p2 = PolarPoints(B, ANGUB, 1);

                                                // Both directions are laid out from the origin, and
                                                // the angle between them is converted from radians
                                                // to degrees. Stubs pointing east and west give 180
                                                // and pass MINANG 150; east and 120 degrees off give
                                                // 120 and fail.
                                                double ang_local = included_angle(p1, B, p2) / (Math.PI * 2) * 360;

                                                if (ang_local >= MINANG)
                                                {

                                                    Point2dCollection csol = list2[j];

                                                    if (colparent != csol)
                                                    {
                                                        if (!PTSOK.Contains(csol))
                                                        {
                                                            // Distance is measured between the two line ends,
                                                            // the stubs' first points, not between the stub
                                                            // tips.
                                                            double dist = colparent[0].GetDistanceTo(csol[0]);

                                                            if (dist < MAXDIS)
                                                            {
                                                                // Keeps only the nearest candidate that passes every
                                                                // test; dist_min starts at double.MaxValue so any
                                                                // first candidate can win.
                                                                if (dist < dist_min)
                                                                {
                                                                    //valida se está entre os dois pontos, dentro do ângulo mínimo
                                                                    var A = new Coordinate(colparent[0].X, colparent[0].Y);
                                                                    var B1 = new Coordinate(colparent[0].X, colparent[0].Y);
                                                                    var C = new Coordinate(colparent[1].X, colparent[1].Y);

                                                                    // A point 0.1 units from the end, out along the
                                                                    // stub. The angle at that point between the end and
                                                                    // the other end is near 180 only when the other end
                                                                    // lies almost straight ahead.
                                                                    Coordinate midle1 = PolarPoints(A, angpts(B1, C), 0.1);
                                                                    var btester = midle1;
                                                                    var atester = new Coordinate(colparent[0].X, colparent[0].Y);
                                                                    var ctester = new Coordinate(csol[0].X, csol[0].Y);
                                                                    double angcomptesinicio = included_angle(atester, btester, ctester) / (Math.PI * 2) * 360;

                                                                    // Over 175 degrees means the other end is within
                                                                    // about 5 degrees of this stub's forward line; the
                                                                    // same test is then repeated from the other stub.
                                                                    if (angcomptesinicio > 175)
                                                                    {
                                                                        //valida se está entre os dois pontos, dentro do ângulo mínimo
                                                                        A = new Coordinate(csol[0].X, csol[0].Y);
                                                                        B1 = new Coordinate(csol[0].X, csol[0].Y);
                                                                        C = new Coordinate(csol[1].X, csol[1].Y);

                                                                        midle1 = PolarPoints(A, angpts(B1, C), 0.1);

                                                                        btester = midle1;

                                                                        atester = new Coordinate(csol[0].X, csol[0].Y);
                                                                        ctester = new Coordinate(colparent[0].X, colparent[0].Y);

                                                                        double angcomptesfinal = included_angle(atester, btester, ctester) / (Math.PI * 2) * 360;

                                                                        if (angcomptesfinal > 175)
                                                                        {

                                                                            dist_min = dist;
                                                                            ptesol = csol;
                                                                        }

                                                                    }
                                                                }


                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }

                                        // An empty ptesol means no candidate passed. Otherwise a
                                        // straight two-point link joins the two ends, and both
                                        // stubs are marked as used.
                                        if (ptesol.Count > 0)
                                        {
                                            lista_linhas.Add(new List<Coordinate> { new Coordinate(colparent[0].X, colparent[0].Y), new Coordinate(ptesol[0].X, ptesol[0].Y) });

                                            PTSOK.Add(colparent);
                                            PTSOK.Add(ptesol);
                                        }
                                    }
                                }

                            }

                            // Pass two repeats pass one with looser alignment: ends closer than
                            // 1.5 units are linked whatever their offset, and otherwise the other
                            // end only has to lie within 70 degrees of the forward line.
                            foreach (List<List<Point2dCollection>> lcon in comp)
                            {
                                List<Point2dCollection> list1 = lcon[0];
                                List<Point2dCollection> list2 = lcon[1];

                                for (int i = 0; i < list1.Count; i++)
                                {
                                    double ANGUA = CalcAng(list1[i][0], list1[i][1]);
                                    Point2dCollection colparent = list1[i];

                                    if (!PTSOK.Contains(colparent))
                                    {
                                        double dist_min = double.MaxValue;
                                        Point2dCollection ptesol = new Point2dCollection { };

                                        for (int j = 0; j < list2.Count; j++)
                                        {
                                            if (i != j)
                                            {
                                                double ANGUB = CalcAng(list2[j][0], list2[j][1]);

                                                Coordinate B = new Coordinate(0, 0);
                                                Coordinate p1 = PolarPoints(B, ANGUA, 1);
                                                Coordinate p2 = PolarPoints(B, ANGUB, 1);

                                                double ang_local = included_angle(p1, B, p2) / (Math.PI * 2) * 360;

                                                if (ang_local >= MINANG)
                                                {

                                                    Point2dCollection csol = list2[j];

                                                    if (colparent != csol)
                                                    {
                                                        if (!PTSOK.Contains(csol))
                                                        {
                                                            double dist = colparent[0].GetDistanceTo(csol[0]);

                                                            if (dist < MAXDIS )
                                                            {
                                                                if (dist < dist_min)
                                                                {
                                                                    //valida se está entre os dois pontos, dentro do ângulo mínimo
                                                                    var A = new Coordinate(colparent[0].X, colparent[0].Y);
                                                                    var B1 = new Coordinate(colparent[0].X, colparent[0].Y);
                                                                    var C = new Coordinate(colparent[1].X, colparent[1].Y);

                                                                    Coordinate midle1 = PolarPoints(A, angpts(B1, C), 0.1);
                                                                    var btester = midle1;
                                                                    var atester = new Coordinate(colparent[0].X, colparent[0].Y);
                                                                    var ctester = new Coordinate(csol[0].X, csol[0].Y);
                                                                    double angcomptesinicio = included_angle(atester, btester, ctester) / (Math.PI * 2) * 360;

                                                                    // Example: ends 1.2 units apart pass even if
                                                                    // sideways; ends 3 units apart need an angle over
                                                                    // 110.
                                                                    if (angcomptesinicio > 110 || dist < 1.5)
                                                                    {
                                                                        //valida se está entre os dois pontos, dentro do ângulo mínimo
                                                                        A = new Coordinate(csol[0].X, csol[0].Y);
                                                                        B1 = new Coordinate(csol[0].X, csol[0].Y);
                                                                        C = new Coordinate(csol[1].X, csol[1].Y);

                                                                        midle1 = PolarPoints(A, angpts(B1, C), 0.1);

                                                                        btester = midle1;

                                                                        atester = new Coordinate(csol[0].X, csol[0].Y);
                                                                        ctester = new Coordinate(colparent[0].X, colparent[0].Y);

                                                                        double angcomptesfinal = included_angle(atester, btester, ctester) / (Math.PI * 2) * 360;

                                                                        if (angcomptesfinal > 110 || dist < 1.5)
                                                                        {
                                                                            dist_min = dist;
                                                                            ptesol = csol;
                                                                        }

                                                                    }
                                                                }


                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }

                                        if (ptesol.Count > 0)
                                        {
                                            lista_linhas.Add(new List<Coordinate> { new Coordinate(colparent[0].X, colparent[0].Y), new Coordinate(ptesol[0].X, ptesol[0].Y) });

                                            PTSOK.Add(colparent);
                                            PTSOK.Add(ptesol);
                                        }
                                    }
                                }
                            }


                            // Pass three, for ends still free: no distance limit or nearest
                            // search. The first partner in list order whose stub segment crosses
                            // this one, as FindIntersection reports, is linked through the
                            // crossing point.
                            foreach (List<List<Point2dCollection>> lcon in comp)
                            {
                                List<Point2dCollection> list1 = lcon[0];
                                List<Point2dCollection> list2 = lcon[1];

                                for (int i = 0; i < list1.Count; i++)
                                {
                                    double ANGUA = CalcAng(list1[i][0], list1[i][1]);
                                    Point2dCollection colparent = list1[i];

                                    if (!PTSOK.Contains(colparent))
                                    {
                                        // Here the stub is paired with partners in plain list
                                        // order, so the first crossing found is taken even if
                                        // another crossing is closer.
                                        for (int j = 0; j < list2.Count; j++)
                                        {
                                            if (i != j)
                                            {
                                                double ANGUB = CalcAng(list2[j][0], list2[j][1]);

                                                Coordinate B = new Coordinate(0, 0);
                                                Coordinate p1 = PolarPoints(B, ANGUA, 1);
                                                Coordinate p2 = PolarPoints(B, ANGUB, 1);

                                                double ang_local = included_angle(p1, B, p2) / (Math.PI * 2) * 360;

                                                if (ang_local >= MINANG)
                                                {

                                                    Point2dCollection csol = list2[j];

                                                    if (!PTSOK.Contains(csol))
                                                    {
                                                        Point2d timteipmat = new Point2d(0, 0);

                                                        // Both stubs are only 4 units long, so only ends
                                                        // whose stubs overlap within that reach can be
                                                        // linked in this pass.
                                                        bool res=FindIntersection(colparent[0], colparent[1], csol[0], csol[1], out timteipmat);

                                                        if(res==true)
                                                        {
                                                            // A three-point link: this end, the crossing point,
                                                            // then the partner's end.
                                                            lista_linhas.Add(new List<Coordinate> { 
                                                            new Coordinate(colparent[0].X, colparent[0].Y),
                                                            new Coordinate (timteipmat.X,timteipmat.Y), 
                                                            new Coordinate(csol[0].X, csol[0].Y) });

                                                            PTSOK.Add(colparent);
                                                            PTSOK.Add(csol);
                                                            // Stops the partner search once this stub is linked,
                                                            // so it is not given a second link.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }

                            // Merges the original vertex lists and all the links into the
                            // polylines that replace the erased ones; whatever links ends in the
                            // result depends on this call.
                            var RESUL=AGK_JOIN_LINES_2D(lista_linhas);

                            foreach(List<Coordinate> c in RESUL)
                            {
                                // Block 7 is the one exception: its lines get 171 as the third
                                // argument instead of the block number.
                                if (LINFOBLOCOS[x].NRO != 7)
                                {
                                    // Every merged line gets the xdata string read from the
                                    // block's first row, so all lines in a block share that
                                    // block's attributes. tipo_da_linha stays empty when that row
                                    // has no xdata string.
                                    CriaPline(c, "0", (short)LINFOBLOCOS[x].NRO, tipo_da_linha);
                                }
                                else
                                {

                                    CriaPline(c, "0", 171, tipo_da_linha);

                                }
                            }
                        }
                    }

                    // One commit for every block handled, so erasures and new lines are saved
                    // together.
                    acTrans.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception Ex)
                {
                    System.Windows.Forms.MessageBox.Show(Ex.Message.ToString());
                    // Aborting undoes the erasures as well, so the drawing keeps its original
                    // lines.
                    acTrans.Abort();
                }

            }

            // Point3d.Origin means "no start point", so callers that pass it skip EscolheInicio; a
            // real point at the exact origin would be skipped too.
            if(PTCOM!=Point3d.Origin)
            {
                EscolheInicio(NROBLOCO, PTCOM);
            }
        }
    }
}
