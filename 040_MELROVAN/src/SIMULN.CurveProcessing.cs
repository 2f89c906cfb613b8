/*
 * Builds working geometry for a form that processes curves in the active AutoCAD drawing, moving
 * between AutoCAD entities and NetTopologySuite geometry. ProcessaCurvas is the entry point. It
 * blocks re-entry, hides the form and clears earlier output. It then gathers reference polylines
 * from a generated straight line, a user selection or ids kept from an earlier run, and either
 * runs DefineCovered and OffsetsMata for one curve or cuts the boundary POLBDY_REG with several
 * curves to find a region. DefineCovered lets the user pick points repeatedly and stores in SOMBRA
 * a polygon bounded by the reference curve and an offset of it through the last pick. These steps
 * share state through fields such as SVID, SVID1, SVID2, SINGLEONLY, SOMBRA and REGION, so the
 * order in which ProcessaCurvas assigns them matters to the helpers it calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using Color = Autodesk.AutoCAD.Colors.Color;

namespace MELROVAN
{
    public partial class SIMULN : System.Windows.Forms.Form
    {
        /// <summary>
        /// Samples the spline at evenly spaced distances and joins the samples with straight
        /// segments. For length 10 and segmentLength 3, numSegments is 3 and vertices fall at
        /// distances 0, 3.33, 6.67 and 10, so the spacing is at least segmentLength unless the
        /// spline is shorter than that. Only the layer is copied, and the polyline is returned
        /// without being added to any database, so the caller must append it.
        /// </summary>
        public static Polyline ConvertSplineToPolyline(Spline spline, double segmentLength)
        {
            // Cria uma polyline vazia para armazenar os vértices
            Polyline polyline = new Polyline();
            Database db = spline.Database;

            // Define o parâmetro inicial e final do spline
            double startParam = spline.StartParam;
            double endParam = spline.EndParam;

            // Cria uma lista para armazenar os pontos
            List<Point3d> points = new List<Point3d>();

            // Obtém a extensão do spline
            double length = spline.GetDistanceAtParameter(spline.EndParam);
            // Truncation drops the remainder, and a spline shorter than segmentLength still gets
            // one segment, so the loop below always yields at least both end points.
            int numSegments = (int)(length / segmentLength);
            if (numSegments < 1)
                numSegments = 1;
            // Cria os pontos ao longo do spline
            for (int i = 0; i <= numSegments; i++)
            {
                // Despite its name, param holds a distance from the start, which is what
                // GetPointAtDist takes; when i equals numSegments it gives the full length, so the
                // end point is included.
                double param = length * i / numSegments; // Calcula o parâmetro com base na distância
                Point3d point = spline.GetPointAtDist(param); // Obtém o ponto no spline
                points.Add(point); // Adiciona o ponto à lista
            }

            // Adiciona os vértices à polyline
            for (int i = 0; i < points.Count; i++)
            {
                // Z is dropped: each sample is projected onto XY, and the polyline's own elevation
                // is not set here.
                Point2d pt = new Point2d(points[i].X, points[i].Y); // Cria o vértice como um ponto 2D
                polyline.AddVertexAt(i, pt, 0, 0, 0); // Adiciona o vértice à polyline (sem bulge, largura inicial/final de 0)
            }

            // Copia as propriedades do spline para a polyline (opcional)
            polyline.LayerId = spline.LayerId; // Copia a camada

            return polyline;
        }

        /// <summary>
        /// Interactive loop that builds a covered polygon from the curve in SVID. Each picked point
        /// offsets the curve through that point and previews the closed shape between the curve and
        /// the offset. The loop ends when the user gives no point, when input is not a point, or on
        /// an AutoCAD error. The outline of the last preview is then stored in SOMBRA, and the
        /// preview entity is erased.
        /// </summary>
        public void DefineCovered(NetTopologySuite.Geometries.Geometry GEORI)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            Database db = doc.Database;
            ObjectId objin = ObjectId.Null;

            // COORDS holds the reference curve's vertices; COORDS2 holds the outline of the latest
            // preview and outlives the loop, so its count decides whether SOMBRA is set.
            List<Coordinate> COORDS2 = new List<Coordinate>();
            List<Coordinate> COORDS = new List<Coordinate>();

            using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // Only a Polyline is read, so any other entity type leaves COORDS empty.
                    Polyline acObj = acTrans.GetObject(SVID, OpenMode.ForWrite) as Polyline;
                    if (acObj != null)
                    {
                        for (int f = 0; f < acObj.NumberOfVertices; f++)
                        {
                            COORDS.Add(new Coordinate(acObj.GetPoint2dAt(f).X, acObj.GetPoint2dAt(f).Y));
                        }
                    }

                    acTrans.Commit();
                    // XTEND runs only after a successful commit; if reading throws, the abort
                    // leaves COORDS as read so far, without XTEND.
                    COORDS = XTEND(COORDS, 1000);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    acTrans.Abort();
                }
            }
            bool CONTINUE = true;
            ObjectId polyonlayer;

            // polyonlayer tracks the single preview entity currently drawn, so each pick can erase
            // the previous preview before the next one appears.
            polyonlayer = ObjectId.Null;

            while (CONTINUE)
            {
                PromptPointOptions ppo = new PromptPointOptions("\nIndique o ponto:");
                // With AllowNone, pressing Enter returns PromptStatus.None, and typed text returns
                // a status other than OK; both end the loop below.
                ppo.AllowNone = true;
                ppo.AllowArbitraryInput = true;
                PromptPointResult res = ed.GetPoint(ppo);

                if (res.Status == PromptStatus.OK)
                {
                    List<Coordinate> T = new List<Coordinate>();

                    using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // A temporary polyline is drawn from COORDS on the guidelines layer
                            // only so its offsets can be computed; it is erased before this
                            // transaction commits.
                            objin = CriaPlineLayer(COORDS, AGE.AGENGINE.LAY_GUIDELINES, Color.FromRgb(AGE.AGENGINE.RGB_GUIDELINES.R, AGE.AGENGINE.RGB_GUIDELINES.G, AGE.AGENGINE.RGB_GUIDELINES.B), 0, false, 0);

                            Polyline poly = tr.GetObject(objin, OpenMode.ForWrite) as Polyline;
                            if (poly != null)
                            {
                                Point3d pt0 = res.Value;
                                // Passing true extends the curve past its ends, so thv is the
                                // distance to the curve or its extension even when the pick lies
                                // beyond an end; a pick 5 units off a straight line gives thv 5.
                                Point3d near = poly.GetClosestPointTo(pt0, true);

                                double thv = new Point2d(pt0.X, pt0.Y).GetDistanceTo(new Point2d(near.X, near.Y));

                                // Starting both distances at MaxValue means that when only one
                                // side produces an offset, the comparison below picks that side.
                                double dist1 = Double.MaxValue;
                                double dist2 = Double.MaxValue;

                                Polyline retaoff1 = null;
                                Polyline retaoff2 = null;

                                bool ok1 = false;

                                // Both signs are tried because which side a positive offset lands
                                // on depends on the curve's direction; the offset passing closest
                                // to the pick is the one through it.
                                DBObjectCollection offsetCurves = poly.GetOffsetCurves(thv); // Desloca a linha para a direita
                                if (offsetCurves.Count > 0)
                                {
                                    ok1 = true;
                                    retaoff1 = offsetCurves[0] as Polyline;
                                    Point3d near2 = retaoff1.GetClosestPointTo(pt0, false);
                                    dist1 = new Point2d(pt0.X, pt0.Y).GetDistanceTo(new Point2d(near2.X, near2.Y));
                                }

                                DBObjectCollection offsetCurves2 = poly.GetOffsetCurves(-thv);
                                if (offsetCurves2.Count > 0)
                                {
                                    ok1 = true;
                                    retaoff2 = offsetCurves2[0] as Polyline;
                                    Point3d near2 = retaoff2.GetClosestPointTo(pt0, false);
                                    dist2 = new Point2d(pt0.X, pt0.Y).GetDistanceTo(new Point2d(near2.X, near2.Y));
                                }
                                // The previous preview is erased in this same transaction, before
                                // the new one is drawn further down.
                                if (polyonlayer != ObjectId.Null)
                                {
                                    Polyline outline2 = tr.GetObject(polyonlayer, OpenMode.ForWrite) as Polyline;
                                    if (outline2 != null)
                                    {
                                        outline2.Erase();
                                    }
                                    polyonlayer = ObjectId.Null;
                                }
                                // When neither side yields an offset, T stays empty and the
                                // outline closes back onto COORDS alone.
                                if (ok1)
                                {
                                    if (dist1 < dist2)
                                    {
                                        T = new List<Coordinate>();
                                        for (int f = 0; f < retaoff1.NumberOfVertices; f++)
                                        {
                                            T.Add(new Coordinate(retaoff1.GetPoint2dAt(f).X, retaoff1.GetPoint2dAt(f).Y));
                                        }
                                    }
                                    else
                                    {
                                        T = new List<Coordinate>();
                                        for (int f = 0; f < retaoff2.NumberOfVertices; f++)
                                        {
                                            T.Add(new Coordinate(retaoff2.GetPoint2dAt(f).X, retaoff2.GetPoint2dAt(f).Y));
                                        }
                                    }
                                }


                                // The temporary reference polyline is erased whether or not an
                                // offset was found.
                                poly.Erase();
                            }
                            tr.Commit();
                            // Refreshing after the commit removes the erased entities from view
                            // before the next prompt.
                            ed.UpdateScreen();

                            // The outline runs forward along the reference and back along the
                            // offset, then repeats its first vertex so the LinearRing is closed;
                            // reference A-B-C and offset A'-B'-C' give A, B, C, C', B', A', A.
                            COORDS2 = new List<Coordinate>();
                            for (int i = 0; i < COORDS.Count; i++)
                            {
                                COORDS2.Add(COORDS[i]);
                            }
                            for (int i = T.Count() - 1; i >= 0; i--)
                            {
                                COORDS2.Add(T[i]);
                            }
                            COORDS2.Add(COORDS2[0]);

                            // The new preview is drawn after tr has committed, and its id is kept
                            // so the next pick or the end of the method can erase it.
                            polyonlayer = CriaPlineLayer(COORDS2, AGE.AGENGINE.LAY_GUIDELINES, Color.FromRgb(AGE.AGENGINE.RGB_GUIDELINES.R, AGE.AGENGINE.RGB_GUIDELINES.G, AGE.AGENGINE.RGB_GUIDELINES.B), 0, false, 0);
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // An AutoCAD error during a pick ends the loop; the last committed
                            // preview stays tracked in polyonlayer and COORDS2.
                            CONTINUE = false;
                            tr.Abort();
                        }
                    }
                }
                else
                {
                    CONTINUE = false;
                }
            }
            if (COORDS2.Count > 0)
            {
                // Buffer(0) turns the ring into valid polygonal geometry, which matters when the
                // offset crosses the reference and the ring self-intersects.
                SOMBRA = new Polygon(new LinearRing(COORDS2.ToArray())).Buffer(0);

                using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Only the final preview remains here, so erasing it leaves no preview
                        // entity in the drawing.
                        Polyline acObj = acTrans.GetObject(polyonlayer, OpenMode.ForWrite) as Polyline;
                        if (acObj != null)
                        {
                            acObj.Erase();
                        }

                        acTrans.Commit();
                    }
                    catch
                    {
                        acTrans.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Main entry. When UPDATEONLY is true, the run recomputes from the ids already held in
        /// SVID, SVID1 and SVID2 instead of asking for a new selection. ASKPOINT reruns the
        /// covered-area pick. STRAIGHT with ANGLINES builds a reference line at an angle. ARBITRARY
        /// selects through SelectObjects instead of SelectCurves. EXTRACTONLY returns right after
        /// selection.
        /// </summary>
        public void ProcessaCurvas(bool UPDATEONLY, bool ASKPOINT = false, bool STRAIGHT = false, double ANGLINES = 0, bool ARBITRARY = false, bool EXTRACTONLY = false)
        {
            // PROCESSANDOEVENTO blocks a second run while one is in progress; each return path
            // below resets it.
            if (PROCESSANDOEVENTO) return;

            PROCESSANDOEVENTO = true;

            // The form is hidden while the user works in the drawing, and the matching checks at
            // the end show it again.
            if (!UPDATEONLY) this.Hide();
            if (ASKPOINT) this.Hide();

            // The RETAS operation always runs as a fresh straight-line pass, overriding the
            // caller's STRAIGHT, UPDATEONLY and ANGLINES, with the angle taken from nrgraus.
            if (OPERACAO == "RETAS")
            {
                STRAIGHT = true;
                UPDATEONLY = false;
                ANGLINES = Convert.ToDouble(nrgraus.Value);
            }


            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                // A fresh run clears all earlier output; an update passes false for the first five
                // flags and clears the last two only when no point is asked for.
                if (!UPDATEONLY) ApagaAntigas(true, true, true, true, true, true, true);
                else ApagaAntigas(false, false, false, false, false, ASKPOINT == false, ASKPOINT == false);
                ZeraStats();



                List<ObjectId> SVIDS = new List<ObjectId>();

                // Straight mode discards any earlier SOMBRA and works from the single line that
                // DefineRetaRef returns.
                if (STRAIGHT)
                {
                    SOMBRA = null;
                    SINGLEONLY = true;
                    SVID = DefineRetaRef(ANGLINES);
                    SVIDS = new List<ObjectId> { SVID };
                }
                else
                {
                    if (!UPDATEONLY)
                    {
                        if (ARBITRARY == false)
                        {
                            SVIDS = SelectCurves(true);
                        }
                        else
                        {
                            SVIDS = SelectObjects();
                        }
                    }
                    else
                    {
                        // Updates reuse the ids stored by a previous run: both curves when two
                        // were used, otherwise the single SVID.
                        if (!SINGLEONLY)
                        {
                            SVIDS = new List<ObjectId> { SVID1, SVID2 };
                        }
                        else
                        {
                            SVIDS = new List<ObjectId> { SVID };
                        }
                    }
                }

                // Returns before any geometry work and before PreencheStats, so the stats stay as
                // ZeraStats left them.
                if (EXTRACTONLY)
                {
                    SVID1 = ObjectId.Null;
                    SVID2 = ObjectId.Null;
                    SVID = ObjectId.Null;

                    ApagaAntigas(false, true, true, true, true, true, true);
                    this.Show();
                    PROCESSANDOEVENTO = false;
                    return;
                }

                // An empty list ends the run with the form shown again, also skipping
                // PreencheStats.
                if (SVIDS.Count() == 0) { this.Show(); PROCESSANDOEVENTO = false; return; }



                // One curve switches to single mode even if SINGLEONLY was false, and its id is
                // stored in both SVID and SVID1.
                if (SVIDS.Count() == 1)
                {
                    SVID = SVIDS[0];
                    SVID1 = SVIDS[0];
                    SINGLEONLY = true;
                }

                if (SINGLEONLY)
                {
                    if (OPERACAO == "RETAS") btnTrocaPT.Enabled = false; else btnTrocaPT.Enabled = true;

                    // POLD starts as the boundary and is narrowed to its overlap with SOMBRA when
                    // one exists; if the intersection throws, the whole boundary is kept.
                    NetTopologySuite.Geometries.Geometry POLD = POLBDY_REG.Buffer(0);

                    try
                    {
                        if (SOMBRA != null) POLD = POLD.Intersection(SOMBRA);
                    }
                    catch
                    {
                    }

                    // The covered area is redefined only on a fresh run or when a point is asked
                    // for, and the RETAS operation skips DefineCovered.
                    if ((UPDATEONLY == false) || (ASKPOINT == true))
                    {
                        SVID = SVIDS[0];
                        if (OPERACAO != "RETAS") DefineCovered(POLD);

                        if (ASKPOINT == true) ApagaAntigas(false, false, false, false, false, true, true);

                    }
                    // The third argument is true only on this single-curve path.
                    OffsetsMata(UPDATEONLY, false, true);
                }
                else
                {
                    btnTrocaPT.Enabled = true;

                    // Two or more curves on a fresh run: the boundary is cut along every curve,
                    // and a piece lying against all of them becomes the working region.
                    if (UPDATEONLY == false)
                    {
                        using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                List<LineString> LINHAS = new List<LineString>();

                                NetTopologySuite.Geometries.Geometry C = POLBDY_REG.Buffer(0);

                                foreach (ObjectId OBJ in SVIDS)
                                {
                                    Polyline acObj = acTrans.GetObject(OBJ, OpenMode.ForWrite) as Polyline;
                                    if (acObj != null)
                                    {
                                        List<Coordinate> COORDS = new List<Coordinate>();
                                        for (int f = 0; f < acObj.NumberOfVertices; f++)
                                        {
                                            COORDS.Add(new Coordinate(acObj.GetPoint2dAt(f).X, acObj.GetPoint2dAt(f).Y));
                                        }
                                        if (COORDS.Count > 1)
                                        {
                                            COORDS = XTEND(COORDS, 1);

                                            LineString d = new LineString(COORDS.ToArray());
                                            LINHAS.Add(d);
                                            // Each line is widened by 0.1 on each side and
                                            // subtracted, which splits the boundary into separate
                                            // pieces along the curves; polylines with fewer than
                                            // two vertices are skipped.
                                            NetTopologySuite.Geometries.Geometry el = d.Buffer(0.1);
                                            if (el != null)
                                            {
                                                C = C.Difference(el);
                                            }
                                        }

                                    }
                                }

                                acTrans.Commit();

                                List<NetTopologySuite.Geometries.Geometry> PGG = new List<NetTopologySuite.Geometries.Geometry>();

                                if (C != null)
                                {
                                    NetTopologySuite.Geometries.Geometry CU = C;
                                    if (CU != null)
                                    {
                                        // Each component of the result is a candidate piece; a
                                        // single polygon counts as one component.
                                        for (int f = 0; f < CU.NumGeometries; f++)
                                        {
                                            PGG.Add(CU.GetGeometryN(f));
                                        }
                                    }

                                    if (PGG.Count > 0)
                                    {
                                        List<NetTopologySuite.Geometries.Geometry> PGG2 = new List<NetTopologySuite.Geometries.Geometry>();
                                        foreach (var elem in PGG)
                                        {
                                            bool OKA = true;
                                            foreach (LineString po in LINHAS)
                                            {
                                                // A piece is kept only if it lies within 0.11 of
                                                // every line. That is just beyond the 0.1 strip, so
                                                // pieces bordering each cut pass while pieces
                                                // touching only some curves are dropped; with two
                                                // curves, this keeps the pieces between them.
                                                if (po.Distance(elem) > 0.11) OKA = false;
                                            }
                                            if (OKA) PGG2.Add(elem);
                                        }
                                        if (PGG2.Count > 0)
                                        {
                                            // The first qualifying piece is used; SOMBRA is set
                                            // before OffsetsMata runs, and REGION only after it.
                                            SOMBRA = PGG2[0];

                                            // Only the first two selected ids are stored, even
                                            // when more curves took part in the cut.
                                            SVID1 = SVIDS[0];
                                            SVID2 = SVIDS[1];
                                            OffsetsMata(UPDATEONLY, false);
                                            REGION = PGG2[0];
                                        }
                                    }


                                }
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                // An AutoCAD or topology error aborts the transaction; fields
                                // already assigned before the failure keep their new values.
                                acTrans.Abort();
                            }
                            catch (NetTopologySuite.Geometries.TopologyException)
                            {
                                acTrans.Abort();
                            }
                        }
                    }
                    else
                    {
                        // An update with two curves does no cutting here and passes ASKPOINT to
                        // OffsetsMata.
                        OffsetsMata(UPDATEONLY, ASKPOINT);
                    }
                }
            }
            // Runs after the document lock is released, and only on paths that did not return
            // early.
            PreencheStats();

            if (UPDATEONLY == false) this.Show();
            if (ASKPOINT == true) this.Show();

            // Clearing the guard last lets the next event start a new run.
            PROCESSANDOEVENTO = false;
        }
    }
}
