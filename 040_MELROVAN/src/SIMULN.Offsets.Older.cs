/*
 * Builds and manages simulated line layouts in the active drawing for the form. OffsetsSimetricos
 * copies the line SVID into parallel polylines at multiples of the nrEntre spacing on both sides.
 * It clips each copy to the POLBDY_REG polygon, and also to SOMBRA when that is set, and stores
 * their ids in IDSOFFS. TemaDeclividade reads those IDSOFFS polylines against the TIN surface
 * SFID, splits them by slope along the line, samples slope across it, and stores the coloured
 * result polylines in IDSTEMA. ApagaAntigas erases the stored entities chosen by its flags and
 * clears their ids, so offsets must exist before the slope pass, and both passes share id lists
 * that ApagaAntigas resets.
 */
using Autodesk.AutoCAD.DatabaseServices;
using ANO = Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Colors;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Linq;
using NetTopologySuite.Geometries;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace MELROVAN
{
    public partial class SIMULN : Form
    {
        #region METODOS

        /// <summary>
        /// CRIAR OFFSETS SIMETRICOS DA LINHA
        /// </summary>
        public void OffsetsSimetricos()
        {
            // The document lock covers the whole method because entities are opened for write and
            // new polylines are created; the transaction is disposed inside it.
            using (DocumentLock doc = Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document ac = Application.DocumentManager.MdiActiveDocument;
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
                Database AcCurDwg = ac.Database;
                // Spacing between neighbouring offsets, read from nrEntre; every offset distance
                // below is a whole multiple of it.
                double PITCH = Convert.ToDouble(nrEntre.Value);
                using (Transaction tr = AcCurDwg.TransactionManager.StartTransaction())
                {
                    try
                    {
                        double TAMBUF = PITCH;
                        ObjectId IDLINHA = SVID;
                        // SVID is the line to be copied; its id is kept in IDLINHA so the end of
                        // the method can tell whether PRINCIPAL was swapped for the auxiliary
                        // polyline.
                        Polyline PRINCIPAL = tr.GetObject(IDLINHA, OpenMode.ForWrite) as Polyline;
                        // Both polylines are flattened to elevation 0, and this change is
                        // committed with the transaction, so IntersectWith compares them in the
                        // same plane.
                        PRINCIPAL.Elevation = 0;
                        ObjectId IDMASC = BDID;
                        // BDID is the mask outline; when it is not a polyline, no offsets are made
                        // and only the clean-up steps further down run.
                        Polyline MASC = tr.GetObject(IDMASC, OpenMode.ForWrite) as Polyline;
                        if (MASC != null)
                        {
                            MASC.Elevation = 0;
                            Point3dCollection intect = new Point3dCollection();
                            // Crossings are counted only where both curves actually meet, with
                            // neither one extended.
                            PRINCIPAL.IntersectWith(MASC, Intersect.OnBothOperands, intect, System.IntPtr.Zero, System.IntPtr.Zero);
                            // The line must cross the mask outline at least twice before any
                            // offsets are produced; one touch or none leaves IDSOFFS unchanged.
                            if (intect.Count > 1)
                            {
                                string lyrMASC = MASC.Layer;
                                // Clipping below uses POLBDY_REG, the NetTopologySuite polygon,
                                // while MASC itself served only for the crossing test.
                                Geometry POLMASC = POLBDY_REG;
                                List<Coordinate> COOS = new List<Coordinate>();
                                // Only X and Y of each vertex are copied and no bulges, so arc
                                // segments of the line become straight chords from here on.
                                for (int v = 0; v < PRINCIPAL.NumberOfVertices; v++)
                                {
                                    COOS.Add(new Coordinate(PRINCIPAL.GetPoint2dAt(v).X, PRINCIPAL.GetPoint2dAt(v).Y));
                                }
                                // The vertex list is replaced by XTEND's result for 1000, and that
                                // result, not the original vertices, is what gets offset.
                                COOS = XTEND(COOS, 1000);
                                LineString AUXLIN = new NetTopologySuite.Geometries.LineString(COOS.ToArray());
                                // The auxiliary polyline built from those vertices on layer 0
                                // becomes PRINCIPAL, so all offsets come from it; it is erased
                                // again before commit.
                                ObjectId idaux = CriaPlineLayer(COOS, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, (short)7), 0, false, 0);
                                PRINCIPAL = tr.GetObject(idaux, OpenMode.ForWrite) as Polyline;


                                // Positive side: distances 0, PITCH, 2·PITCH and so on up to
                                // 199·PITCH, so PITCH 5 gives 0 to 995. Step 0 yields the centre
                                // line itself, which is why the negative loop starts at 1.
                                for (int o = 0; o < 200; o++)
                                {
                                    // GetOffsetCurves may return several curves for one distance;
                                    // each is processed on its own.
                                    foreach (Polyline OFFSET in PRINCIPAL.GetOffsetCurves(TAMBUF * o))
                                    {
                                        Point2dCollection P2DC1 = new Point2dCollection();
                                        List<Coordinate> COORDSOFF = new List<Coordinate>();
                                        for (int i = 0; i < OFFSET.NumberOfVertices; i++)
                                        {
                                            ANO.Point2d pt = OFFSET.GetPoint2dAt(i);
                                            P2DC1.Add(new ANO.Point2d(pt.X, pt.Y));
                                            COORDSOFF.Add(new Coordinate(pt.X, pt.Y));
                                        }
                                        // The offset is rebuilt as a NetTopologySuite line so it
                                        // can be tested and clipped against the mask polygon.
                                        LineString LINHApoligono = new NetTopologySuite.Geometries.LineString(COORDSOFF.ToArray());
                                        // When an offset at this distance misses the mask, the
                                        // break leaves only the foreach over this distance's
                                        // curves; the outer loop still moves on to the next
                                        // distance.
                                        if (LINHApoligono.Intersects(POLMASC))
                                        {
                                            // Clipping keeps only the parts inside the mask; an
                                            // offset that leaves and re-enters the mask yields
                                            // several parts, for example a MultiLineString of two
                                            // pieces.
                                            Geometry offdiff = POLMASC.Intersection(LINHApoligono);
                                            // With SOMBRA set, a clipped offset survives only if
                                            // it meets SOMBRA, and is then cut again to SOMBRA
                                            // widened by 0.1, which also keeps stretches lying
                                            // within 0.1 outside its edge.
                                            if (SOMBRA != null)
                                            {
                                                if (offdiff.Intersects(SOMBRA))
                                                {
                                                    offdiff = SOMBRA.Buffer(0.1).Intersection(offdiff);
                                                }
                                                else
                                                {
                                                    offdiff = null;
                                                }
                                            }
                                            if (offdiff != null)
                                            {
                                                // Each part becomes its own polyline on layer 0 in
                                                // colour 7, is recorded by IncStats with code 1, and
                                                // its id goes into IDSOFFS for TemaDeclividade and
                                                // ApagaAntigas.
                                                for(int s = 0; s < offdiff.NumGeometries; s++)
                                                {
                                                    IncStats(offdiff.GetGeometryN(s).Coordinates, 1, 0);
                                                    IDSOFFS.Add(CriaPlineLayer(offdiff.GetGeometryN(s).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, (short)7), 0, false, 0));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //SE VOLTOU PARA FORA!!
                                            break;
                                        }
                                    }
                                }
                                // Negative side with distances -PITCH down to -199·PITCH; the
                                // processing of each curve is identical to the loop above.
                                for (int o = 1; o < 200; o++)
                                {
                                    foreach (Polyline OFFSET in PRINCIPAL.GetOffsetCurves(TAMBUF * -o))
                                    {
                                        Point2dCollection P2DC1 = new Point2dCollection();
                                        List<Coordinate> COORDSOFF = new List<Coordinate>();
                                        for (int i = 0; i < OFFSET.NumberOfVertices; i++)
                                        {
                                            ANO.Point2d pt = OFFSET.GetPoint2dAt(i);
                                            P2DC1.Add(new ANO.Point2d(pt.X, pt.Y));
                                            COORDSOFF.Add(new Coordinate(pt.X, pt.Y));
                                        }
                                        LineString LINHApoligono = new NetTopologySuite.Geometries.LineString(COORDSOFF.ToArray());
                                        if (LINHApoligono.Intersects(POLMASC))
                                        {
                                            Geometry offdiff = POLMASC.Intersection(LINHApoligono);
                                            if (SOMBRA != null)
                                            {
                                                if (offdiff.Intersects(SOMBRA))
                                                {
                                                    offdiff = SOMBRA.Buffer(0.1).Intersection(offdiff);
                                                }
                                                else
                                                {
                                                    offdiff = null;
                                                }
                                            }
                                            if (offdiff != null)
                                            {
                                                for (int s = 0; s < offdiff.NumGeometries; s++)
                                                {
                                                    IncStats(offdiff.GetGeometryN(s).Coordinates, 1, 0);
                                                    IDSOFFS.Add(CriaPlineLayer(offdiff.GetGeometryN(s).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, (short)7), 0, false, 0));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //SE VOLTOU PARA FORA!!
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // In RETAS mode the source line SVID is erased as well and its id cleared,
                        // so a later ApagaAntigas skips it.
                        if(OPERACAO == "RETAS")
                        {
                            Polyline ERASAR = tr.GetObject(SVID, OpenMode.ForWrite) as Polyline;
                            if (ERASAR != null)
                            {
                                ERASAR.Erase();
                            }
                            SVID = ObjectId.Null;
                        }
                        // PRINCIPAL differs from IDLINHA only when the auxiliary polyline was
                        // made; erasing it leaves just the clipped offsets in the drawing.
                        if (PRINCIPAL.ObjectId != IDLINHA)
                        {
                            PRINCIPAL.Erase();
                        }
                        // The cursor is reset only on this success path; on an AutoCAD exception
                        // the transaction is aborted and changes made through tr, such as the
                        // elevation resets, are rolled back.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception)
                    {
                        tr.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// SIMULAR LINHAS DE TEMA
        /// </summary>
        public void TemaDeclividade()
        {
            using (DocumentLock doc = Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document ac = Application.DocumentManager.MdiActiveDocument;
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
                Database AcCurDwg = ac.Database;
                using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // crescE collects along-line runs within the slope limit, suavE steep runs
                        // longer than TRECHOMIN, suavL shorter steep runs, and crescL two-point
                        // cross sections steeper than MAXSLLAT.
                        List<List<Coordinate>> suavE = new List<List<Coordinate>>();
                        List<List<Coordinate>> crescE = new List<List<Coordinate>>();
                        List<List<Coordinate>> suavL = new List<List<Coordinate>>();
                        List<List<Coordinate>> crescL = new List<List<Coordinate>>();
                        foreach (ObjectId IDOFF in IDSOFFS)
                        {
                            try
                            {
                                // Any failure while handling one offset goes to the empty catch of
                                // this loop, so the rest of that offset is skipped; runs it
                                // already filed stay in the lists.
                                TinSurface TIN = tr.GetObject(SFID, OpenMode.ForRead) as TinSurface;
                                Polyline OFFSET = tr.GetObject(IDOFF, OpenMode.ForRead) as Polyline;
                                if (OFFSET != null)
                                {
                                    if (UPDLON)
                                    {
                                        double DIST = 0;
                                        List<Coordinate> CADALTA = new List<Coordinate>();
                                        List<Coordinate> CADBAIXA = new List<Coordinate>();
                                        // Consecutive sampled points with their surface elevations
                                        // form the segments tested below.
                                        Point3dCollection PNTSREP = TIN.SampleElevations(IDOFF);
                                        // LOC holds whether the previous segment was steep (ALTA)
                                        // or not (NORM); NENHUM before the first segment makes
                                        // either kind open a new run.
                                        string LOC = "NENHUM";
                                        for (int i = 1; i < PNTSREP.Count; i++)
                                        {

                                            Point3d PINIC = PNTSREP[i - 1];
                                            Point3d PFIM = PNTSREP[i];
                                            // DH is horizontal distance only, so slope is |dz| /
                                            // DH · 100 percent; dz 1.5 over DH 10 gives 15 %. If
                                            // two samples share X and Y, DH is 0: a nonzero dz
                                            // gives infinity and counts as steep, equal Z gives
                                            // NaN, which fails the test and counts as normal.
                                            double DH = Math.Sqrt(Math.Pow(PFIM.X - PINIC.X, 2) + Math.Pow(PFIM.Y - PINIC.Y, 2));
                                            if ((Math.Abs(PFIM.Z - PINIC.Z) / (DH)) * 100 > MAXSLLNG)
                                            {
                                                // A steep segment continuing a steep run adds only
                                                // its end point and grows DIST; one opening a new
                                                // run first files any open normal run into crescE,
                                                // then starts with both end points and DIST set to
                                                // this segment's length.
                                                if (LOC == "ALTA")
                                                {
                                                    CADALTA.Add(new Coordinate(PNTSREP[i].X, PNTSREP[i].Y));
                                                    DIST += DH;
                                                }
                                                else
                                                {
                                                    if (CADBAIXA.Count > 0)
                                                    {
                                                        crescE.Add(CADBAIXA); //LINHA DE ADIÇÃO BAIXA
                                                        CADBAIXA = new List<Coordinate>();
                                                    }
                                                    CADALTA.Add(new Coordinate(PNTSREP[i - 1].X, PNTSREP[i - 1].Y));
                                                    CADALTA.Add(new Coordinate(PNTSREP[i].X, PNTSREP[i].Y));
                                                    DIST = DH;
                                                }
                                                LOC = "ALTA";
                                            }
                                            else
                                            {
                                                if (LOC == "NORM")
                                                {
                                                    CADBAIXA.Add(new Coordinate(PNTSREP[i].X, PNTSREP[i].Y));
                                                }
                                                else
                                                {
                                                    // A normal segment ending a steep run files it by
                                                    // total length: above TRECHOMIN into suavE,
                                                    // otherwise suavL. Example with MAXSLLNG 10 and
                                                    // three 10-unit segments at 2 %, 18 %, 20 %: the
                                                    // first opens a normal run, the second files it into
                                                    // crescE and opens a steep run with DIST 10, the
                                                    // third extends that to DIST 20.
                                                    if (CADALTA.Count > 0)
                                                    {
                                                        if (DIST > TRECHOMIN)
                                                        {
                                                            suavE.Add(CADALTA);
                                                        }
                                                        else
                                                        {
                                                            suavL.Add(CADALTA);
                                                        }
                                                        CADALTA = new List<Coordinate>();
                                                        DIST = 0;
                                                    }
                                                    CADBAIXA.Add(new Coordinate(PNTSREP[i - 1].X, PNTSREP[i - 1].Y));
                                                    CADBAIXA.Add(new Coordinate(PNTSREP[i].X, PNTSREP[i].Y));
                                                }
                                                LOC = "NORM";
                                            }
                                        }
                                        // Runs still open at the end are flushed; a trailing steep
                                        // run goes into suavE whatever its length, so the
                                        // example's 20-unit run lands there even if TRECHOMIN is
                                        // larger.
                                        if (CADBAIXA.Count > 0)
                                        {
                                            crescE.Add(CADBAIXA); //LINHA DE ADIÇÃO BAIXA
                                        }
                                        if (CADALTA.Count > 0)
                                        {
                                            suavE.Add(CADALTA);//LINHA DE CORTE BAIXA
                                        }
                                    }
                                    if (UPDLAT)
                                    {
                                        // Cross sections are taken every ESPAMOLON along the
                                        // offset, or once at mid-length when the offset is
                                        // shorter; a zero step is skipped because TAMOFF would
                                        // never advance.
                                        double ESPAM = ESPAMOLON;
                                        if (OFFSET.Length < ESPAMOLON)
                                        {
                                            ESPAM = OFFSET.Length;
                                        }
                                        if (ESPAM > 0)
                                        {
                                            double TAMOFF = 0;
                                            // Each window is sampled at its centre TAMOFF +
                                            // ESPAM/2; length 95 with ESPAMOLON 20 gives centres
                                            // 10, 30, 50, 70 and 90.
                                            while (TAMOFF < OFFSET.Length)
                                            {
                                                try
                                                {
                                                    Point3d PCENTRO = OFFSET.GetPointAtDist(TAMOFF + (ESPAM / 2));
                                                    // A point 0.1 back along the line gives the local
                                                    // direction at the centre.
                                                    Point3d PFIM = OFFSET.GetPointAtDist(TAMOFF + (ESPAM / 2) - 0.1);
                                                    double ANG = Math.Atan2(PCENTRO.Y - PFIM.Y, PCENTRO.X - PFIM.X);
                                                    // P1 and P2 come from PARALELISMO.PolarPoints at
                                                    // plus and minus 90° from that direction with
                                                    // distance BITOLALAT/2; the slope test then divides
                                                    // by BITOLALAT as their spacing, so 0.6 of height
                                                    // difference over 4 gives 15 %.
                                                    ANO.Point2d P1 = PARALELISMO.PolarPoints(new ANO.Point2d(PCENTRO.X, PCENTRO.Y), ANG + (Math.PI / 2), BITOLALAT / 2);
                                                    ANO.Point2d P2 = PARALELISMO.PolarPoints(new ANO.Point2d(PCENTRO.X, PCENTRO.Y), ANG - (Math.PI / 2), BITOLALAT / 2);
                                                    // An AutoCAD exception from either elevation lookup
                                                    // or the point lookups is caught, so only this
                                                    // sample is lost and TAMOFF still advances.
                                                    double Z1 = TIN.FindElevationAtXY(P1.X, P1.Y);
                                                    double Z2 = TIN.FindElevationAtXY(P2.X, P2.Y);
                                                    double DH = BITOLALAT;
                                                    // A cross slope above MAXSLLAT stores the two side
                                                    // points as one segment in crescL.
                                                    if ((Math.Abs(Z1 - Z2) / (DH)) * 100 > MAXSLLAT)
                                                    {
                                                        List<Coordinate> TEMP = new List<Coordinate>();
                                                        TEMP.Add(new Coordinate(P1.X, P1.Y));
                                                        TEMP.Add(new Coordinate(P2.X, P2.Y));
                                                        crescL.Add(TEMP);
                                                    }
                                                }
                                                catch (Autodesk.AutoCAD.Runtime.Exception)
                                                {
                                                }
                                                TAMOFF += ESPAM;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        tr.Commit();
                        // Normal runs are drawn in ACI colour 3, long steep runs in 1, short steep
                        // runs in 4, all with width ENTRELIN/4; every created id goes into
                        // IDSTEMA.
                        foreach (List<Coordinate> LINHA in crescE)
                        {
                            IDSTEMA.Add(CriaPlineLayer(LINHA, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, (short)3), ENTRELIN / 4, false, 0));
                        }
                        foreach (List<Coordinate> LINHA in suavE)
                        {
                            // Only long steep runs and cross sections are recorded, with IncStats
                            // codes 2 and 3; a cross section passes no coordinates but the
                            // nrAmoLong value instead.
                            IncStats(LINHA.ToArray(), 2, 0);
                            IDSTEMA.Add(CriaPlineLayer(LINHA, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, (short)1), ENTRELIN / 4, false, 0));
                        }
                        foreach (List<Coordinate> LINHA in suavL)
                        {
                            IDSTEMA.Add(CriaPlineLayer(LINHA, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, (short)4), ENTRELIN / 4, false, 0));
                        }
                        foreach (List<Coordinate> LINHA in crescL)
                        {
                            IncStats(new Coordinate[0], 3, Convert.ToDouble(nrAmoLong.Value));
                            // Cross sections share colour 1 with long steep runs but use a fixed
                            // width of 1.5.
                            IDSTEMA.Add(CriaPlineLayer(LINHA, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, (short)1), 1.5, false, 0));
                        }
                        ed.UpdateScreen();
                    }
                    catch
                    {
                        tr.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// APAGAR INFRTA SIMULADA ANTIGA
        /// </summary>
        public void ApagaAntigas(bool DELREGIONS, bool DELCURVE1, bool DELCURVE2, bool DELSMOO1, bool DELSMOO2, bool DELOFFS, bool DELTEMAS)
        {
            using (DocumentLock doc = Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document ac = Application.DocumentManager.MdiActiveDocument;
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
                Database AcCurDwg = ac.Database;
                using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Each flag erases one stored entity and resets its id to Null, so calling
                        // again with the same flag finds nothing left to do.
                        if (DELREGIONS && IDREGION != ObjectId.Null)
                        {
                            // Opening with openErased true lets an id whose object was already
                            // erased be read without failing; IsErased then avoids a second Erase.
                            Polyline ERASAR = tr.GetObject(IDREGION, OpenMode.ForWrite, true) as Polyline;
                            if (ERASAR != null && !ERASAR.IsErased)
                            {
                                ERASAR.Erase();
                            }
                            IDREGION = ObjectId.Null;
                        }
                        // DELCURVE1 clears both CVID1 and SVID, the line OffsetsSimetricos works
                        // from.
                        if (DELCURVE1)
                        {
                            if (CVID1 != ObjectId.Null)
                            {
                                Polyline ERASAR = tr.GetObject(CVID1, OpenMode.ForWrite, true) as Polyline;
                                if (ERASAR != null && !ERASAR.IsErased)
                                {
                                    ERASAR.Erase();
                                }
                                CVID1 = ObjectId.Null;
                            }
                            if (SVID != ObjectId.Null)
                            {
                                Polyline ERASAR = tr.GetObject(SVID, OpenMode.ForWrite, true) as Polyline;
                                if (ERASAR != null && !ERASAR.IsErased)
                                {
                                    ERASAR.Erase();
                                }
                                SVID = ObjectId.Null;
                            }
                        }
                        if (DELCURVE2 && CVID2 != ObjectId.Null)
                        {
                            Polyline ERASAR = tr.GetObject(CVID2, OpenMode.ForWrite, true) as Polyline;
                            if (ERASAR != null && !ERASAR.IsErased)
                            {
                                ERASAR.Erase();
                            }
                            CVID2 = ObjectId.Null;
                        }
                        if (DELSMOO1 && SVID1 != ObjectId.Null)
                        {
                            Polyline ERASAR = tr.GetObject(SVID1, OpenMode.ForWrite, true) as Polyline;
                            if (ERASAR != null && !ERASAR.IsErased)
                            {
                                ERASAR.Erase();
                            }
                            SVID1 = ObjectId.Null;
                        }
                        if (DELSMOO2 && SVID2 != ObjectId.Null)
                        {
                            Polyline ERASAR = tr.GetObject(SVID2, OpenMode.ForWrite, true) as Polyline;
                            if (ERASAR != null && !ERASAR.IsErased)
                            {
                                ERASAR.Erase();
                            }
                            SVID2 = ObjectId.Null;
                        }
                        // Offsets are opened without openErased, so an erased or invalid id fails
                        // inside its own try and is skipped; the list is then replaced and
                        // ZeraStats is called, as these offsets were what IncStats code 1
                        // recorded.
                        if (DELOFFS)
                        {
                            foreach (ObjectId IDOFF in IDSOFFS)
                            {
                                try
                                {
                                    Polyline ERASAR = tr.GetObject(IDOFF, OpenMode.ForWrite) as Polyline;
                                    if (ERASAR != null && !ERASAR.IsErased)
                                    {
                                        ERASAR.Erase();
                                    }
                                }
                                catch
                                {
                                }
                            }
                            IDSOFFS = new List<ObjectId>();
                            ZeraStats();
                        }
                        // Theme lines in IDSTEMA are cleared the same way, one try per id; no
                        // statistics call is made here.
                        if (DELTEMAS)
                        {
                            foreach (ObjectId IDTEMA in IDSTEMA)
                            {
                                try
                                {
                                    Polyline ERASAR = tr.GetObject(IDTEMA, OpenMode.ForWrite) as Polyline;
                                    if (ERASAR != null && !ERASAR.IsErased)
                                    {
                                        ERASAR.Erase();
                                    }
                                }
                                catch
                                {
                                }
                            }
                            IDSTEMA = new List<ObjectId>();
                        }
                        // Erasures take effect only on commit; an exception outside the per-id
                        // catches aborts the transaction and leaves the entities in place, while
                        // ids already set to Null in memory stay Null.
                        tr.Commit();
                        ed.UpdateScreen();
                    }
                    catch
                    {
                        tr.Abort();
                    }
                }
            }
        }

        #endregion
    }
}
