/*
 * Builds one continuous route through a series of selected polylines, joining the end of each to
 * the start of the next with a turn whose shape depends on the turning radius the user enters.
 * Polylines are taken in pairs in selection-set order. The first is oriented from the picked start
 * point, and each later one from the end of the one before. Its points then carry over into the
 * next pair as the previous pass. Temporary stake lines across the pass ends decide the case:
 * matching ends get generated turn points, and mismatched ends get a blue marker, a message and an
 * extended polyline. All points collect in one list that DesPoly draws at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Map.Platform;
using Autodesk.AutoCAD.EditorInput;
using System.Linq;

namespace MELROVAN
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Registers the command "mnb". The method is static, so it works only through the active
        /// document and the shared helpers, never through a Form1 instance.
        /// </summary>
        [CommandMethod("mnb")]
        // manobra avançada
        public static void manobras_adv()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            //Atribuir as opções da seleção
            PromptSelectionOptions opts = new PromptSelectionOptions();
            opts.SingleOnly = false;
            opts.SinglePickInSpace = true;

            //para selecionar as Polilinhas
            TypedValue[] filList = new TypedValue[1];
            // Only lightweight polylines pass this filter, so the Polyline casts below expect
            // every selected id to be one.
            filList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult allRes;
            allRes = ed.GetSelection(opts, filter);
            
            PromptDoubleOptions opts_raio_giro = new PromptDoubleOptions("\nRaio de Giro: ");
            opts_raio_giro.AllowNegative = false;
            opts_raio_giro.AllowNone = false;
            // Zero and negative radii are refused at the prompt, so the later raio_giro > 0 test
            // passes for any accepted value.
            opts_raio_giro.AllowZero = false;
            opts_raio_giro.DefaultValue = 0;
            opts_raio_giro.AllowArbitraryInput = true;
            double raio_giro = doc.Editor.GetDouble(opts_raio_giro).Value;


            // se o ponto for selecionado com sucesso, capturar e transformar em um valor nômerico de X e Y
            PromptPointResult ptRes;
            PromptPointOptions plo = new PromptPointOptions("");
            plo.Message = "\nIndique o ponto inicial: ";
            ptRes = doc.Editor.GetPoint(plo);
            // The start point is used only to choose which end of the first polyline is its start.
            Point2d pcup = new Point2d(ptRes.Value.X, ptRes.Value.Y);

            // GPTS is the whole route in travel order. PTS holds the next pass and PTS_ANT the
            // previous one, and PTS outlives each iteration so the following pair can reuse it.
            List<Point2d> GPTS = new List<Point2d> ();
            List<Point2d> PTS = new List<Point2d>();
            List<Point2d> PTS_ANT = new List<Point2d>();

            // Cancelling the start-point prompt ends the command before any polyline is read or
            // drawn.
            if (ptRes.Status == PromptStatus.Cancel) return;

            if (allRes.Status == PromptStatus.OK)
            {
                // The loop below pairs polyline i-1 with polyline i, so n selected polylines give
                // n-1 turns. With a single polyline no pair runs and DesPoly receives an empty
                // list.
                SelectionSet set = allRes.Value;

                //ler todos as polilinhas selecionadas
                for (int i = 1; i < set.Count; i++)
                {
                    // Each pair runs in its own transaction, so a failure aborts only that pair's
                    // drawing changes (stakes, added vertices). Points already added to GPTS and
                    // the current order of PTS are not rolled back.
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // pl is the previous pass and plnx the next one. Both are opened for
                            // write because either may get an appended vertex when the ends do not
                            // match.
                            ObjectId id = set.GetObjectIds()[i - 1];
                            Polyline pl = tr.GetObject(id, OpenMode.ForWrite) as Polyline;

                            ObjectId idnx = set.GetObjectIds()[i];
                            Polyline plnx = tr.GetObject(idnx, OpenMode.ForWrite) as Polyline;

                            Double dist = 0.0f;
                            Double _dist = 0.0f;

                            int nmVrt = pl.NumberOfVertices;
                            if (pl != null & plnx != null)
                            {
                                //obter as coordenadas da polilinha
                                if (i == 1)
                                {
                                    // This runs for the first pair only: pl is reversed when its
                                    // last vertex is nearer the pick. For example, a pick at (0,0)
                                    // with ends at (10,0) and (1,0) gives dist 10 and _dist 1, so
                                    // the pass starts at (1,0).
                                    PTS_ANT = new List<Point2d>();
                                    for (int j = 0; j < nmVrt; j++)
                                    {
                                        PTS_ANT.Add(pl.GetPoint2dAt(j));
                                    }
                                    dist = Math.Sqrt(Math.Pow(pcup.X - PTS_ANT[0].X, 2) + Math.Pow(pcup.Y - PTS_ANT[0].Y, 2));
                                    _dist = Math.Sqrt(Math.Pow(pcup.X - PTS_ANT[nmVrt - 1].X, 2) + Math.Pow(pcup.Y - PTS_ANT[nmVrt - 1].Y, 2));

                                    if (_dist < dist)
                                    {
                                        PTS_ANT.Reverse();
                                    }
                                    GPTS.AddRange(PTS_ANT);

                                    // pcup moves to the exit of this pass and becomes the
                                    // reference point for orienting the next one.
                                    pcup = PTS_ANT[nmVrt - 1];
                                }
                                else
                                {
                                    // Later pairs reuse the previous iteration's PTS, which is
                                    // already back in travel order, so its count is expected to
                                    // match nmVrt read from pl.
                                    PTS_ANT = PTS;
                                }

                                // anglott1 is the heading of the previous pass's last segment,
                                // which needs at least two vertices.
                                double anglott1 = angpts(PTS_ANT[nmVrt - 2], PTS_ANT[nmVrt - 1]);
                                //Gerar estaca de fim de curva 
                                ObjectId estac1;
                                estac1 = CriaEstaca(PolarPoints(PTS_ANT[nmVrt - 1], anglott1 + Math.PI / 2, raio_giro * 2), PolarPoints(PTS_ANT[nmVrt - 1], anglott1 - Math.PI / 2, raio_giro * 2), Color.FromRgb(0, 255, 0));

                                // ObjectId.GetObject opens the stake through the active
                                // transaction so it can be tested for crossings and erased later.
                                Polyline estac1pol = estac1.GetObject(OpenMode.ForWrite) as Polyline;

                                PTS = new List<Point2d>();
                                int nmVrtnx = plnx.NumberOfVertices;
                                for (int j = 0; j < nmVrtnx; j++)
                                {
                                    PTS.Add(plnx.GetPoint2dAt(j));
                                }

                                // These are the distances from the previous exit to each end of
                                // the next polyline; together with the find_angle values below
                                // they decide its direction.
                                dist = Math.Sqrt(Math.Pow(pcup.X - PTS[0].X, 2) + Math.Pow(pcup.Y - PTS[0].Y, 2));
                                _dist = Math.Sqrt(Math.Pow(pcup.X - PTS[nmVrtnx - 1].X, 2) + Math.Pow(pcup.Y - PTS[nmVrtnx - 1].Y, 2));

                                double ang1 = find_angle(PTS_ANT[PTS_ANT.Count - 2 ], PTS[0], PTS_ANT[PTS_ANT.Count - 1]);
                                double ang2 = find_angle(PTS_ANT[PTS_ANT.Count - 2], PTS[PTS.Count - 1], PTS_ANT[PTS_ANT.Count - 1]);
                                // The next polyline is reversed only when ang1 < ang2 and its last
                                // vertex is closer than twice the distance to its first. Otherwise
                                // its stored order is kept.
                                if ((ang1 < ang2) && _dist < dist * 2)
                                {
                                    PTS.Reverse();
                                }
                                // anglott2 is the heading of the next pass's final segment, taken
                                // before the temporary reversal.
                                double anglott2 = angpts(PTS[nmVrtnx - 2], PTS[nmVrtnx - 1]);

                                pcup = PTS[nmVrtnx - 1];
                                // The curve below runs from the previous end to PTS's last point,
                                // so PTS is turned to end at the entry while it is built.
                                PTS.Reverse();

                                if (raio_giro > 0)
                                {
                                    //Gerar estaca de inicios de curva 
                                    ObjectId estac2 = CriaEstaca(PolarPoints(PTS[nmVrtnx - 1], anglott2 + Math.PI / 2, raio_giro * 2), PolarPoints(PTS[nmVrtnx - 1], anglott2 - Math.PI / 2, raio_giro * 2), Color.FromRgb(0, 255, 0));

                                    Polyline estac2pol = estac2.GetObject(OpenMode.ForWrite) as Polyline;
                                    bool Flpol1 = false;
                                    bool Flpol2 = false;

                                    Point3dCollection icol1 = new Point3dCollection();
                                    // OnBothOperands counts only real crossings. Flpol1 is set
                                    // when the next pass reaches across the exit stake, and Flpol2
                                    // when the previous pass reaches across the entry stake.
                                    plnx.IntersectWith(estac1pol, Intersect.OnBothOperands, icol1, IntPtr.Zero, IntPtr.Zero);

                                    if (icol1.Count > 0)
                                    {
                                        Flpol1 = true;
                                    }


                                    Point3dCollection icol2 = new Point3dCollection();
                                    pl.IntersectWith(estac2pol, Intersect.OnBothOperands, icol2, IntPtr.Zero, IntPtr.Zero);

                                    if (icol2.Count > 0)
                                    {
                                        Flpol2 = true;
                                    }

                                    Point3dCollection icol_add1 = new Point3dCollection();
                                    Point3dCollection icol_add2 = new Point3dCollection();

                                    // Equal flags (both crossing or neither) lead to generated
                                    // turn points. Otherwise exactly one flag is false, and one of
                                    // the two branches below handles the mismatch.
                                    if (Flpol1 == Flpol2)
                                    {

                                        //raio da curva 
                                        double a1 = Math.Sqrt(
                                                Math.Pow(PTS[nmVrtnx - 1].X - PTS_ANT[nmVrt - 1].X, 2)
                                                + Math.Pow(PTS[nmVrtnx - 1].Y - PTS_ANT[nmVrt - 1].Y, 2)
                                                );

                                        Point2d icol_add;
                                        Point2d pcur; ;

                                        // cur_cnt is the midpoint of the gap a1 between the
                                        // previous exit and the next entry, and cur_angle points
                                        // from exit to entry.
                                        Point2d cur_cnt = new Point2d(
                                            (PTS[nmVrtnx - 1].X + PTS_ANT[nmVrt - 1].X) / 2,
                                            (PTS[nmVrtnx - 1].Y + PTS_ANT[nmVrt - 1].Y) / 2
                                            );
                                        double cur_angle = angpts(PTS_ANT[nmVrt - 1], PTS[nmVrtnx - 1]);

                                        // Gera curva quando os raios são menores que 2 x raio de giro
                                        if (a1 < 2 * raio_giro)
                                        {
                                            // icol_add is the midpoint pushed ht along the
                                            // previous heading, with ht taken from c_htri of the
                                            // gap and radius. It centres the large arc.
                                            double ht = c_htri(a1, raio_giro);
                                            icol_add = PolarPoints(cur_cnt, anglott1, ht);
                                            pcur = PolarPoints(cur_cnt, anglott1, ht + raio_giro);

                                            // This branch covers narrow gaps, for example a1 = 4
                                            // with raio_giro = 3, since 4 < 6. The centres c1 and
                                            // pt1 lie 5 from the midpoint, which is raio_giro
                                            // beyond each end, so their circles pass through both
                                            // ends.
                                            Point2d c1 = PolarPoints(cur_cnt,  cur_angle, raio_giro + a1 / 2);
                                            Point2d pt1 = PolarPoints(cur_cnt, cur_angle + Math.PI, raio_giro + a1 / 2);

                                            double angp1 = angpts(pt1, icol_add);
                                            // p1 and p2 lie on the end circles, raio_giro from
                                            // each centre toward icol_add, where the small arcs
                                            // meet the large arc.
                                            Point2d p1 = PolarPoints(pt1, angp1, raio_giro);
                                            double angp2 = angpts(c1, icol_add);
                                            Point2d p2 = PolarPoints(c1, angp2, raio_giro);

                                            // a2, a3 and a4 are the sweep angles of the three
                                            // arcs, each taken with find_angle around that arc's
                                            // centre.
                                            double a2 = find_angle(cur_cnt, p1, pt1);
                                            double a3 = find_angle(p1, p2, icol_add);
                                            double a4 = find_angle(cur_cnt, p2, c1);

                                            List<Point2d> pg = new List<Point2d>();
                                            pg.Add(PTS_ANT[nmVrt - 1]);

                                            // When orientation returns 2 the sweep runs negative,
                                            // otherwise positive.
                                            double pq = orientation(cur_cnt, pt1, p1);
                                            double _p = 1;
                                            if (pq == 2) _p = -1;

                                            // The first small arc takes five steps of a2/5 around
                                            // pt1, starting from the direction toward the
                                            // midpoint.
                                            double d_anp1 = a2 / 5;
                                            double ang_ = angpts(pt1, cur_cnt);
                                            for (int k = 0; k < 5; k++)
                                            {
                                                ang_ = ang_ + d_anp1 * _p;
                                                pg.Add(PolarPoints(pt1, ang_, raio_giro));
                                            }

                                            // The large arc sweeps the complement 2π − a3, the
                                            // long way round icol_add. Only fourteen of its
                                            // fifteen steps are emitted, so it ends at 14/15 of
                                            // that sweep.
                                            a3 = (Math.PI*2) - a3;

                                            double a3o = orientation(p1, icol_add, p2);
                                            _p = 1;
                                            // Unlike the other arcs, this one flips direction when
                                            // orientation returns 1.
                                            if (a3o == 1) _p = -1;

                                            d_anp1 = a3 / 15;
                                            ang_ = angpts(icol_add, p1);

                                            for (int k = 0; k < 14; k++)
                                            {
                                                ang_ = ang_ + d_anp1 * _p;
                                                pg.Add(PolarPoints(icol_add, ang_, raio_giro));
                                            }
                                            double a2o = orientation(cur_cnt, c1, p2);
                                            _p = 1;
                                            if (a2o == 2) _p = -1;

                                            d_anp1 = a4 / 5;
                                            ang_ = angpts(c1, cur_cnt);

                                            // The last small arc is built outward from c1 and then
                                            // reversed, so its points run toward the next entry.
                                            List<Point2d> pg2 = new List<Point2d>();
                                            for (int k = 0; k < 5; k++)
                                            {
                                                ang_ = ang_ + d_anp1 * _p;
                                                pg2.Add(PolarPoints(c1, ang_, raio_giro));
                                            }
                                            pg2.Reverse();

                                            pg.AddRange(pg2);

                                            pg.Add(PTS[nmVrtnx - 1]);
                                            GPTS.AddRange(pg);
                                        }
                                        //raios >= 2 * raio de giro
                                        else
                                        {
                                            // This branch covers wide gaps, for example a1 = 10
                                            // with raio_giro = 3. p1 and p3 lie 3 inside each end
                                            // on the gap line and centre the end arcs. p2 and p4
                                            // are those centres moved along anglott1 and only pick
                                            // each arc's direction.
                                            Point2d p1 = PolarPoints(PTS_ANT[nmVrt - 1], cur_angle, raio_giro);
                                            Point2d p2 = PolarPoints(p1, anglott1, raio_giro);


                                            Point2d p3 = PolarPoints(PTS[nmVrtnx - 1], cur_angle + Math.PI, raio_giro);
                                            Point2d p4 = PolarPoints(p3, anglott1, raio_giro);

                                            List<Point2d> pg = new List<Point2d>();
                                            pg.Add(PTS_ANT[nmVrt - 1]);

                                            double pq = orientation(PTS_ANT[nmVrt - 1], p1, p2);
                                            double _p = 1;
                                            if (pq == 2) _p = -1;

                                            // Five steps of π/10 sweep exactly π/2, giving a
                                            // quarter circle at each end. The two arc centres are
                                            // a1 − 2 × raio_giro apart, which is 4 in the example.
                                            double d_anp1 = Math.PI / 10;
                                            double ang_ = angpts(p1, PTS_ANT[nmVrt - 1]);
                                            for (int k = 0; k < 5; k++)
                                            {
                                                ang_ = ang_ + d_anp1 * _p;
                                                pg.Add(PolarPoints(p1, ang_, raio_giro));
                                            }

                                            double pq2 = orientation(PTS[nmVrtnx - 1], p3, p4);
                                            _p = 1;
                                            if (pq2 == 2) _p = -1;

                                            d_anp1 = Math.PI / 10;

                                            List<Point2d> pg2 = new List<Point2d>();
                                            ang_ = angpts(p3, PTS[nmVrtnx - 1]);
                                            for (int k = 0; k < 5; k++)
                                            {
                                                ang_ = ang_ + d_anp1 * _p;
                                                // A point is skipped only when an identical point is
                                                // already in pg; exact coordinate equality is
                                                // required.
                                                if (!pg.Contains(PolarPoints(p3, ang_, raio_giro)))
                                                {
                                                    pg2.Add(PolarPoints(p3, ang_, raio_giro));
                                                }
                                            }
                                            pg2.Reverse();

                                            pg.AddRange(pg2);
                                            pg.Add(PTS[nmVrtnx - 1]);
                                            GPTS.AddRange(pg);
                                        }
                                    }
                                    else if (Flpol1 == false)
                                    {
                                        // Here the previous pass crosses the entry stake but the
                                        // next pass misses the exit stake. d1 runs from the next
                                        // entry to the first crossing and is drawn as a blue stake
                                        // and shown with two decimals.
                                        double d1 = Math.Sqrt(Math.Pow(PTS[nmVrtnx - 1].X - icol2[0].X, 2) + Math.Pow(PTS[nmVrtnx - 1].Y - icol2[0].Y, 2));

                                        CriaEstaca(PTS[nmVrtnx - 1], new Point2d(icol2[0].X, icol2[0].Y), Color.FromRgb(0, 0, 255));

                                        MessageBox.Show("Desalinhadas 2: " + d1.ToString("0.00"));

                                        // ExtendThis lets plnx be extended until it meets the exit
                                        // stake. When it does, that point is appended as a new
                                        // vertex.
                                        plnx.IntersectWith(estac1pol, Intersect.ExtendThis, icol_add1, IntPtr.Zero, IntPtr.Zero);
         
                                        if (icol_add1.Count > 0)
                                        {
                                           double d2 = Math.Sqrt(Math.Pow(plnx.GetPoint3dAt(nmVrtnx - 1).X - icol_add1[0].X, 2) + Math.Pow(plnx.GetPoint3dAt(nmVrtnx - 1).Y - icol_add1[0].Y, 2));
                                            // Appends the extension point as a new last vertex of
                                            // plnx in the drawing. PTS gets the same point so its
                                            // count matches plnx.
                                            plnx.AddVertexAt(nmVrtnx, new Point2d(icol_add1[0].X, icol_add1[0].Y), 0, 0, 0);
                                            PTS.Add(new Point2d(icol_add1[0].X, icol_add1[0].Y));
                                        }
         
                                    }
                                    else if (Flpol2 == false)
                                    {
                                        // This is the mirror case, in which pl gets the extension
                                        // vertex while PTS_ANT is left unchanged.
                                        double d1 = Math.Sqrt(Math.Pow(PTS_ANT[nmVrt - 1].X - icol1[0].X, 2) + Math.Pow(PTS_ANT[nmVrt - 1].Y - icol1[0].Y, 2));

                                        CriaEstaca(PTS_ANT[nmVrt - 1], new Point2d(icol1[0].X, icol1[0].Y), Color.FromRgb(0, 0, 255));

                                        MessageBox.Show("Desalinhadas 1: " + d1.ToString("0.00"));

                                        pl.IntersectWith(estac2pol, Intersect.ExtendThis, icol_add2, IntPtr.Zero, IntPtr.Zero);

                                        if (icol_add2.Count > 0)
                                        {
                                            double d2 = Math.Sqrt(Math.Pow(pl.GetPoint3dAt(nmVrt - 1).X - icol_add2[0].X, 2) + Math.Pow(pl.GetPoint3dAt(nmVrt - 1).Y - icol_add2[0].Y, 2));
                                            pl.AddVertexAt(nmVrt, new Point2d(icol_add2[0].X, icol_add2[0].Y), 0, 0, 0);
                                        }
                                    }
                                    // Both stakes are erased inside this transaction, so they are
                                    // gone from the drawing once the pair commits.
                                    estac1pol.Erase();
                                    estac2pol.Erase();
                                }
                                // Back in travel order, the pass follows its curve.
                                PTS.Reverse();
                                // Each pass enters GPTS right after the turn that leads into it,
                                // so GPTS alternates turn and pass in travel order.
                                GPTS.AddRange (PTS);
                            }
                            tr.Commit();
                        }
                        catch
                        {
                            // Aborting discards only this pair's drawing changes, and the loop
                            // moves on to the next pair.
                            tr.Abort();
                        }
                    }
                }
                // The route is drawn only when the polyline selection succeeded.
                DesPoly(GPTS);
            }
        }
    }
}
