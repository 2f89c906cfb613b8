/*
 * Joins open 2D polylines on the VINHACA layer into longer chains, and provides a command that
 * threads selected points into polylines. conexao_linhas_vinhaca erases the VINHACA polylines
 * already in the drawing and copies the vertices of the set held in acSSPrompt0. It passes those
 * vertices to CONNECTA_LINHAS and redraws the result, coloring each new polyline by its length
 * against MINLEN and MAXLEN. CONNECTA_LINHAS repeats passes that join pairs whose endpoints lie
 * within MAXDIS and whose end segments pass an angle test built on included_angle, stopping when a
 * pass joins nothing. The LLLI command orders the picked points with SortByDistance and
 * NearestPoint, then starts a new polyline on layer "0" wherever a step reaches the maximum
 * distance.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using DotSpatial.Topology;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// CONEXÃO DE LINHA DA VINHAÇA
        /// </summary>
        public static void conexao_linhas_vinhaca(double MAXDIS, double MINANG, double MAXLEN, double MINLEN)
        {
            // The document stays locked for the whole run, which AutoCAD requires when the
            // database is changed from outside a normal command context.
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                string _layerName = "VINHACA";
                System.Drawing.Color _layerColor = System.Drawing.Color.Aqua;
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                Database db = doc.Database;
                // Cria_Layer commits its own transaction, so the VINHACA layer exists before any
                // polyline is created on it; an existing layer keeps its current color.
                Cria_Layer(_layerName, _layerColor);

                PromptSelectionOptions options1 = new PromptSelectionOptions();
                TypedValue[] ArTipos1 = new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.LayerName, _layerName) };
                SelectionFilter ArFiltro1 = new SelectionFilter(ArTipos1);
                // Both selections run before the transaction starts, so this set lists the VINHACA
                // polylines present on entry; they are erased below before the new ones are drawn.
                PromptSelectionResult ArselecaoPLs_Anterior = ed.SelectAll(ArFiltro1);

                PromptSelectionOptions options = new PromptSelectionOptions();
                TypedValue[] ArTipos = new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.LayerName, _layerName) };
                SelectionFilter ArFiltro = new SelectionFilter(ArTipos);
                PromptSelectionResult ArselecaoPLs = ed.SelectAll(ArFiltro);

                // acSSPrompt0 is a selection result kept outside this method; when its status is
                // not OK, nothing else happens, not even the erasure.
                if (acSSPrompt0.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt0.Value;
                    // One transaction covers the erasure, the reading and the recoloring, so a
                    // runtime exception caught below aborts all of them together.
                    Transaction tr = doc.Database.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            //DELETA TODOS COM LAYER "VINHAÇA" ANTERIORMENTE
                            if (ArselecaoPLs_Anterior.Status == PromptStatus.OK)
                            {
                                SelectionSet acSSet1 = ArselecaoPLs_Anterior.Value;
                                for (int i = 0; i < acSSet1.Count; i++)
                                {
                                    ObjectId acObjId = acSSet1.GetObjectIds()[i];
                                    Polyline acPolLn = tr.GetObject(acObjId, OpenMode.ForWrite) as Polyline;
                                    if (acPolLn != null)
                                    {
                                        acPolLn.Erase();
                                    }
                                }
                            }

                            //FINALIZA DELETA TODOS COM LAYER "VINHAÇA" ANTERIORMENTE
                            Cursor.Current = Cursors.Default;
                            // Each inner list holds one polyline's vertices in order; only X and Y
                            // are copied, so bulges (arc segments) and elevation are not carried
                            // into the joined result.
                            List<List<Coordinate>> LLPTS1 = new List<List<Coordinate>>(); // Coordenadas dentro de uma lista

                            //TRANSFORMA TODAS AS LINHAS "VINHACA" NO DESENHO EM LISTA
                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId acObjId = acSSet.GetObjectIds()[i];
                                // Objects that are not polylines fail the as-cast and are skipped
                                // instead of throwing.
                                Polyline acPolLn = tr.GetObject(acObjId, OpenMode.ForRead) as Polyline;
                                if (acPolLn != null)
                                {
                                    List<Coordinate> acPTS1 = new List<Coordinate>();
                                    for (int j = 0; j < acPolLn.NumberOfVertices; j++)
                                    {
                                        acPTS1.Add(new Coordinate(acPolLn.GetPoint2dAt(j).X, acPolLn.GetPoint2dAt(j).Y));
                                    }
                                    LLPTS1.Add(acPTS1);
                                }
                            }
                            //FINALIZA TODAS AS LINHAS "VINHAÇA" NO DESENHO EM LISTA

                            //TRANSFORMA TODAS AS LINHAS "VINHACA" QUE FORAM INSERIDAS NO DESENHO EM UMA LISTA
                            List<List<Coordinate>> LLPTS2 = new List<List<Coordinate>>();
                            if (ArselecaoPLs.Status == PromptStatus.OK)
                            {
                                ObjectId[] ArselecaoPLs_id = acSSet.GetObjectIds();
                                SelectionSet acSSet1 = acSSet;
                                for (int i = 0; i < acSSet1.Count; i++)
                                {
                                    ObjectId acObjId = acSSet1.GetObjectIds()[i];
                                    Polyline acPolLn = tr.GetObject(acObjId, OpenMode.ForRead) as Polyline;
                                    if (acPolLn != null)
                                    {
                                        // Only polylines whose ids are absent from ArselecaoPLs_id
                                        // are collected here; LLPTS2 is redrawn below as it is,
                                        // without passing through CONNECTA_LINHAS.
                                        if (!ArselecaoPLs_id.Contains(acObjId))
                                        {
                                            List<Coordinate> acPTS1 = new List<Coordinate>();
                                            for (int j = 0; j < acPolLn.NumberOfVertices; j++)
                                            {
                                                acPTS1.Add(new Coordinate(acPolLn.GetPoint2dAt(j).X, acPolLn.GetPoint2dAt(j).Y));
                                            }
                                            LLPTS2.Add(acPTS1);
                                        }
                                    }
                                }
                            }
                            //FINALIZA TODAS AS LINHAS "VINHACA" QUE FORAM INSERIDAS NO DESENHO EM UMA LISTA

                            List<List<Coordinate>> LLPTS0 = CONNECTA_LINHAS(LLPTS1, MAXDIS, (MINANG / 180) * Math.PI, MAXLEN);

                            //CRIA AS LINHAS DE VINHAÇA NO DESENHO
                            try
                            {
                                foreach (List<Coordinate> acPTS0 in LLPTS0)
                                {
                                    Point2dCollection ptss = new Point2dCollection();
                                    foreach (Coordinate pt in acPTS0)
                                    {
                                        ptss.Add(new Point2d(pt.X, pt.Y));
                                    }
                                    // CriaPlineLayer returns the new entity's id, which is
                                    // reopened for write in tr so its color can be set from its
                                    // measured length.
                                    ObjectId acObjId = CriaPlineLayer(ptss, _layerName, false, 0);
                                    Polyline acPolLn = tr.GetObject(acObjId, OpenMode.ForWrite) as Polyline;
                                    if (acPolLn != null)
                                    {
                                        // Too short gets ACI 1 (red), too long ACI 5 (blue), and
                                        // anything in [MINLEN, MAXLEN] ACI 3 (green); a length
                                        // exactly equal to either bound counts as in range.
                                        if (acPolLn.Length < MINLEN)
                                        {
                                            acPolLn.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                                        }
                                        else if (acPolLn.Length > MAXLEN)
                                        {
                                            acPolLn.Color = Color.FromColorIndex(ColorMethod.ByAci, 5);
                                        }
                                        else
                                        {
                                            acPolLn.Color = Color.FromColorIndex(ColorMethod.ByAci, 3);
                                        }
                                    }
                                }
                                // Same length-based coloring as above, applied to the polylines in
                                // LLPTS2.
                                foreach (List<Coordinate> acPTS0 in LLPTS2)
                                {
                                    Point2dCollection ptss = new Point2dCollection();
                                    foreach (Coordinate pt in acPTS0)
                                    {
                                        ptss.Add(new Point2d(pt.X, pt.Y));
                                    }
                                    ObjectId acObjId = CriaPlineLayer(ptss, _layerName, false, 0);
                                    {
                                        Polyline acPolLn = tr.GetObject(acObjId, OpenMode.ForWrite) as Polyline;
                                        if (acPolLn != null)
                                        {
                                            if (acPolLn.Length < MINLEN)
                                            {
                                                acPolLn.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                                            }
                                            else if (acPolLn.Length > MAXLEN)
                                            {
                                                acPolLn.Color = Color.FromColorIndex(ColorMethod.ByAci, 5);
                                            }
                                            else
                                            {
                                                acPolLn.Color = Color.FromColorIndex(ColorMethod.ByAci, 3);
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                            //FINALIZA CRIA AS LINHAS DE VINHAÇA NO DESENHO

                            //FINALIZA TODO O PROCESSO DE CONEXÃO
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception e)
                        {
                            // Only AutoCAD runtime exceptions reach here; any exception while
                            // drawing is swallowed by the inner empty catch, so the commit still
                            // runs with whatever was drawn up to that point.
                            System.Windows.Forms.MessageBox.Show(e.Message.ToString());
                            // Aborting discards every change made through tr, including the
                            // erasure of the previous VINHACA polylines.
                            tr.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function to connect lines with the specified constraints
        /// </summary>
        public static List<List<Coordinate>> CONNECTA_LINHAS(List<List<Coordinate>> LLPTS, double MAXDIS, double MINANG, double MAXLEN)
        {
            // Complement of the minimum angle
            var min_Ang = Math.PI - MINANG;
            // LLPTSREV collects the output of the current pass; after each pass it becomes the
            // input of the next, and the last one is returned.
            List<List<Coordinate>> LLPTSREV = new List<List<Coordinate>> { };
            // algumacoisa records whether the pass joined anything, and the loop ends after the
            // first pass with no join. Each join removes one list from the input, so the count
            // falls each time and the loop cannot run forever.
            bool algumacoisa = true;
            int contador_ciclo = 1;
            while (algumacoisa == true)
            {
                LLPTSREV = new List<List<Coordinate>> { };
                var LLPTS11 = new List<List<Coordinate>> { };
                algumacoisa = false;
                
                // User is informed if process is taking long
                ProgressMeter acPMTr = new ProgressMeter();
                // contador_ciclo only numbers the passes in the progress-meter caption.
                acPMTr.Start("Processando (" + contador_ciclo.ToString("0") + ")...");
                acPMTr.SetLimit(LLPTS.Count());
                
                for (int i = 0; i < LLPTS.Count(); i++)
                {
                    acPMTr.MeterProgress();
                    // DoEvents keeps the AutoCAD window and any open form responsive during long
                    // passes.
                    System.Windows.Forms.Application.DoEvents();

                    // Input lists are changed in place by Reverse and AddRange, so the caller's
                    // lists may come back altered.
                    List<Coordinate> LLPTS0 = LLPTS[i];
                    LineString LLPTS00 = new LineString(LLPTS0.ToArray());
                    double tamanho_pl0 = LLPTS00.Length;
                    bool deu_certo = false;

                    // Only later entries are tried as partners. The first partner that passes both
                    // the distance test and the angle test is joined and the inner loop stops, so
                    // each list is joined at most once per pass.
                    for (int i1 = i + 1; i1 < LLPTS.Count(); i1++)
                    {
                        List<Coordinate> LLPTS1 = LLPTS[i1];
                        LineString LLPTS11s = new LineString(LLPTS1.ToArray());
                        double tamanho_pl1 = LLPTS11s.Length;
                        // The combined length of the two polylines must stay strictly below
                        // MAXLEN, and the gap bridged between their endpoints is not counted. With
                        // MAXLEN 100, lengths 40 and 55 may join, but 40 and 60 may not.
                        if (MAXLEN > tamanho_pl0 + tamanho_pl1)
                        {
                            // This is a reference comparison, guarding against the same list
                            // object appearing twice.
                            if (LLPTS0 != LLPTS1)
                            {
                                List<int> LLPTS0x = new List<int> { };

                                // The four endpoint pairings form an else-if chain, so only the
                                // first pairing within MAXDIS gets its angle test; if that test
                                // fails, the other pairings are not tried for this partner.
                                if (DistPts(LLPTS0[0], LLPTS1[0]) <= MAXDIS)//Para pegar do 0 da PL0 e 0 da PL1
                                {
                                    // Compares |sin| of the angle at each joining endpoint with
                                    // min_Ang = π − MINANG. With MINANG 150°, min_Ang is π/6 ≈
                                    // 0.524, so each angle must lie within about 31.6° of a
                                    // straight line (π) or of a full fold-back (0). The indexes
                                    // [1] and Count−2 need at least two points in each list.
                                    if (Math.Abs(Math.Sin(included_angle(LLPTS1[1], LLPTS1[0], LLPTS0[0]))) < min_Ang && Math.Abs(Math.Sin(included_angle(LLPTS0[1], LLPTS0[0], LLPTS1[0]))) < min_Ang)
                                    {
                                        // Start meets start: LLPTS1 is reversed so its start
                                        // becomes its end, then LLPTS0 is appended, giving
                                        // end1…start1, start0…end0.
                                        LLPTS1.Reverse();
                                        LLPTS1.AddRange(LLPTS0);
                                        LLPTSREV.Add(LLPTS1);
                                        // Removing the partner at i1 > i does not shift index i,
                                        // and it keeps the partner from being visited again in
                                        // this pass.
                                        LLPTS.RemoveAt(i1);
                                        deu_certo = true;
                                        algumacoisa = true;
                                        break;
                                    }
                                }
                                else if (DistPts(LLPTS0[0], LLPTS1.Last()) <= MAXDIS)//Para pegar do 0 da PL0 e fim da PL1
                                {
                                    if (Math.Abs(Math.Sin(included_angle(LLPTS1[LLPTS1.Count - 2], LLPTS1[LLPTS1.Count - 1], LLPTS0[0]))) < min_Ang && Math.Abs(Math.Sin(included_angle(LLPTS0[1], LLPTS0[0], LLPTS1.Last()))) < min_Ang)
                                    {
                                        // The end of LLPTS1 meets the start of LLPTS0, so plain
                                        // concatenation keeps the direction of both.
                                        LLPTS1.AddRange(LLPTS0);
                                        LLPTSREV.Add(LLPTS1);
                                        LLPTS.RemoveAt(i1);
                                        deu_certo = true;
                                        algumacoisa = true;
                                        break;
                                    }
                                }
                                else if (DistPts(LLPTS0.Last(), LLPTS1[0]) <= MAXDIS)//Para pegar do 0 da PL1 e fim da PL0
                                {
                                    if (Math.Abs(Math.Sin(included_angle(LLPTS1[1], LLPTS1[0], LLPTS0.Last()))) < min_Ang && Math.Abs(Math.Sin(included_angle(LLPTS0[LLPTS0.Count - 2], LLPTS0.Last(), LLPTS1[0]))) < min_Ang)
                                    {
                                        // The end of LLPTS0 meets the start of LLPTS1, so LLPTS1
                                        // is appended unchanged.
                                        LLPTS0.AddRange(LLPTS1);
                                        LLPTSREV.Add(LLPTS0);
                                        LLPTS.RemoveAt(i1);
                                        deu_certo = true;
                                        algumacoisa = true;
                                        break;
                                    }
                                }
                                else if (DistPts(LLPTS0.Last(), LLPTS1.Last()) <= MAXDIS)//Para pegar do fim da PL0 e fim da PL1
                                {
                                    if (Math.Abs(Math.Sin(included_angle(LLPTS1[LLPTS1.Count - 2], LLPTS1.Last(), LLPTS0.Last()))) < min_Ang && Math.Abs(Math.Sin(included_angle(LLPTS0[LLPTS0.Count - 2], LLPTS0.Last(), LLPTS1.Last()))) < min_Ang)
                                    {
                                        // End meets end: LLPTS1 is reversed so its end point comes
                                        // right after LLPTS0's end.
                                        LLPTS1.Reverse();
                                        LLPTS0.AddRange(LLPTS1);
                                        LLPTSREV.Add(LLPTS0);
                                        LLPTS.RemoveAt(i1);
                                        deu_certo = true;
                                        algumacoisa = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // A list with no partner in this pass is carried over unchanged; a list
                    // already absorbed into an earlier one was removed and is never reached.
                    if (!deu_certo)
                    {
                        LLPTSREV.Add(LLPTS0);
                    }
                }
                acPMTr.Stop();
                LLPTS = LLPTSREV;
                contador_ciclo += 1;
            }
            // On an empty input, the first pass joins nothing and an empty list is returned.
            return LLPTSREV;
        }

        /// <summary>
        /// Calculate included angle between three points
        /// </summary>
        public static double included_angle(Coordinate p0, Coordinate c, Coordinate p1)
        {
            // These are the sides of the triangle p0–c–p1: v0_dist and v1_dist run from the vertex
            // c, and pts_dist is the side facing c.
            double v0_dist = Math.Sqrt(Math.Pow(c.X - p0.X, 2) + Math.Pow(c.Y - p0.Y, 2));
            double v1_dist = Math.Sqrt(Math.Pow(c.X - p1.X, 2) + Math.Pow(c.Y - p1.Y, 2));
            double pts_dist = Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2));

            // The law of cosines gives the angle at c as acos((v1²+v0²−pts²)/(2·v1·v0)). If c
            // coincides with p0 or p1 the quotient is 0/0, and rounding can push it just outside
            // [−1, 1]; both cases give NaN. π is returned instead, which CONNECTA_LINHAS accepts
            // as a straight continuation because sin(π) is near 0.
            if (double.IsNaN(Math.Acos((Math.Pow(v1_dist, 2) + Math.Pow(v0_dist, 2) - Math.Pow(pts_dist, 2)) / (2 * v1_dist * v0_dist))))
            {
                return Math.PI;
            }
            else
            {
                // Example: p0 (0,0), c (1,0) and p1 (2,0) give v0 = v1 = 1 and pts = 2, so the
                // quotient is (1+1−4)/2 = −1 and the angle is π. With p1 (1,1) instead, pts² = 2,
                // the quotient is 0 and the angle is π/2.
                return Math.Acos((Math.Pow(v1_dist, 2) + Math.Pow(v0_dist, 2) - Math.Pow(pts_dist, 2)) / (2 * v1_dist * v0_dist));
            }
        }

        /// <summary>
        /// Plain 2D Euclidean distance; CONNECTA_LINHAS compares it with MAXDIS inclusively.
        /// </summary>
        private static double DistPts(Coordinate P1, Coordinate P2)
        {
            return Math.Sqrt(Math.Pow(P2.X - P1.X, 2) + Math.Pow(P2.Y - P1.Y, 2));
        }
        /// <summary>
        /// Adds a layer named layName with the RGB of layColor, but only when no layer of that name
        /// exists.
        /// </summary>
        public static void Cria_Layer(string layName, System.Drawing.Color layColor)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            byte cr = layColor.R;
            byte cg = layColor.G;
            byte cb = layColor.B;
            Transaction trans = db.TransactionManager.StartTransaction();
            using (trans)
            {
                LayerTable layTable = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);
                // An existing layer is left untouched, so a different layColor has no effect on
                // it. The table is opened for read and upgraded only when a layer must be added.
                if (!layTable.Has(layName))
                {
                    LayerTableRecord newLayer = new LayerTableRecord();
                    newLayer.Name = layName;
                    newLayer.Color = Color.FromRgb(cr, cg, cb);
                    layTable.UpgradeOpen();
                    layTable.Add(newLayer);
                    trans.AddNewlyCreatedDBObject(newLayer, true);
                }
                // Commit runs in both branches; when nothing was added it simply ends the
                // transaction.
                trans.Commit();
            }
        }

        /// <summary>
        /// Asks for POINT entities and a maximum distance, then draws polylines on layer "0"
        /// through the points in nearest-neighbour order.
        /// </summary>
        [CommandMethod("LLLI")]
        public void LLI()
        {
            // Get the current document and database
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = doc.Database;
            Editor acDocEd = doc.Editor;
            List<List<double>> XYs = new List<List<double>> { };

            PromptSelectionOptions acSelPrO = new PromptSelectionOptions();
            SelectionFilter acSelFtr = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "POINT") });
            acSelPrO.MessageForAdding = "Select Points:";
            acSelPrO.AllowDuplicates = false;
            PromptSelectionResult acSelPr = acDocEd.GetSelection(acSelPrO, acSelFtr);
            // Cancel or error ends the command before the distance prompt.
            if (acSelPr.Status == PromptStatus.Cancel)
            { return; }
            if (acSelPr.Status == PromptStatus.Error)
            { return; }
            SelectionSet selecao = acSelPr.Value;
            var qtd = selecao.Count;
            var id = selecao.GetObjectIds();

            // Prompt the user for the maximum distance
            PromptDistanceOptions pDisO = new PromptDistanceOptions("\nDistância Máxima: ");
            pDisO.AllowNegative = false;
            pDisO.AllowNone = false;
            // Negative and zero distances are rejected by the prompt, so maxdist is positive.
            pDisO.AllowZero = false;
            pDisO.AllowArbitraryInput = true;
            pDisO.DefaultValue = 20;
            PromptDoubleResult pPIRes_x = doc.Editor.GetDistance(pDisO);
            if (pPIRes_x.Status == PromptStatus.Cancel) { return; }
            if (pPIRes_x.Status == PromptStatus.Error) { return; }
            double maxdist = pPIRes_x.Value;

            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                Point2dCollection selecao_unsort = new Point2dCollection { };

                //Progress meter
                PARALELISMO acPMTr1 = new PARALELISMO();
                // A PARALELISMO form is shown here only as a progress window while the positions
                // are read.
                acPMTr1.Show();
                acPMTr1.andamento.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
                acPMTr1.txtAndamento.Text = "0";
                acPMTr1.txtAndamento.Refresh();
                var selecao_unsortmax = qtd;
                acPMTr1.andamento.Maximum = selecao_unsortmax;
                //Fim progress meter

                for (int i = 0; i < qtd; i++)//Origem
                {
                    //Progress meter
                    acPMTr1.andamento.Value = i;
                    acPMTr1.txtAndamento.Text = i.ToString("0") + " / " + qtd.ToString("0");
                    acPMTr1.txtAndamento.Refresh();
                    //Fim progress meter

                    DBPoint acEnt1;
                    // The cast relies on every id being a DBPoint, which the POINT filter
                    // provides; only X and Y are kept.
                    acEnt1 = (DBPoint)acTrans.GetObject(id[i], OpenMode.ForRead, false);
                    var ent1_coords = new Point2d(acEnt1.Position.X, acEnt1.Position.Y);
                    selecao_unsort.Add(ent1_coords);
                }
                acPMTr1.Close();
                // SortByDistance empties selecao_unsort as it builds the ordered copy.
                Point2dCollection selecao_sort = SortByDistance(selecao_unsort); //Ordena de maneira mais rápida as coordenadas dos pontos selecionados
                PARALELISMO acPMTr2 = new PARALELISMO();
                acPMTr2.Show();
                acPMTr2.andamento.Value = 0;
                acPMTr2.txtAndamento.Refresh();
                acPMTr2.andamento.Maximum = selecao_sort.Count;

                var maxdist2 = maxdist * maxdist;
                //Cria linhas múltiplas de coordenadas distantes menores que o raio
                Point2dCollection acPTS0 = new Point2dCollection();
                acPTS0.Add(selecao_sort[0]);
                for (int i = 1; i < selecao_sort.Count; i++)
                {
                    acPMTr2.andamento.Value = i;
                    // A point within 0.01 of the previous point in the order is skipped as a
                    // duplicate and never added.
                    if (selecao_sort[i - 1].GetDistanceTo(selecao_sort[i]) > 0.01)
                    {
                        // Example with maxdist 20: sorted points (0,0), (10,0), (35,0), (40,0)
                        // give a polyline (0,0)–(10,0). The 25-unit step then starts a new run at
                        // (35,0), which (40,0) joins, and that run is drawn after the loop.
                        if (selecao_sort[i - 1].GetDistanceTo(selecao_sort[i]) < maxdist)
                        {
                            acPTS0.Add(selecao_sort[i]);
                        }
                        else
                        {
                            // A run of a single point is dropped rather than drawn as a degenerate
                            // polyline.
                            if (acPTS0.Count > 1)
                            {
                                CriaPlineLayer(acPTS0, "0", false, 0);
                            }
                            acPTS0 = new Point2dCollection();
                            acPTS0.Add(selecao_sort[i]);
                        }
                    }
                }
                // Flushes the last run, which the loop never closes on its own.
                if (acPTS0.Count > 1)
                {
                    CriaPlineLayer(acPTS0, "0", false, 0);
                }
                acPMTr2.Close();
                // Save the new object to the database
                acTrans.Commit();
            }
        }

        /// <summary>
        /// Orders points greedily: it starts from the point closest to the origin, then repeatedly
        /// takes the remaining point closest to the last one taken. The cost is quadratic in the
        /// point count, and each chosen point is removed from lst, so the caller's collection ends
        /// up empty.
        /// </summary>
        private Point2dCollection SortByDistance(Point2dCollection lst)
        {
            Point2dCollection final = new Point2dCollection();
            final.Add(lst[NearestPoint(new Point2d(0, 0), lst)]);
            // Remove drops the first equal point; with duplicate coordinates the twin stays behind
            // and is picked next at distance 0.
            lst.Remove(final[0]);
            int i = 0;
            //Progress meter
            PARALELISMO acPMTr3 = new PARALELISMO();
            acPMTr3.Show();
            acPMTr3.andamento.Maximum = lst.Count;
            //Fim progress meter
            while (lst.Count > 0)
            {
                acPMTr3.andamento.Value = i;
                acPMTr3.txtAndamento.Text = lst.Count.ToString("0");
                acPMTr3.txtAndamento.Refresh();
                final.Add(lst[NearestPoint(final[final.Count - 1], lst)]);
                lst.Remove(final[final.Count - 1]);
                i++;
            }
            acPMTr3.Close();
            return final;
        }

        /// <summary>
        /// Returns the index of the point in lookIn closest to srcPt. Ties keep the lower index,
        /// because only a strictly smaller distance replaces the current best. An empty lookIn
        /// returns 0 from the default pair.
        /// </summary>
        private int NearestPoint(Point2d srcPt, Point2dCollection lookIn)
        {
            // Lowest distance found so far and its corresponding index.
            KeyValuePair<double, int> distToIndex = new KeyValuePair<double, int>();

            // Iterate through our list of items to find out which is closest
            for (int i = 0; i < lookIn.Count; i++)
            {
                double dist = Math.Sqrt(Math.Pow(srcPt.X - lookIn[i].X, 2) + Math.Pow(srcPt.Y - lookIn[i].Y, 2));
                if (i == 0)
                {
                    // No comparisons yet. Just assign this as our winning index.
                    distToIndex = new KeyValuePair<double, int>(dist, i);
                }
                else if (dist < distToIndex.Key)
                {
                    // We found a closer point.
                    distToIndex = new KeyValuePair<double, int>(dist, i);
                }
            }

            // Return the value
            return distToIndex.Value;
        }
    }
}
