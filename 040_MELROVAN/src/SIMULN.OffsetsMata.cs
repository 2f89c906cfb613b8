/*
 * Part of a Windows Forms dialog that drives AutoCAD drawing work. Its main routine, OffsetsMata,
 * fills a boundary region (optionally clipped to SOMBRA) with parallel offset lines spaced by
 * ENTRELIN. The lines are taken from two reference polylines toward a point the user picks, and
 * the routine records the polylines it creates in IDSOFFS so the next run erases and redraws them.
 * The button handlers set OPERACAO before calling ProcessaCurvas, turn two picked points into a
 * line angle for nrgraus, and fix the current result by forgetting its ids. Simulation parameters
 * are saved and loaded as one line of thirteen semicolon-separated fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using System.Linq;

using static AGE.AGENGINE;

namespace MELROVAN
{
    public partial class SIMULN : Form
    {
        /// <summary>
        /// Picks a point (or reuses PTCURVA) and redraws the offset lines. The first pass steps
        /// offsets of the SVID1 polyline toward the point and clips each one to the region. It then
        /// cuts that region along the last offset that touched it and keeps the piece away from
        /// SVID1. The second pass steps offsets of SVID2 into that remaining piece until one misses
        /// it. All drawing changes of a pass happen in one transaction.
        /// </summary>
        public List<ObjectId> OffsetsMata(bool UPDATEONLY, bool ASKPOINT = false, bool SINGLE = false)
        {
            List<ObjectId> erros = new List<ObjectId>();
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            // The branch is chosen by the SINGLEONLY field. In that branch only the two routines
            // run, with no prompt or transaction in this method.
            if (SINGLEONLY)
            {
                OffsetsSimetricos();
                TemaDeclividade();
            }
            else
            {
                // repete keeps the pick-and-draw loop going, and prompt_pt records whether the
                // last point prompt returned a point.
                bool repete = true;
                bool prompt_pt = true;
                while (repete == true)
                {
                    //ANALISA SOMBRA
                    NetTopologySuite.Geometries.Geometry poli_buffer = POLBDY_REG;
                    // Each pass starts again from the whole boundary region. When a shadow is set,
                    // only its overlap with the boundary is filled; the 0.1 buffer lets lines
                    // lying on the shadow's edge still count as inside.
                    if (SOMBRA != null)
                    {
                        poli_buffer = POLBDY_REG.Intersection(SOMBRA.Buffer(0.1));
                    }

                    PromptPointOptions opt = new PromptPointOptions("\nIndique o ponto intermediário:");
                    opt.AllowNone = true;
                    opt.AllowArbitraryInput = true;
                    // In interactive mode repete stays true, so the user keeps picking points and
                    // each pick redraws. A cancelled or empty prompt sets prompt_pt false, and
                    // that ends the loop below.
                    if (UPDATEONLY == false)
                    {
                        PromptPointResult ptRes = ed.GetPoint(opt);
                        if (ptRes.Status == PromptStatus.OK)
                        {
                            PTCURVA = ptRes.Value;
                            prompt_pt = true;
                        }
                        else
                            prompt_pt = false;
                    }
                    else
                    {
                        // Update-only mode runs a single pass with the stored PTCURVA. With
                        // ASKPOINT it behaves like interactive mode, looping until the prompt is
                        // not answered with a point.
                        repete = false;
                        prompt_pt = true;
                        if (ASKPOINT == true)
                        {
                            repete = true;
                            PromptPointResult ptRes = ed.GetPoint(opt);
                            if (ptRes.Status == PromptStatus.OK)
                            {
                                PTCURVA = ptRes.Value;
                                prompt_pt = true;
                            }
                            else
                                prompt_pt = false;
                        }
                    }
                    // Point3d.Origin is treated as "no point chosen yet", so no drawing happens
                    // until a point exists. Skipping the drawing also ends the loop.
                    if (PTCURVA != Point3d.Origin && prompt_pt == true)
                    {
                        using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                //LIMPA RESULTADO ANTERIOR
                                foreach (ObjectId id in IDSOFFS)
                                {
                                    // Each erase has its own try, so an id that is already erased
                                    // or is not a polyline is skipped and the rest are still
                                    // cleared.
                                    try
                                    {
                                        Polyline pl = (Polyline)trans.GetObject(id, OpenMode.ForWrite);
                                        if (pl != null)
                                        {
                                            pl.Erase();
                                        }
                                    }
                                    catch
                                    { }
                                }
                                // Both id lists start empty after the old entities are erased, so
                                // from here on they hold only what this pass creates.
                                IDSOFFS = new List<ObjectId>();

                                foreach (ObjectId id in IDSTEMA)
                                {
                                    try
                                    {
                                        Polyline pl = (Polyline)trans.GetObject(id, OpenMode.ForWrite);
                                        if (pl != null)
                                        {
                                            pl.Erase();
                                        }
                                    }
                                    catch
                                    { }
                                }
                                IDSTEMA = new List<ObjectId>();


                                //TRABALHA

                                double dist = ENTRELIN;
                                ObjectId sv1_id = SVID1;
                                // The reference polylines and the boundary are opened for write
                                // and flattened to elevation 0. Because the transaction is
                                // committed, this change stays on the original entities.
                                Polyline sv1 = (Polyline)trans.GetObject(sv1_id, OpenMode.ForWrite);
                                sv1.Elevation = 0;
                                ObjectId sv2_id = SVID2;
                                Polyline sv2 = (Polyline)trans.GetObject(sv2_id, OpenMode.ForWrite);
                                sv2.Elevation = 0;
                                ObjectId id_bdy = BDID;
                                Polyline plbdy = (Polyline)trans.GetObject(id_bdy, OpenMode.ForWrite);
                                plbdy.Elevation = 0;

                                if (plbdy != null)
                                {
                                    var ly_name = plbdy.Layer;
                                    List<Coordinate> coord_bdy = new List<Coordinate>();

                                    for (int i = 0; i < plbdy.NumberOfVertices; i++)
                                    {
                                        coord_bdy.Add(new Coordinate(plbdy.GetPoint2dAt(i).X, plbdy.GetPoint2dAt(i).Y));
                                    }
                                    coord_bdy.Add(new Coordinate(plbdy.StartPoint.X, plbdy.StartPoint.Y));
                                    List<Coordinate> sv1_coord = new List<Coordinate>();
                                    for (int i = 0; i < sv1.NumberOfVertices; i++)
                                    {
                                        sv1_coord.Add(new Coordinate(sv1.GetPoint2dAt(i).X, sv1.GetPoint2dAt(i).Y));
                                    }

                                    //EXTENDE SCARELIN
                                    sv1_coord = XTEND(sv1_coord, 1000);
                                    // An NTS copy of the extended first reference line is kept for
                                    // the distance test that picks the remaining region after the
                                    // first pass.
                                    NetTopologySuite.Geometries.LineString sv1_pl = new NetTopologySuite.Geometries.LineString(sv1_coord.ToArray());
                                    // A temporary polyline is drawn from the extended coordinates
                                    // and reopened as sv1. The offsets are taken from this copy
                                    // rather than the original, and it is erased after the first
                                    // pass.
                                    ObjectId id1 = CriaPlineLayer(sv1_coord, "0", Color.FromColorIndex(ColorMethod.ByAci, 7), 0.0);
                                    sv1 = (Polyline)trans.GetObject(id1, OpenMode.ForWrite);

                                    List<Coordinate> sv2_coord = new List<Coordinate>();
                                    for (int i = 0; i < sv2.NumberOfVertices; i++)
                                    {
                                        sv2_coord.Add(new Coordinate(sv2.GetPoint2dAt(i).X, sv2.GetPoint2dAt(i).Y));
                                    }

                                    //EXTENDE SCARELIN
                                    sv2_coord = XTEND(sv2_coord, 1000);
                                    NetTopologySuite.Geometries.LineString sv2_pl = new NetTopologySuite.Geometries.LineString(sv2_coord.ToArray());
                                    ObjectId id2 = CriaPlineLayer(sv2_coord, "0", Color.FromColorIndex(ColorMethod.ByAci, 7), 0.0);
                                    sv2 = (Polyline)trans.GetObject(id2, OpenMode.ForWrite);

                                    // Offsets one spacing to each side are compared by how close
                                    // they come to the picked point, and the nearer side gives the
                                    // sign of dist. Example: ENTRELIN 3 and a point 20 units off a
                                    // straight line give d1_1 17 and d1_2 23, so dist stays +3 and
                                    // menor is 17.
                                    dist = Math.Abs(dist);
                                    Point3d PT_CURVA = PontoNoOffset(sv1, dist, PTCURVA);
                                    double d1_1 = new Point2d(PT_CURVA.X, PT_CURVA.Y).GetDistanceTo(new Point2d(PTCURVA.X, PTCURVA.Y));

                                    Point3d PT_CURVA2 = PontoNoOffset(sv1, -dist, PTCURVA);
                                    double d1_2 = new Point2d(PT_CURVA2.X, PT_CURVA2.Y).GetDistanceTo(new Point2d(PTCURVA.X, PTCURVA.Y));
                                    dist = Math.Abs(dist);
                                    double menor = d1_1;
                                    if (d1_1 > d1_2)
                                    {
                                        menor = d1_2;
                                        dist = -dist;
                                    }

                                    NetTopologySuite.Geometries.LineString linha_med = null;
                                    // Offsets grow by one spacing while their size stays within
                                    // menor. In the example above that gives 3, 6, 9, 12 and 15;
                                    // 18 exceeds 17, so the first pass stops about one spacing
                                    // short of the picked point.
                                    for (double i = dist; Math.Abs(i) <= menor; i += dist)
                                    {
                                        DBObjectCollection curvas_off1 = sv1.GetOffsetCurves(i);
                                        foreach (Entity pl in curvas_off1)
                                        {
                                            Polyline pld = (Polyline)pl;
                                            Point2dCollection pts = new Point2dCollection();
                                            List<Coordinate> coords = new List<Coordinate>();
                                            //verifica intersecçao na área de segurança
                                            for (int k = 0; k < pld.NumberOfVertices; k++)
                                            {
                                                Point2d vex = pld.GetPoint2dAt(k);
                                                pts.Add(new Point2d(vex.X, vex.Y));
                                                coords.Add(new Coordinate(vex.X, vex.Y));

                                            }

                                            NetTopologySuite.Geometries.LineString lin_pl = new NetTopologySuite.Geometries.LineString(coords.ToArray());
                                            // Only the part of an offset inside the region is
                                            // drawn. The else break leaves only the loop over this
                                            // offset's curves, not the loop over offset distances.
                                            if (lin_pl.Intersects(poli_buffer))
                                            {
                                                // linha_med ends up as the last offset curve that
                                                // touched the region, and it becomes the cutting
                                                // line for the second pass.
                                                linha_med = lin_pl;
                                                NetTopologySuite.Geometries.Geometry int_leg = poli_buffer.Intersection(lin_pl);
                                                if (int_leg != null)
                                                {
                                                    for (int kk = 0; kk < int_leg.NumGeometries; kk++)
                                                    {
                                                        // Each clipped piece is passed to IncStats and then
                                                        // drawn in cyan (ACI 4) on layer 0. Its id goes into
                                                        // IDSOFFS so the next pass erases it.
                                                        IncStats(int_leg.GetGeometryN(kk).Coordinates, 1, 0);
                                                        IDSOFFS.Add(CriaPlineLayer(int_leg.GetGeometryN(kk).Coordinates.ToList(), "0", Color.FromColorIndex(ColorMethod.ByAci, 4), 0.0));
                                                    }
                                                }
                                            }
                                            else
                                                break;

                                        }
                                        // The offset curves from GetOffsetCurves are never added
                                        // to the database, so each one is disposed after its
                                        // coordinates are read.
                                        foreach (DBObject o in curvas_off1) o.Dispose();
                                    }

                                    if (linha_med != null)
                                    {
                                        // The region is cut along the last first-pass offset using
                                        // a 0.1 buffer. The first piece farther than 0.1 from the
                                        // first reference line becomes the region for the second
                                        // pass. If no piece qualifies, the region stays as it was.
                                        NetTopologySuite.Geometries.Geometry d = poli_buffer.Difference(linha_med.Buffer(0.1));
                                        if (d != null)
                                        {
                                            for (int k = 0; k < d.NumGeometries; k++)
                                            {
                                                if (d.GetGeometryN(k).Distance(sv1_pl) > 0.1)
                                                {
                                                    poli_buffer = d.GetGeometryN(k);
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // The temporary extended copy is removed. The original SVID1
                                    // polyline is left in place.
                                    sv1.Erase();

                                    dist = Math.Abs(dist);
                                    PT_CURVA = PontoNoOffset(sv2, dist, PTCURVA);
                                    double d2_1 = new Point2d(PT_CURVA.X, PT_CURVA.Y).GetDistanceTo(new Point2d(PTCURVA.X, PTCURVA.Y));

                                    PT_CURVA2 = PontoNoOffset(sv2, -dist, PTCURVA);
                                    double d2_2 = new Point2d(PT_CURVA2.X, PT_CURVA2.Y).GetDistanceTo(new Point2d(PTCURVA.X, PTCURVA.Y));
                                    dist = Math.Abs(dist);
                                    menor = d2_1;
                                    if (d2_1 > d2_2)
                                    {
                                        menor = d2_2;
                                        dist = -dist;
                                    }


                                    // The same side choice is made for the second line, but this
                                    // loop has no distance bound. It stops only when an offset
                                    // curve no longer touches the remaining region, which is what
                                    // aborta carries out of the inner loop.
                                    for (double i = dist; true; i += dist)
                                    {
                                        bool aborta = false;
                                        DBObjectCollection curvas_off2 = sv2.GetOffsetCurves(i);
                                        foreach (Entity pl in curvas_off2)
                                        {
                                            Polyline pld = (Polyline)pl;
                                            Point2dCollection pts = new Point2dCollection();
                                            List<Coordinate> coords = new List<Coordinate>();
                                            //verifica intersecçao na área de segurança
                                            for (int k = 0; k < pld.NumberOfVertices; k++)
                                            {
                                                Point2d vex = pld.GetPoint2dAt(k);
                                                pts.Add(new Point2d(vex.X, vex.Y));
                                                coords.Add(new Coordinate(vex.X, vex.Y));
                                            }

                                            NetTopologySuite.Geometries.LineString lin_pl = new NetTopologySuite.Geometries.LineString(coords.ToArray());
                                            if (lin_pl.Intersects(poli_buffer))
                                            {
                                                NetTopologySuite.Geometries.Geometry int_leg = poli_buffer.Intersection(lin_pl);
                                                if (int_leg != null)
                                                {
                                                    for (int kk = 0; kk < int_leg.NumGeometries; kk++)
                                                    {
                                                        IncStats(int_leg.GetGeometryN(kk).Coordinates, 1, 0);
                                                        // Second-pass pieces are drawn in yellow (ACI 2),
                                                        // which sets them apart from the cyan first-pass
                                                        // lines, and they are tracked in the same IDSOFFS
                                                        // list.
                                                        IDSOFFS.Add(CriaPlineLayer(int_leg.GetGeometryN(kk).Coordinates.ToList(), "0", Color.FromColorIndex(ColorMethod.ByAci, 2), 0.0));
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                aborta = true;
                                                break;
                                            }

                                        }
                                        foreach (DBObject o in curvas_off2) o.Dispose();
                                        if (aborta == true)
                                            break;
                                    }

                                    sv2.Erase();

                                }

                                // The commit keeps the erasures, the elevation changes and the
                                // removal of the temporary lines together.
                                trans.Commit();

                            }

                            catch (Autodesk.AutoCAD.Runtime.Exception)
                            {
                                // Only AutoCAD runtime exceptions are caught here. Any other
                                // exception leaves the using block, and disposing the uncommitted
                                // transaction rolls its changes back.
                                trans.Abort();
                            }

                        }
                    }
                    else
                        repete = false;
                    // The slope theme is refreshed after every pass, including the one that ends
                    // the loop.
                    TemaDeclividade();
                }
            }

            return erros;
        }

        /// <summary>
        /// Offsets the polyline by dist and returns the point on the first resulting curve that is
        /// nearest to pt, without extending that curve. It needs at least one curve back and
        /// expects it to be a Polyline. The caller uses the returned distance to decide which side
        /// lies toward the picked point.
        /// </summary>
        private static Point3d PontoNoOffset(Polyline pl, double dist, Point3d pt)
        {
            DBObjectCollection curvas = pl.GetOffsetCurves(dist);
            try
            {
                return ((Polyline)curvas[0]).GetClosestPointTo(pt, false);
            }
            finally
            {
                // The finally block disposes the offset curves and their collection even when the
                // cast or the lookup throws.
                foreach (DBObject o in curvas) o.Dispose();
                curvas.Dispose();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The meaning of these flags rests with ProcessaCurvas; this handler only forwards
            // them and does not change OPERACAO.
            ProcessaCurvas(true, true, false, 0, false);
        }

        private void btnRetas_Click(object sender, EventArgs e)
        {
            // Covered areas are recognised again before the lines are regenerated in straight-line
            // mode at the angle in nrgraus.
            ReconheceCovereds();
            OPERACAO = "RETAS";
            ProcessaCurvas(true, false, true, Convert.ToDouble(nrgraus.Value));
        }

        private void nrgraus_ValueChanged(object sender, EventArgs e)
        {
            OPERACAO = "RETAS";
            // Wraps the angle around so that stepping up to 180 gives 0 and stepping below 0 gives
            // 179.5, keeping it in the range 0 to under 180. Assigning Value from here raises
            // ValueChanged again with the wrapped angle.
            if (nrgraus.Value >= 180)
                nrgraus.Value = 0;
            if (nrgraus.Value < 0)
                nrgraus.Value = Convert.ToDecimal(179.5);
            ProcessaCurvas(true, false, true, Convert.ToDouble(nrgraus.Value));
        }

        private void btnSelAng_Click(object sender, EventArgs e)
        {
            OPERACAO = "RETAS";
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            // The form is hidden so the user can pick in the drawing, and Show runs afterward
            // whether or not both picks succeed.
            this.Hide();

            PromptPointOptions opt = new PromptPointOptions("\nClique sobre a curva de referência desejada: ");
            opt.AllowNone = true;
            opt.AllowArbitraryInput = true;
            PromptPointResult ptRes = ed.GetPoint(opt);
            if (ptRes.Status == PromptStatus.OK)
            {
                Point3d pt1 = ptRes.Value;
                // The second prompt draws a rubber-band line from the first point, so the user can
                // see the direction being set.
                opt.UseDashedLine = true;
                opt.BasePoint = pt1;
                opt.UseBasePoint = true;
                ptRes = ed.GetPoint(opt);
                if (ptRes.Status == PromptStatus.OK)
                {
                    Point3d pt2 = ptRes.Value;
                    // Gives the direction from pt1 to pt2 in degrees, from -180 to 180.
                    var angle = Math.Atan2(pt2.Y - pt1.Y, pt2.X - pt1.X) / Math.PI * 180.0;
                    angle = NormalizeAngleTo0To180(angle);
                    // Setting the control fires nrgraus_ValueChanged, which redraws the straight
                    // lines at the new angle. An exact 180 is turned into 0 there.
                    nrgraus.Value = Convert.ToDecimal(angle);
                }
            }
            Show();
        }

        /// <summary>
        /// A line has the same direction either way, so the angle is folded into 0 to 180. The
        /// double modulo first maps any input to 0 up to under 360, including negatives. Examples:
        /// -45 gives 315 and then 135; 270 gives 90; 180 stays 180.
        /// </summary>
        public static double NormalizeAngleTo0To180(double angle)
        {
            double angleInDegrees = (angle % 360 + 360) % 360;
            if (angleInDegrees > 180)
            {
                return Math.Abs(180 - angleInDegrees);
            }
            return angleInDegrees;
        }

        private void btnArb_Click(object sender, EventArgs e)
        {
            ReconheceCovereds(); //RECONHECE COVERED
            OPERACAO = "OBJETOS";
            // Covered areas are recognised again before object mode runs, which passes a different
            // flag set from straight-line mode.
            ProcessaCurvas(false, false, false, 0, true);
        }


        private void btnLimpar_Click(object sender, EventArgs e)
        {
            OPERACAO = "";
            // Clears OPERACAO and passes true for every flag to ApagaAntigas.
            ApagaAntigas(true, true, true, true, true, true, true); //LIMPA TUDO
        }


        private void btnDesenhar_Click(object sender, EventArgs e)
        {

            // The document is locked because this handler changes the drawing from a form event
            // rather than from a command.
            using (DocumentLock loc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                // Buffer(0) gives a cleaned copy of the boundary region. When a shadow exists,
                // only its overlap with the boundary is kept, using the same 0.1 buffer as
                // OffsetsMata.
                NetTopologySuite.Geometries.Geometry pl = POLBDY_REG.Buffer(0);
                if (SOMBRA != null)
                {
                    pl = SOMBRA.Buffer(0.1).Intersection(pl);
                }

                if (pl != null)
                {
                    for (int i = 0; i < pl.NumGeometries; i++)
                    {
                        // Each part of the covered region is drawn on the covered layer in the
                        // covered colour, so it stays in the project.
                        CriaPlineLayer(pl.GetGeometryN(i).Coordinates.ToList(), LAY_COVERED, Color.FromRgb(RGB_COVERED.R, RGB_COVERED.G, RGB_COVERED.B), 1.0, true);
                    }
                }
                //BORDAS EXISTENTES
                IDSOFFS = new List<ObjectId>();
                // The id lists are emptied without erasing anything. The lines from the last run
                // therefore stay in the drawing and are not removed by the next OffsetsMata pass.
                // The shadow is dropped so the next pass fills the whole boundary.
                IDSTEMA = new List<ObjectId>();
                SOMBRA = null;

                System.Windows.Forms.MessageBox.Show("Curvas Fixadas no Projeto", "Fixar Curvas", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {

            string dados = "";
            //CHECK DIR
            if (!System.IO.Directory.Exists("c:\\teltano\\agrocad\\config\\SIM"))
            {
                System.IO.Directory.CreateDirectory("c:\\teltano\\agrocad\\config\\SIM");
            }
            string lg = "0";
            if (chkLong.Checked == true)
                lg = "1";
            string lt = "0";
            if (chkLat.Checked == true)
                lt = "1";

            // Field order is the contract with btnCarregar_Click: indexes 0 to 5 are numeric, 6
            // and 7 are the checkbox flags as 0 or 1, and 8 to 12 are numeric. Numbers are written
            // with four decimals in the current culture, and loading parses them with the current
            // culture too.
            dados += nrEntre.Value.ToString("0.0000");
            dados += ";" + nrEspMax.Value.ToString("0.0000");
            dados += ";" + nrEspMin.Value.ToString("0.0000");
            dados += ";" + nrRaioGiro.Value.ToString("0.0000");
            dados += ";" + nrAngInc.Value.ToString("0.0000");
            dados += ";" + nrAmostra.Value.ToString("0.0000");
            dados += ";" + lg;
            dados += ";" + lt;
            dados += ";" + nrLong.Value.ToString("0.0000");
            dados += ";" + nrLat.Value.ToString("0.0000");
            dados += ";" + nrIgnorar.Value.ToString("0.0000");
            dados += ";" + nrAmoLong.Value.ToString("0.0000");
            dados += ";" + nrAmoLat.Value.ToString("0.0000");

            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Simulação de Linhas|*.SIM";
            sf.Title = "Salvar Parâmetros de Simulação";
            sf.InitialDirectory = "c:\\teltano\\agrocad\\config\\SIM";
            // The dialog result is not checked. A cancelled dialog leaves FileName empty, and the
            // check below skips the write in that case.
            sf.ShowDialog();

            if (sf.FileName != "")
            {
                try
                {
                    // The file is overwritten with one line and no line break, and any write error
                    // is silently ignored.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(sf.FileName))
                    {
                        sw.Write(dados);
                    }
                }
                catch { }
            }
        }

        private void btnCarregar_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Title = "Carregar Parâmetros de Simulação";
            of.Filter = "Parâmetros de Simulação|*.SIM";
            of.InitialDirectory = "C:\\teltano\\agrocad\\config\\sim";

            if (of.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(of.FileName))
                    {
                        // Only the first line is read. A short line, an unparsable number or a
                        // value outside a control's range throws, and the error is silently
                        // ignored. Controls assigned before the failure keep their new values.
                        string[] consts = sr.ReadLine().Split(';');

                        bool lg = false;
                        // Checkbox fields count as checked only when they are exactly "1".
                        if (consts[6] == "1")
                            lg = true;

                        bool lt = false;
                        if (consts[7] == "1")
                            lt = true;

                        // The numeric fields are assigned in the same index order that the save
                        // handlers write them.
                        nrEntre.Value = Convert.ToDecimal(consts[0]);
                        nrEspMax.Value = Convert.ToDecimal(consts[1]);
                        nrEspMin.Value = Convert.ToDecimal(consts[2]);
                        nrRaioGiro.Value = Convert.ToDecimal(consts[3]);
                        nrAngInc.Value = Convert.ToDecimal(consts[4]);
                        nrAmostra.Value = Convert.ToDecimal(consts[5]);
                        chkLong.Checked = lg;
                        chkLat.Checked = lt;
                        nrLong.Value = Convert.ToDecimal(consts[8]);
                        nrLat.Value = Convert.ToDecimal(consts[9]);
                        nrIgnorar.Value = Convert.ToDecimal(consts[10]);
                        nrAmoLong.Value = Convert.ToDecimal(consts[11]);
                        nrAmoLat.Value = Convert.ToDecimal(consts[12]);
                    }
                }
                catch { }
            }
        }

        private void btnPadrao_Click(object sender, EventArgs e)
        {
            // Builds the same thirteen-field line as the save button but with no dialog, always
            // writing it to the fixed DEFAULT.SIM file and replacing any earlier default.
            string dados = "";
            //CHECK DIR
            if (!System.IO.Directory.Exists("c:\\teltano\\agrocad\\config\\SIM"))
            {
                System.IO.Directory.CreateDirectory("c:\\teltano\\agrocad\\config\\SIM");
            }

            string lg = "0";
            if (chkLong.Checked == true)
                lg = "1";

            string lt = "0";
            if (chkLat.Checked == true)
                lt = "1";

            dados += nrEntre.Value.ToString("0.0000");
            dados += ";" + nrEspMax.Value.ToString("0.0000");
            dados += ";" + nrEspMin.Value.ToString("0.0000");
            dados += ";" + nrRaioGiro.Value.ToString("0.0000");
            dados += ";" + nrAngInc.Value.ToString("0.0000");
            dados += ";" + nrAmostra.Value.ToString("0.0000");
            dados += ";" + lg;
            dados += ";" + lt;
            dados += ";" + nrLong.Value.ToString("0.0000");
            dados += ";" + nrLat.Value.ToString("0.0000");
            dados += ";" + nrIgnorar.Value.ToString("0.0000");
            dados += ";" + nrAmoLong.Value.ToString("0.0000");
            dados += ";" + nrAmoLat.Value.ToString("0.0000");

            try
            {
                // Write errors here are silently ignored, like in the save handler.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter("c:\\teltano\\agrocad\\config\\SIM\\DEFAULT.SIM"))
                {
                    sw.Write(dados);
                }
            }
            catch { }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    }
}
