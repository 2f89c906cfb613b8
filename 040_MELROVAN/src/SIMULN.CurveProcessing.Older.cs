/*
 * Turns AutoCAD reference polylines into a NetTopologySuite polygon that limits where offsets are
 * generated, then runs the offset and statistics routines of the form. ProcessaCurvas is the entry
 * point: it gets the reference curves (a generated straight reference, a user selection, or the
 * ids stored by the previous run), clears earlier results, and then uses either a single-reference
 * mode or a mode with two or more curves. In single mode the covered area comes from
 * DefineCovered, where picked points set how far a band reaches from the reference line. With
 * several curves it is the part of the boundary region that every curve borders. The polygon is
 * kept in SOMBRA (and REGION for several curves) and the reference ids in SVID, SVID1 and SVID2,
 * so an update run can redo the offsets without asking again.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MELROVAN
{
    public partial class SIMULN : Form
    {
        /// <summary>
        /// Asks for points in a loop and, for each one, builds a closed band between the reference
        /// polyline SVID and an offset copy of it passing near the picked point, drawing the band
        /// as a preview; the last band becomes SOMBRA. The loop ends when the prompt returns
        /// anything but OK or an AutoCAD exception occurs. If no band was built, coord stays empty
        /// and SOMBRA is left unchanged.
        /// </summary>
        public void DefineCovered(Geometry GEORI)

        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = doc.Database;
            ObjectId PLINE = ObjectId.Null;
            List<Coordinate> coord = new List<Coordinate>();
            List<Coordinate> coord_ref = new List<Coordinate>();

            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // Only vertex positions are read, as 2D points, so elevation and bulges are
                    // dropped and arc segments are treated as straight chords.
                    Polyline pl = tr.GetObject(SIMULN.SVID, OpenMode.ForWrite) as Polyline;
                    if (pl != null)
                    {
                        for (int i = 0; i < pl.NumberOfVertices; i++)
                        {
                            coord_ref.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));
                        }
                    }
                    tr.Commit();
                    // The reference goes through XTEND with 1000 after the transaction is closed;
                    // both band edges are built from this list, not from the raw vertices.
                    coord_ref = XTEND(coord_ref, 1000);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                    tr.Abort();
                }
            }

            // POLYLINE_BASE holds the preview band drawn for the previous pick, so the next pick
            // or the end of the method can erase it.
            bool ok = true;
            ObjectId POLYLINE_BASE = ObjectId.Null;
            while (ok)
            {
                PromptPointOptions ptop = new PromptPointOptions("\nIndique o ponto:");
                // With AllowNone, pressing Enter returns status None instead of OK, which ends the
                // loop.
                ptop.AllowNone = true;
                ptop.AllowArbitraryInput = true;
                PromptPointResult ptre = ed.GetPoint(ptop);
                if (ptre.Status == PromptStatus.OK)
                {
                    List<Coordinate> coordtemp = new List<Coordinate>();
                    using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // A temporary polyline is created from the reference coordinates on
                            // each pick so AutoCAD curve methods can be used on it; it is erased
                            // once the offset has been read.
                            PLINE = CriaPlineLayer(coord_ref, "0", Color.FromColorIndex(ColorMethod.ByAci, 2), 0, false, 0);
                            Polyline pl = tr.GetObject(PLINE, OpenMode.ForWrite) as Polyline;
                            if (pl != null)
                            {
                                Point3d pto = ptre.Value;
                                // Passing true extends the curve, so a point beyond either end is
                                // measured to the extended curve; dista is the offset distance
                                // that brings a parallel copy close to the picked point.
                                Point3d ptc = pl.GetClosestPointTo(pto, true);
                                double dista = new Point2d(pto.X, pto.Y).GetDistanceTo(new Point2d(ptc.X, ptc.Y));

                                Polyline plt, plt1;
                                // Offsetting by +dista and -dista gives one copy on each side, and
                                // only the first curve of each result is used. The side whose copy
                                // lies closer to the pick is kept: with dista 5, a point 0.2 from
                                // one copy and 10 from the other selects the first.
                                plt = pl.GetOffsetCurves(dista)[0] as Polyline;
                                plt1 = pl.GetOffsetCurves(-dista)[0] as Polyline;

                                Point3d ptz = plt.GetClosestPointTo(pto, false);
                                double dista0 = new Point2d(pto.X, pto.Y).GetDistanceTo(new Point2d(ptz.X, ptz.Y));

                                Point3d ptz1 = plt1.GetClosestPointTo(pto, false);
                                double dista1 = new Point2d(pto.X, pto.Y).GetDistanceTo(new Point2d(ptz1.X, ptz1.Y));

                                // The previous preview is erased before the new band is drawn, so
                                // only one band is visible at a time.
                                if (POLYLINE_BASE != ObjectId.Null)
                                {
                                    Polyline pl_REGion = tr.GetObject(POLYLINE_BASE, OpenMode.ForWrite) as Polyline;
                                    if (pl_REGion != null)
                                    {
                                        pl_REGion.Erase();
                                    }
                                    POLYLINE_BASE = ObjectId.Null;
                                }
                                if (dista0 < dista1)
                                {
                                    coordtemp = new List<Coordinate>();
                                    for (int i = 0; i < plt.NumberOfVertices; i++)
                                    {
                                        coordtemp.Add(new Coordinate(plt.GetPoint2dAt(i).X, plt.GetPoint2dAt(i).Y));
                                    }
                                }
                                else
                                {
                                    coordtemp = new List<Coordinate>();
                                    for (int i = 0; i < plt1.NumberOfVertices; i++)
                                    {
                                        coordtemp.Add(new Coordinate(plt1.GetPoint2dAt(i).X, plt1.GetPoint2dAt(i).Y));
                                    }
                                }
                                pl.Erase();
                            }
                            tr.Commit();
                            ed.UpdateScreen();
                            coord = new List<Coordinate>();
                            // The ring is the reference in its own order, then the offset in
                            // reverse, then the first point again, so the two edges join end to
                            // end: reference A,B,C with offset A',B',C' gives A,B,C,C',B',A',A,
                            // seven coordinates.
                            for (int i = 0; i < coord_ref.Count; i++)
                            {
                                coord.Add(coord_ref[i]);
                            }
                            for (int i = coordtemp.Count() - 1; i >= 0; i--)
                            {
                                coord.Add(coordtemp[i]);
                            }
                            coord.Add(coord[0]);
                            POLYLINE_BASE = CriaPlineLayer(coord, "0", Color.FromColorIndex(ColorMethod.ByAci, 2), 0, false, 0);
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception)
                        {
                            // An exception ends the loop; coord still holds the ring of the last
                            // successful pick, if any.
                            ok = false;
                            tr.Abort();
                        }
                    }
                }
                else
                {
                    ok = false;
                }
            }
            if (coord.Count > 0)
            {
                // LinearRing needs equal first and last coordinates, which the closing point
                // supplies; Buffer(0) turns the ring into a valid polygonal geometry even if the
                // offset edge makes it cross itself.
                SOMBRA = new Polygon(new LinearRing(coord.ToArray())).Buffer(0);

                using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Erases the last preview band; any failure here, not only AutoCAD
                        // exceptions, is swallowed with an abort.
                        Polyline pl_REGion = tr.GetObject(POLYLINE_BASE, OpenMode.ForWrite) as Polyline;
                        if (pl_REGion != null)
                        {
                            pl_REGion.Erase();
                        }
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// UPDATEONLY reuses the stored reference ids instead of asking the user; ASKPOINT, in
        /// single mode outside RETAS, runs the point pick of DefineCovered again; STRAIGHT builds a
        /// reference line at the angle ANGLINES through DefineRetaRef; ARBITRARY selects objects
        /// through SelectObjects rather than SelectCurves.
        /// </summary>
        public void ProcessaCurvas(bool UPDATEONLY, bool ASKPOINT = false, bool STRAIGHT = false, double ANGLINES = 0,
            bool ARBITRARY = false)

        {
            // The form is hidden whenever the user must work in the drawing, and shown again at
            // the end under the same conditions.
            if (!UPDATEONLY)
            {
                this.Hide();
            }
            if (ASKPOINT)
            {
                this.Hide();
            }
            // In RETAS mode the caller's flags are overridden: a straight reference is always
            // built from the nrgraus value, even on an update.
            if (SIMULN.OPERACAO == "RETAS")
            {
                STRAIGHT = true;
                UPDATEONLY = false;
                ANGLINES = Convert.ToDouble(nrgraus.Value);
            }
            // The lock is released when this block ends, including on the early return for an
            // empty selection.
            using (DocumentLock acLckDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                if (!UPDATEONLY)
                {
                    // A full run passes true for all seven cleanup flags; an update passes false
                    // for the first five and clears the last two only when no new point is asked
                    // for.
                    ApagaAntigas(true, true, true, true, true, true, true);
                }
                else
                {
                    ApagaAntigas(false, false, false, false, false, !ASKPOINT, !ASKPOINT);
                }
                ZeraStats();
                List<ObjectId> OBJS = new List<ObjectId>();
                if (STRAIGHT)
                {
                    // Clearing SOMBRA makes the straight reference start from the whole boundary
                    // region rather than a band from an earlier run.
                    SOMBRA = null;
                    SIMULN.SINGLEONLY = true;
                    SIMULN.SVID = DefineRetaRef(ANGLINES);
                    OBJS = new List<ObjectId>() { SIMULN.SVID };
                }
                else
                {
                    if (!UPDATEONLY)
                    {
                        if (!ARBITRARY)
                        {
                            OBJS = SelectCurves(true);
                        }
                        else
                        {
                            OBJS = SelectObjects();
                        }
                    }
                    else
                    {
                        // An update reuses the ids saved by the previous run: both curves after a
                        // multi-curve run, otherwise the single reference.
                        if (!SIMULN.SINGLEONLY)
                        {
                            OBJS = new List<ObjectId>() { SIMULN.SVID1, SIMULN.SVID2 };
                        }
                        else
                        {
                            OBJS = new List<ObjectId>() { SIMULN.SVID };
                        }
                    }
                }

                // With nothing to work on, the form is shown again and PreencheStats is skipped by
                // the return.
                if (OBJS.Count() == 0)
                {
                    this.Show();
                    return;
                }

                // Exactly one curve switches to single mode; this method never clears SINGLEONLY,
                // so later updates keep using SVID.
                if (OBJS.Count() == 1)
                {
                    SIMULN.SVID = OBJS[0];
                    SIMULN.SINGLEONLY = true;
                }

                if (SIMULN.SINGLEONLY)
                {
                    if (SIMULN.OPERACAO == "RETAS")
                    {
                        btnTrocaPT.Enabled = false;
                    }
                    else
                    {
                        btnTrocaPT.Enabled = true;
                    }
                    // TRABALHA A PRIORI APENAS EM UMA LINHA REFERENCIA
                    var BASE = SIMULN.POLBDY_REG.Buffer(0);

                    // BASE is the boundary region, narrowed to the current SOMBRA when one exists,
                    // and is what DefineCovered receives.
                    if (SIMULN.SOMBRA != null)
                    {
                        BASE = BASE.Intersection(SIMULN.SOMBRA);
                    }
                    // A new band is asked for on a full run or when ASKPOINT requests a point; in
                    // RETAS mode the pick is skipped and SOMBRA stays null.
                    if ((!UPDATEONLY) | ASKPOINT)
                    // CRIA NOVA REGIAO COBERTORA
                    {
                        SIMULN.SVID = OBJS[0];
                        if (SIMULN.OPERACAO != "RETAS")
                        {
                            DefineCovered(BASE);
                        }
                        // In an ASKPOINT update the last two cleanup flags were false above, so
                        // those results are cleared here, after the new band exists.
                        if (ASKPOINT)
                        {
                            ApagaAntigas(false, false, false, false, false, true, true);
                        }
                    }
                    // The last argument is true for the single-reference call; the multi-curve
                    // path passes false.
                    OffsetsMata(UPDATEONLY, false, true);
                }
                else
                {
                    btnTrocaPT.Enabled = true;
                    if (!UPDATEONLY)
                    // CRIA NOVA ESTRUTURA                    
                    {
                        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            List<LineString> nodis = new List<LineString>();
                            try
                            {
                                // Região de Procura
                                Geometry REGION = SIMULN.POLBDY_REG.Buffer(0);

                                foreach (ObjectId OB in OBJS)
                                {
                                    Polyline pl = tr.GetObject(OB, OpenMode.ForWrite) as Polyline;
                                    if (pl != null)
                                    {
                                        List<Coordinate> coord = new List<Coordinate>();
                                        for (int i = 0; i < pl.NumberOfVertices; i++)
                                        {
                                            coord.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));
                                        }
                                        // Polylines with fewer than two vertices cannot form a
                                        // LineString and are skipped; XTEND with 1 is applied
                                        // before the line is built.
                                        if (coord.Count > 1)
                                        {
                                            coord = XTEND(coord, 1);
                                            LineString ls = new LineString(coord.ToArray());
                                            nodis.Add(ls);
                                            Geometry pol = ls.Buffer(0.1);
                                            if (pol != null)
                                            {
                                                REGION = REGION.Difference(pol);
                                            }
                                        }
                                    }
                                }
                                tr.Commit();

                                var geoms = new List<Geometry>();
                                if (REGION != null)
                                {
                                    Geometry geometryCollection = (Geometry)REGION;
                                    if (geometryCollection != null)
                                    {
                                        // GetGeometryN walks the parts of a multi-part result; a
                                        // single polygon yields one piece.
                                        for (var i = 0; i < geometryCollection.NumGeometries; i++)
                                            geoms.Add(geometryCollection.GetGeometryN(i));
                                    }
                                    if (geoms.Count > 0)
                                    {
                                        var geomsx = new List<Geometry>();
                                        foreach (Geometry X in geoms)
                                        {
                                            bool ok = true;
                                            // A piece is kept only if it lies within 0.11 of every
                                            // curve; 0.11 just exceeds the 0.1 strip half-width,
                                            // so a piece bordering a strip passes. With two
                                            // curves, the area between them touches both strips
                                            // and is kept, while an area outside one curve is more
                                            // than 0.11 from the other and is dropped.
                                            foreach (LineString XX in nodis)
                                            {
                                                if (XX.Distance(X) > 0.11)
                                                {
                                                    ok = false;
                                                    break;
                                                }
                                            }
                                            if (ok)
                                            {
                                                geomsx.Add(X);
                                            }
                                        }
                                        SIMULN.IDREGION = ObjectId.Null;
                                        foreach (Geometry g in geomsx)
                                        {
                                            // Each kept piece is drawn as a closed polyline, but
                                            // IDREGION ends up holding only the last one drawn.
                                            SIMULN.IDREGION = CriaPlineLayer(g.Coordinates.ToList(), "0", Color.FromColorIndex(ColorMethod.ByAci, 2), 0, true, 0);
                                        }
                                        // Only the first kept piece is used: it becomes SOMBRA and
                                        // REGION, and the first two selected ids are saved for
                                        // updates (a second id exists, since this path has at
                                        // least two). REGION is assigned only after OffsetsMata
                                        // returns.
                                        if (geomsx.Count > 0)
                                        {
                                            SOMBRA = geomsx[0];
                                            SIMULN.SVID1 = OBJS[0];
                                            SIMULN.SVID2 = OBJS[1];
                                            OffsetsMata(UPDATEONLY, false, false);
                                            SIMULN.REGION = geomsx[0];
                                        }
                                    }
                                }
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception EXX)
                            {
                                // Only AutoCAD exceptions are caught; they are shown to the user
                                // in a message box and the transaction is aborted.
                                System.Windows.Forms.MessageBox.Show(EXX.ToString());
                                tr.Abort();
                            }
                        }
                    }
                    else
                    // REUSA ESTRUTURA EXISTENTE
                    {
                        // An update of a multi-curve run redoes the offsets only if an earlier run
                        // stored REGION, passing ASKPOINT through.
                        if (SIMULN.REGION != null)
                        {
                            OffsetsMata(UPDATEONLY, ASKPOINT, false);
                        }
                    }
                }
            }
            // Statistics are refilled after every run that got past the empty-selection check.
            PreencheStats();
            if (!UPDATEONLY)
            {
                this.Show();
            }
            if (ASKPOINT)
            {
                this.Show();
            }
        }
    }
}
