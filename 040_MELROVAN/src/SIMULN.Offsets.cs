/*
 * Generates evenly spaced guide lines across a site, checks them for steep slopes against a TIN
 * surface, and erases earlier results, all in the active AutoCAD drawing. OffsetsSimetricos
 * extends the guide polyline held in SVID, offsets it to both sides in steps read from nrEntre,
 * clips each offset to POLBDY_REG (and to SOMBRA when set) and stores the new polyline ids in
 * IDSOFFS. TemaDeclividade must run after that, since it reads IDSOFFS, samples SFID along each
 * line and draws longitudinal and cross-slope results on the SLOPES_CHECK layer, storing their ids
 * in IDSTEMA. ApagaAntigas erases whichever stored groups its flags select and resets the matching
 * fields, so the lists never keep ids of objects it has removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using AGE;
using NetTopologySuite.Geometries;
using Acad = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MELROVAN
{

    public partial class SIMULN : Form
    {
        /// <summary>
        /// Builds the offset lines inside one transaction, with the document locked so the form can
        /// write to the drawing; the spacing comes from nrEntre, so with a value of 5 the lines lie
        /// at distances 0, 5, 10, … on one side and −5, −10, … on the other.
        /// </summary>
        public void OffsetsSimetricos()
        {
            using (Acad.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document acDoc = Acad.DocumentManager.MdiActiveDocument;
                Editor ed = Acad.DocumentManager.MdiActiveDocument.Editor;
                Database acCurDb = acDoc.Database;

                double startOffset = Convert.ToDouble(nrEntre.Value);

                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    try
                    {
                        double delta = startOffset;
                        // The original guide id is kept so the end of the method can tell whether
                        // plineVERT was replaced by the extended copy and must be erased.
                        ObjectId mlgId = SVID;
                        Polyline plineVERT = acTrans.GetObject(mlgId, OpenMode.ForWrite) as Polyline;
                        // Both polylines are flattened to elevation 0 so IntersectWith compares
                        // them in one plane; this change is written to the drawing on commit.
                        plineVERT.Elevation = 0.00;
                        ObjectId bdyId = BDID;
                        Polyline plineBDY = acTrans.GetObject(bdyId, OpenMode.ForWrite) as Polyline;
                        if (plineBDY != null)
                        {
                            plineBDY.Elevation = 0.00;
                            Point3dCollection intersectionPoints = new Point3dCollection();
                            plineVERT.IntersectWith(plineBDY, Intersect.OnBothOperands, intersectionPoints, IntPtr.Zero, IntPtr.Zero);

                            // The guide needs at least two crossings with the boundary, so it runs
                            // across the site; otherwise no offset lines are made and only the
                            // RETAS erasing further down runs.
                            if (intersectionPoints.Count > 1)
                            {
                                string layer_BDY = plineBDY.Layer;

                                // Clipping below uses this geometry, not the AutoCAD boundary
                                // polyline, which serves only for the crossing test above.
                                Geometry capaBDY = POLBDY_REG;

                                // The guide's 2D vertices are copied into geometry-library
                                // coordinates so they can be extended and rebuilt as a new
                                // polyline.
                                List<Coordinate> ptsLocalBase = new List<Coordinate>();
                                for (int i = 0; i < plineVERT.NumberOfVertices; i++)
                                {
                                    ptsLocalBase.Add(new Coordinate(plineVERT.GetPoint2dAt(i).X, plineVERT.GetPoint2dAt(i).Y));
                                }

                                double extLine = 1000;
                                // The vertex list is passed to XTEND with a length of 1000 and
                                // replaced by its result; every offset below is taken from the
                                // polyline built from that result.
                                ptsLocalBase = XTEND(ptsLocalBase, extLine);

                                LineString lsLocal = new LineString(ptsLocalBase.ToArray());

                                // CriaPlineLayer creates a polyline from the extended points on
                                // the guideline layer and returns its id; plineVERT is rebound to
                                // that new entity, so its id no longer equals mlgId and it is
                                // erased at the end.
                                ObjectId pLN = CriaPlineLayer(ptsLocalBase, AGENGINE.LAY_GUIDELINES, Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0, false, 0);
                                plineVERT = acTrans.GetObject(pLN, OpenMode.ForWrite) as Polyline;

                                //DIREITA
                                for (int kk = 0; kk < 200; kk++)
                                {
                                    // This side starts at kk = 0, a zero-distance offset, while
                                    // the other loop starts at 1 so the zero line is not made
                                    // twice; each side tries distances up to 199 steps.
                                    DBObjectCollection offsetCurves = plineVERT.GetOffsetCurves(delta * kk);
                                    foreach (Curve offsetCurve in offsetCurves)
                                    {
                                        Polyline pLineLocal = offsetCurve as Polyline;

                                        Point2dCollection pontosLocal = new Point2dCollection();
                                        List<Coordinate> ptsLocal = new List<Coordinate>();

                                        for (int j = 0; j < pLineLocal.NumberOfVertices; j++)
                                        {
                                            Point2d p = pLineLocal.GetPoint2dAt(j);
                                            pontosLocal.Add(new Point2d(p.X, p.Y));
                                            ptsLocal.Add(new Coordinate(p.X, p.Y));
                                        }
                                        // AGE_ROUND_OFFSET receives the unsigned distance, so both
                                        // sides pass the same magnitude for the same step, and its
                                        // result replaces the vertex list.
                                        ptsLocal = AGENGINE.AGE_ROUND_OFFSET(ptsLocal, -1, Math.Abs(delta * kk));

                                        LineString lsLocalOFF = new LineString(ptsLocal.ToArray());
                                        // The break leaves only the foreach over this distance's
                                        // curves; the kk loop still goes on to the next distance,
                                        // so all steps are tried even after a line misses the
                                        // region.
                                        if (!lsLocalOFF.Intersects(capaBDY))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            // The intersection can hold several separate pieces
                                            // when the offset enters and leaves the region more
                                            // than once; each piece becomes its own polyline
                                            // below.
                                            Geometry inter = capaBDY.Intersection(lsLocalOFF);
                                            // When SOMBRA is set, a piece that does not touch it
                                            // is dropped, and one that does is clipped again to
                                            // SOMBRA grown by 0.1 units.
                                            if (SOMBRA != null)
                                            {
                                                if (inter.Intersects(SOMBRA))
                                                {
                                                    inter = SOMBRA.Buffer(0.1).Intersection(inter);
                                                }
                                                else
                                                {
                                                    inter = null;
                                                }
                                            }
                                            if (inter != null)
                                            {
                                                for (int ii = 0; ii < inter.NumGeometries; ii++)
                                                {
                                                    List<Coordinate> cc = inter.GetGeometryN(ii).Coordinates.ToList();
                                                    // Each created piece is counted through IncStats
                                                    // with kind 1; TemaDeclividade uses kinds 2 and 3,
                                                    // and ApagaAntigas calls ZeraStats when it clears
                                                    // these lines.
                                                    IncStats(inter.GetGeometryN(ii).Coordinates, 1, 0);
                                                    // IDSOFFS collects every created piece so
                                                    // TemaDeclividade can check them and ApagaAntigas
                                                    // can erase them.
                                                    IDSOFFS.Add(CriaPlineLayer(cc, AGENGINE.LAY_GUIDELINES, Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0, false, 0));
                                                }
                                            }
                                        }
                                    }
                                    // GetOffsetCurves returns new objects that are not in the
                                    // database and belong to the caller, so they are disposed
                                    // after each step, including curves skipped by the break.
                                    foreach (DBObject o in offsetCurves) o.Dispose();
                                }

                                //ESQUERDA
                                for (int kk = 1; kk < 200; kk++)
                                {
                                    // Negative distances place these lines on the opposite side of
                                    // the guide from the loop above.
                                    DBObjectCollection offsetCurves = plineVERT.GetOffsetCurves(delta * -kk);
                                    foreach (Curve offsetCurve in offsetCurves)
                                    {
                                        Polyline pLineLocal = offsetCurve as Polyline;

                                        Point2dCollection pontosLocal = new Point2dCollection();
                                        List<Coordinate> ptsLocal = new List<Coordinate>();

                                        for (int j = 0; j < pLineLocal.NumberOfVertices; j++)
                                        {
                                            Point2d p = pLineLocal.GetPoint2dAt(j);
                                            pontosLocal.Add(new Point2d(p.X, p.Y));
                                            ptsLocal.Add(new Coordinate(p.X, p.Y));
                                        }
                                        // Math.Abs keeps the distance positive here, matching the
                                        // value the other side passes for the same step.
                                        ptsLocal = AGENGINE.AGE_ROUND_OFFSET(ptsLocal, -1, Math.Abs(delta * kk));

                                        LineString lsLocalOFF = new LineString(ptsLocal.ToArray());
                                        if (!lsLocalOFF.Intersects(capaBDY))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            Geometry inter = capaBDY.Intersection(lsLocalOFF);
                                            if (SOMBRA != null)
                                            {
                                                if (inter.Intersects(SOMBRA))
                                                {
                                                    inter = SOMBRA.Buffer(0.1).Intersection(inter);
                                                }
                                                else
                                                {
                                                    inter = null;
                                                }
                                            }
                                            if (inter != null)
                                            {
                                                for (int ii = 0; ii < inter.NumGeometries; ii++)
                                                {
                                                    List<Coordinate> cc = inter.GetGeometryN(ii).Coordinates.ToList();
                                                    IncStats(inter.GetGeometryN(ii).Coordinates, 1, 0);
                                                    IDSOFFS.Add(CriaPlineLayer(cc, AGENGINE.LAY_GUIDELINES, Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0, false, 0));
                                                }
                                            }
                                        }
                                    }
                                    foreach (DBObject o in offsetCurves) o.Dispose();
                                }
                            }
                        }

                        // In the RETAS mode the user's guide is erased and SVID cleared, whether
                        // or not offsets were made, so ApagaAntigas later skips it.
                        if (OPERACAO == "RETAS")
                        {
                            Polyline plsv = acTrans.GetObject(SVID, OpenMode.ForWrite) as Polyline;
                            if (plsv != null)
                            {
                                plsv.Erase();
                            }
                            SVID = ObjectId.Null;
                        }
                        // The ids differ only when the extended copy was created; if no crossings
                        // were found plineVERT is still the original, so it is not erased a second
                        // time after the RETAS step.
                        if (plineVERT.ObjectId != mlgId)
                        {
                            plineVERT.Erase();
                        }
                        Cursor.Current = Cursors.Default;
                        // Committing makes the elevation changes, the offset pieces and the
                        // erasures permanent together.
                        acTrans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception)
                    {
                        // Only AutoCAD runtime exceptions are caught here; any other exception
                        // leaves the using block, whose disposal of the uncommitted transaction
                        // also rolls it back.
                        acTrans.Abort();
                    }
                }

            }
        }

        /// <summary>
        /// Splits each offset line into runs steeper or not steeper than MAXSLLNG along its length,
        /// and, at intervals of ESPAMOLON, tests the cross slope over a width of BITOLALAT against
        /// MAXSLLAT. Steep runs longer than TRECHOMIN go to TRECHOS, shorter ones to TRECHOS_DIVOU,
        /// runs within the limit to TRECHOS_SLOPE, and steep cross ticks to TRECHOS_LAT.
        /// </summary>
        public void TemaDeclividade()
        {
            using (Acad.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document acDoc = Acad.DocumentManager.MdiActiveDocument;
                Editor ed = Acad.DocumentManager.MdiActiveDocument.Editor;
                Database acCurDb = acDoc.Database;
                using (Transaction acTrans = Acad.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        List<List<Coordinate>> TRECHOS = new List<List<Coordinate>>();
                        List<List<Coordinate>> TRECHOS_SLOPE = new List<List<Coordinate>>();
                        List<List<Coordinate>> TRECHOS_DIVOU = new List<List<Coordinate>>();
                        List<List<Coordinate>> TRECHOS_LAT = new List<List<Coordinate>>();

                        foreach (ObjectId id in IDSOFFS)
                        {
                            try
                            {
                                // Any exception for one line, including a surface that is not a
                                // TinSurface, is caught by the empty catch below and the loop
                                // moves on to the next id.
                                TinSurface oTinSurf = acTrans.GetObject(SFID, OpenMode.ForRead) as TinSurface;

                                Polyline myPolyline = acTrans.GetObject(id, OpenMode.ForRead) as Polyline;

                                if (myPolyline != null)
                                {
                                    if (UPDLON)
                                    {
                                        double acuTrecho = 0;
                                        List<Coordinate> ptCORTE = new List<Coordinate>();
                                        List<Coordinate> ptSLOPE = new List<Coordinate>();

                                        // The surface is sampled along the polyline, giving 3D
                                        // points with surface heights; consecutive pairs form the
                                        // segments classified below.
                                        Point3dCollection elevSCHEME = oTinSurf.SampleElevations(id);
                                        // situ tracks the current run: NENHUM before the first
                                        // segment, ALTA inside a steep run, NORM inside a run
                                        // within the limit.
                                        string situ = "NENHUM";
                                        for (int i = 1; i < elevSCHEME.Count; i++)
                                        {
                                            Point3d p0 = elevSCHEME[i - 1];
                                            Point3d p1 = elevSCHEME[i];

                                            double d = Math.Sqrt(Math.Pow((p1.X - p0.X), 2) + Math.Pow((p1.Y - p0.Y), 2));
                                            // Grade in percent from the horizontal distance; for
                                            // heights 10.0 and 10.6 over d = 5 it is 0.6 / 5 × 100
                                            // = 12. If two samples share X and Y, d is 0: a height
                                            // change then gives infinity (steep), no change gives
                                            // NaN, which fails the comparison and counts as within
                                            // limit.
                                            double dec = Math.Abs(p1.Z - p0.Z) / d * 100;

                                            if (dec > MAXSLLNG)
                                            {
                                                // A steep segment that continues a steep run adds
                                                // only its end point, since its start is already the
                                                // run's last point, and its length is added to
                                                // acuTrecho.
                                                if (situ == "ALTA")
                                                {
                                                    ptCORTE.Add(new Coordinate(elevSCHEME[i].X, elevSCHEME[i].Y));
                                                    acuTrecho += d;
                                                }
                                                else
                                                {
                                                    // Entering a steep run closes any pending run within
                                                    // the limit, then starts the new run with both
                                                    // segment ends and its length reset to this segment.
                                                    if (ptSLOPE.Count > 0) { TRECHOS_SLOPE.Add(ptSLOPE); ptSLOPE = new List<Coordinate>(); }
                                                    ptCORTE.Add(new Coordinate(elevSCHEME[i - 1].X, elevSCHEME[i - 1].Y));
                                                    ptCORTE.Add(new Coordinate(elevSCHEME[i].X, elevSCHEME[i].Y));
                                                    acuTrecho = d;
                                                }
                                                situ = "ALTA";
                                            }
                                            else
                                            {
                                                // A segment within the limit that continues such a
                                                // run adds only its end point.
                                                if (situ == "NORM")
                                                {
                                                    ptSLOPE.Add(new Coordinate(elevSCHEME[i].X, elevSCHEME[i].Y));
                                                }
                                                else
                                                {
                                                    if (ptCORTE.Count > 0)
                                                    {
                                                        // The steep run is classified by its summed length:
                                                        // with TRECHOMIN = 20, segments of 8 and 9 (17) go
                                                        // to TRECHOS_DIVOU, while 8, 9 and 6 (23) go to
                                                        // TRECHOS.
                                                        if (acuTrecho > TRECHOMIN)
                                                        {
                                                            TRECHOS.Add(ptCORTE);
                                                        }
                                                        else
                                                        {
                                                            TRECHOS_DIVOU.Add(ptCORTE);
                                                        }
                                                        ptCORTE = new List<Coordinate>();
                                                        acuTrecho = 0;
                                                    }
                                                    // The new run starts at the segment's first point,
                                                    // which is also the last point of the steep run just
                                                    // closed, so the two runs meet.
                                                    ptSLOPE.Add(new Coordinate(elevSCHEME[i - 1].X, elevSCHEME[i - 1].Y));
                                                    ptSLOPE.Add(new Coordinate(elevSCHEME[i].X, elevSCHEME[i].Y));
                                                }
                                                situ = "NORM";
                                            }
                                        }
                                        // Runs still open at the end of the line are flushed; a
                                        // final steep run goes to TRECHOS without the TRECHOMIN
                                        // length test.
                                        if (ptSLOPE.Count > 0) { TRECHOS_SLOPE.Add(ptSLOPE); }
                                        if (ptCORTE.Count > 0) { TRECHOS.Add(ptCORTE); }
                                    }
                                    if (UPDLAT)
                                    {
                                        // The sampling step is ESPAMOLON capped at the line
                                        // length, so a short line gets one sample at its middle.
                                        double CSZ = ESPAMOLON;
                                        if (myPolyline.Length < ESPAMOLON) { CSZ = myPolyline.Length; }

                                        // A zero step would never advance cLen, so the loop is
                                        // skipped for zero-length lines or a non-positive spacing.
                                        if (CSZ > 0)
                                        {
                                            double cLen = 0;
                                            while (cLen < myPolyline.Length)
                                            {
                                                try
                                                {
                                                    // Samples fall at the middle of each step: for
                                                    // length 50 and step 20 at 10, 30 and 50; for length
                                                    // 45 the third request at 50 fails and is caught
                                                    // below, so that tick is skipped.
                                                    Point3d p = myPolyline.GetPointAtDist(cLen + CSZ / 2);
                                                    Point3d p1 = myPolyline.GetPointAtDist(cLen + CSZ / 2 - 0.1);
                                                    // The local direction comes from a point 0.1 units
                                                    // behind the sample; turning it by ±90° gives the
                                                    // cross direction used for the two side points.
                                                    double aa = Math.Atan2(p.Y - p1.Y, p.X - p1.X);
                                                    Point2d pD = PARALELISMO.PolarPoints(new Point2d(p.X, p.Y), aa + (Math.PI / 2), BITOLALAT / 2);
                                                    // pD and pE are obtained from
                                                    // PARALELISMO.PolarPoints with the angles turned by
                                                    // +90° and −90° and half of BITOLALAT, one on each
                                                    // side of the line.
                                                    Point2d pE = PARALELISMO.PolarPoints(new Point2d(p.X, p.Y), aa - (Math.PI / 2), BITOLALAT / 2);

                                                    // A failure of either height lookup is caught by the
                                                    // empty catch below and only this sample is lost.
                                                    double pDz = oTinSurf.FindElevationAtXY(pD.X, pD.Y);
                                                    double pEz = oTinSurf.FindElevationAtXY(pE.X, pE.Y);

                                                    double d = BITOLALAT;
                                                    // Cross slope over the full width: with BITOLALAT =
                                                    // 4 and heights 100.0 and 100.5 it is 0.5 / 4 × 100
                                                    // = 12.5 percent.
                                                    double dec = Math.Abs(pDz - pEz) / d * 100;

                                                    if (dec > MAXSLLAT)
                                                    {
                                                        List<Coordinate> pts = new List<Coordinate>();
                                                        pts.Add(new Coordinate(pD.X, pD.Y));
                                                        pts.Add(new Coordinate(pE.X, pE.Y));
                                                        TRECHOS_LAT.Add(pts);
                                                    }
                                                }
                                                catch (Autodesk.AutoCAD.Runtime.Exception)
                                                {
                                                }
                                                // Advances by one step; the loop stops once the
                                                // start of the next step reaches the line length.
                                                cLen += CSZ;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        // The transaction has served only for reading; the result polylines are
                        // created after the commit through CriaPlineLayer.
                        acTrans.Commit();

                        // Runs within the limit are drawn in ACI colour 3 (green), width a quarter
                        // of ENTRELIN; every id goes to IDSTEMA so ApagaAntigas can remove it.
                        foreach (List<Coordinate> l in TRECHOS_SLOPE)
                        {
                            IDSTEMA.Add(CriaPlineLayer(l, "SLOPES_CHECK", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 3), ENTRELIN / 4, false, 0));
                        }
                        foreach (List<Coordinate> l in TRECHOS)
                        {
                            // Long steep runs are counted as kind 2 with their points and drawn in
                            // ACI colour 1 (red).
                            IncStats(l.ToArray(), 2, 0);
                            IDSTEMA.Add(CriaPlineLayer(l, "SLOPES_CHECK", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1), ENTRELIN / 4, false, 0));
                        }
                        foreach (List<Coordinate> l in TRECHOS_DIVOU)
                        {
                            // Steep runs no longer than TRECHOMIN are drawn in ACI colour 4 (cyan)
                            // and are not counted.
                            IDSTEMA.Add(CriaPlineLayer(l, "SLOPES_CHECK", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 4), ENTRELIN / 4, false, 0));
                        }
                        foreach (List<Coordinate> l in TRECHOS_LAT)
                        {
                            // Each steep cross tick counts as kind 3 with no points and the value
                            // of nrAmoLong, then is drawn red at width 1.50.
                            IncStats(new List<Coordinate>().ToArray(), 3, Convert.ToDouble(nrAmoLong.Value));
                            IDSTEMA.Add(CriaPlineLayer(l, "SLOPES_CHECK", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1), 1.50, false, 0));
                        }
                        // Redraws so the new polylines appear without waiting for the next
                        // regeneration.
                        ed.UpdateScreen();
                    }
                    catch
                    {
                        // Any exception from the drawing loops after the commit also lands in this
                        // catch.
                        acTrans.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Erases the stored results chosen by each flag inside one transaction and clears the
        /// matching id fields. Single ids are opened with openErased set, so an entity already
        /// erased is opened without error and its IsErased check skips it; a field is reset only
        /// when its block runs to the end without an exception.
        /// </summary>
        public void ApagaAntigas(Boolean DELREGIONS, Boolean DELCURVE1, Boolean DELCURVE2, Boolean DELSMOO1, Boolean DELSMOO2, Boolean DELOFFS, Boolean DELTEMAS)
        {
            using (Acad.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document acDoc = Acad.DocumentManager.MdiActiveDocument;
                Editor ed = Acad.DocumentManager.MdiActiveDocument.Editor;
                Database acCurDb = acDoc.Database;
                using (Transaction acTrans = Acad.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        if (DELREGIONS)
                        {
                            if (IDREGION != ObjectId.Null)
                            {
                                try
                                {
                                    // Passing true lets GetObject open an entity that is already
                                    // erased.
                                    Polyline polyB = acTrans.GetObject(IDREGION, OpenMode.ForWrite, true) as Polyline;
                                    if ((polyB != null))
                                    {
                                        if (!polyB.IsErased)
                                        {
                                            polyB.Erase();
                                        }
                                    }
                                    // Reset inside the try, so if GetObject throws the field keeps
                                    // its id and a later call will try again.
                                    IDREGION = ObjectId.Null;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (DELCURVE1)
                        {
                            if (CVID1 != ObjectId.Null)
                            {
                                try
                                {
                                    Polyline polyB = acTrans.GetObject(CVID1, OpenMode.ForWrite, true) as Polyline;
                                    if ((polyB != null))
                                    {
                                        if (!polyB.IsErased)
                                        {
                                            polyB.Erase();
                                        }
                                    }
                                    CVID1 = ObjectId.Null;
                                }
                                catch
                                {
                                }
                            }
                            // DELCURVE1 also removes the guide held in SVID, the one
                            // OffsetsSimetricos offsets.
                            if (SVID != ObjectId.Null)
                            {
                                try
                                {
                                    Polyline polyV = acTrans.GetObject(SVID, OpenMode.ForWrite, true) as Polyline;
                                    if ((polyV != null))
                                    {
                                        if (!polyV.IsErased)
                                        {
                                            polyV.Erase();
                                        }
                                    }
                                    SVID = ObjectId.Null;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (DELCURVE2)
                        {
                            if (CVID2 != ObjectId.Null)
                            {
                                try
                                {
                                    Polyline polyB = acTrans.GetObject(CVID2, OpenMode.ForWrite, true) as Polyline;
                                    if ((polyB != null))
                                    {
                                        if (!polyB.IsErased)
                                        {
                                            polyB.Erase();
                                        }
                                    }
                                    CVID2 = ObjectId.Null;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (DELSMOO1)
                        {
                            if (SVID1 != ObjectId.Null)
                            {
                                try
                                {
                                    Polyline polyV = acTrans.GetObject(SVID1, OpenMode.ForWrite, true) as Polyline;
                                    if ((polyV != null))
                                    {
                                        if (!polyV.IsErased)
                                        {
                                            polyV.Erase();
                                        }
                                    }
                                    SVID1 = ObjectId.Null;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (DELSMOO2)
                        {
                            if (SVID2 != ObjectId.Null)
                            {
                                try
                                {
                                    Polyline polyV = acTrans.GetObject(SVID2, OpenMode.ForWrite, true) as Polyline;
                                    if ((polyV != null))
                                    {
                                        if (!polyV.IsErased)
                                        {
                                            polyV.Erase();
                                        }
                                    }
                                    SVID2 = ObjectId.Null;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (DELOFFS)
                        {
                            foreach (ObjectId id in IDSOFFS)
                            {
                                try
                                {
                                    // These lists are opened without openErased, so an already
                                    // erased entity makes GetObject throw; the empty catch skips
                                    // it and the loop continues.
                                    Polyline poly = acTrans.GetObject(id, OpenMode.ForWrite) as Polyline;
                                    if ((poly != null))
                                    {
                                        if (!poly.IsErased)
                                        {
                                            poly.Erase();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // The list is replaced even if some erasures failed, so those ids are
                            // dropped from tracking.
                            IDSOFFS = new List<ObjectId>();
                            // Statistics are zeroed together with the offset lines that IncStats
                            // counted.
                            ZeraStats();
                        }
                        if (DELTEMAS)
                        {
                            foreach (ObjectId id in IDSTEMA)
                            {
                                try
                                {
                                    Polyline poly = acTrans.GetObject(id, OpenMode.ForWrite) as Polyline;
                                    if ((poly != null))
                                    {
                                        if (!poly.IsErased)
                                        {
                                            poly.Erase();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            IDSTEMA = new List<ObjectId>();
                        }
                        // Commits all erasures at once, then redraws so they disappear on screen.
                        acTrans.Commit();
                        ed.UpdateScreen();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception)
                    {
                        // Only AutoCAD runtime exceptions reach this abort, which undoes every
                        // erasure in this call; the id fields already reset stay reset.
                        acTrans.Abort();
                    }
                }
            }
        }
    }
}
