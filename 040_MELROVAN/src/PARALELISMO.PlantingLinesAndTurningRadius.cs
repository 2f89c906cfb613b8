/*
 * Adds AutoCAD commands to the PARALELISMO form class for field layout work. One command turns a
 * boundary polyline and two guide polylines into parallel planting lines. It extends the guides,
 * converts them to DotSpatial line features and buffers them in steps of the CAN_EIXOS spacing,
 * then clips the buffers against each other and the boundary and draws the results on the layer
 * named by NOM_LAY_PLANTIO. ANALISE_TRANSBORDO slides a three-point window along selected
 * polylines, draws stretches whose radius falls below a minimum as thick red polylines through
 * CriaPolilinhaEsp, and reports a total. Other commands open modal dialogs or pass chosen KML/KMZ
 * file names to a LISP routine through a LISP symbol.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using DotSpatial.Data;
using DotSpatial.Topology;
using Autodesk.AutoCAD.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Collections.Generic;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Color = Autodesk.AutoCAD.Colors.Color;


namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {

        #region Paralelismo


        #region Paralelismo
        /// <summary>
        /// Draws planting lines inside a boundary from two guide polylines. Both selection prompts
        /// must succeed before any geometry is built; if either is cancelled, nothing is created,
        /// but tr is still committed.
        /// </summary>
        [CommandMethod("k31399")]
        public void minpr()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;
            // Everything below, including erasing the boundary polyline, goes through tr; if an
            // exception is caught, tr is disposed uncommitted and those changes are rolled back.
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // The spacing between lines comes from the LISP symbol CAN_EIXOS, which must
                    // hold a value that converts to a number.
                    double eixos = Convert.ToDouble(acDoc.GetLispSymbol("CAN_EIXOS"));

                    // The same options serve both prompts and allow more than one object to be
                    // picked.
                    PromptSelectionOptions opts = new PromptSelectionOptions();
                    opts.SingleOnly = false;
                    opts.SinglePickInSpace = true;
                    TypedValue[] acTypValAr = new TypedValue[1];
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                    SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                    // First prompt: the boundary. Only the first object of this selection is used,
                    // as the polygon that clips the lines.
                    PromptSelectionResult acSSPrompt = acEd.GetSelection(opts, acSelFtr);

                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        TypedValue[] acTypValAr2 = new TypedValue[1];
                        acTypValAr2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                        SelectionFilter acSelLin = new SelectionFilter(acTypValAr2);

                        PromptSelectionResult acSSPromptLin;
                        // Second prompt: the two guides. The first object of this selection
                        // becomes the first guide and the second object the other. With fewer than
                        // two objects, the second index throws into the catch.
                        acSSPromptLin = acEd.GetSelection(opts, acSelLin);

                        if (acSSPromptLin.Status == PromptStatus.OK)
                        {
                            FeatureSet fsLadoA = new FeatureSet(FeatureType.Polygon);
                            FeatureSet fsLadoB = new FeatureSet(FeatureType.Polygon);

                            // fsAreaA and fsAreaB collect the buffer outlines of the first and
                            // second guide as line features.
                            FeatureSet fsAreaA = new FeatureSet(FeatureType.Line);
                            FeatureSet fsAreaB = new FeatureSet(FeatureType.Line);

                            FeatureSet fsPontosPlanio = new FeatureSet(FeatureType.Polygon);
                            FeatureSet fsChegadaPlantio = new FeatureSet(FeatureType.Line);
                            FeatureSet fsPAreaA = new FeatureSet(FeatureType.Polygon);
                            FeatureSet fsAPlaniada = new FeatureSet(FeatureType.Line);

                            BlockTable acBlkTbl;
                            acBlkTbl = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;

                            // Open the Block table record Model space for write
                            BlockTableRecord acBlkTblRec;
                            acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                            OpenMode.ForWrite) as BlockTableRecord;

                            SelectionSet accPoly = acSSPrompt.Value;
                            SelectionSet accLin = acSSPromptLin.Value;

                            // The first guide is extended at both ends before buffering. ANG1 runs
                            // from vertex 1 back to vertex 0, and ANG2 from the second-to-last
                            // vertex to the last, so both follow the end segments outward. A guide
                            // needs at least two vertices.
                            ObjectId AcObjID_Poly = accLin.GetObjectIds()[0];
                            Polyline acPoly = tr.GetObject(AcObjID_Poly, OpenMode.ForWrite) as Polyline;
                            double ANG1 = CalcAng(acPoly.GetPoint2dAt(1), acPoly.GetPoint2dAt(0));
                            double ANG2 = CalcAng(acPoly.GetPoint2dAt(acPoly.NumberOfVertices - 2), acPoly.GetPoint2dAt(acPoly.NumberOfVertices - 1));

                            Point2dCollection vertices1 = new Point2dCollection();
                            // PolarPoints receives the start vertex, ANG1 and 25, and its result
                            // goes ahead of all original vertices. The end gets the same treatment
                            // after the loop, so the line has NumberOfVertices + 2 coordinates.
                            vertices1.Add(PolarPoints(acPoly.GetPoint2dAt(0), ANG1, 25));

                            for (int v = 0; v < acPoly.NumberOfVertices; v++)
                            {
                                vertices1.Add(acPoly.GetPoint2dAt(v));

                            }
                            vertices1.Add(PolarPoints(acPoly.GetPoint2dAt(acPoly.NumberOfVertices - 1), ANG2, 25));

                            Coordinate[] coordinates1 = new Coordinate[vertices1.Count];
                            for (int b = 0; b < vertices1.Count; b++)
                            {
                                coordinates1[b] = new Coordinate(vertices1[b].X, vertices1[b].Y);
                            }
                            // The extended first guide becomes a single line feature, the source
                            // for the first family of buffers.
                            fsChegadaPlantio.AddFeature(new LineString(coordinates1));

                            // The second guide is extended in the same way and becomes the source
                            // for the second family of buffers.
                            ObjectId AcObjID_Poly2 = accLin.GetObjectIds()[1];
                            Polyline acPoly2 = tr.GetObject(AcObjID_Poly2, OpenMode.ForWrite) as Polyline;
                            double ANG3 = CalcAng(acPoly2.GetPoint2dAt(1), acPoly2.GetPoint2dAt(0));
                            double ANG4 = CalcAng(acPoly2.GetPoint2dAt(acPoly2.NumberOfVertices - 2), acPoly2.GetPoint2dAt(acPoly2.NumberOfVertices - 1));
                            Point2dCollection vertices2 = new Point2dCollection();
                            vertices2.Add(PolarPoints(acPoly2.GetPoint2dAt(0), ANG3, 25));
                            for (int v = 0; v < acPoly2.NumberOfVertices; v++)
                            {
                                vertices2.Add(acPoly2.GetPoint2dAt(v));

                            }
                            vertices2.Add(PolarPoints(acPoly2.GetPoint2dAt(acPoly2.NumberOfVertices - 1), ANG4, 25));

                            Coordinate[] coordinates2 = new Coordinate[vertices2.Count];
                            for (int b = 0; b < vertices2.Count; b++)
                            {
                                coordinates2[b] = new Coordinate(vertices2[b].X, vertices2[b].Y);
                            }
                            fsAPlaniada.AddFeature(new LineString(coordinates2));
                            int nVertices = acPoly2.NumberOfVertices;
                            // Starting at MaxValue and MinValue lets the first vertex set both
                            // extremes.
                            double menor_dist = double.MaxValue;
                            double maior_dist = double.MinValue;
                            Point2d pto_menor_area_1 = new Point2d();
                            Point2d pto_menor_area_2 = new Point2d();
                            Point2d pto_maior_area_1 = new Point2d();
                            Point2d pto_maior_area_2 = new Point2d();
                            // For each vertex of the second guide, the closest point on the first
                            // guide is found with extension allowed, so it may lie beyond the
                            // first guide's ends. The nearest pair is kept in pto_menor_area_1/2
                            // and the farthest in pto_maior_area_1/2. Because the comparisons are
                            // strict, ties keep the earlier vertex.
                            for (int i = 0; i < nVertices; i++)
                            {
                                Point3d ptoProximoLinha = acPoly.GetClosestPointTo(acPoly2.GetPoint3dAt(i), true);

                                if (ptoProximoLinha.DistanceTo(acPoly2.GetPoint3dAt(i)) < menor_dist)
                                {
                                    menor_dist = ptoProximoLinha.DistanceTo(acPoly2.GetPoint3dAt(i));
                                    pto_menor_area_2 = acPoly2.GetPoint2dAt(i);
                                    pto_menor_area_1 = new Point2d(ptoProximoLinha.X, ptoProximoLinha.Y);
                                }

                                if (ptoProximoLinha.DistanceTo(acPoly2.GetPoint3dAt(i)) > maior_dist)
                                {
                                    maior_dist = ptoProximoLinha.DistanceTo(acPoly2.GetPoint3dAt(i));
                                    pto_maior_area_2 = acPoly2.GetPoint2dAt(i);
                                    pto_maior_area_1 = new Point2d(ptoProximoLinha.X, ptoProximoLinha.Y);

                                }
                            }

                            // distPlantio, the smallest vertex-to-guide gap, sets how many buffers
                            // each guide gets.
                            double distPlantio = pto_menor_area_1.GetDistanceTo(pto_menor_area_2);
                            double distLinhasRetas = pto_maior_area_1.GetDistanceTo(pto_maior_area_2);

                            double ang1 = Math.Atan2((pto_menor_area_2.Y - pto_menor_area_1.Y), (pto_menor_area_2.X - pto_menor_area_1.X));

                            // Stepping back 0.001 along the parameter gives a point just before
                            // the closest point, so ang2 is the local direction of the first guide
                            // there. At parameter 0 the step is taken forward from the start instead.
                            double param = acPoly.GetParameterAtPoint(acPoly.GetClosestPointTo(new Point3d(pto_menor_area_1.X, pto_menor_area_1.Y, 0), false));
                            Point3d ptAnt = acPoly.GetPointAtParameter(Math.Max(param - 0.001, 0));
                            Point3d ptAtu = acPoly.GetPointAtParameter(Math.Max(param, 0.001));
                            double ang2 = Math.Atan2((ptAtu.Y - ptAnt.Y), (ptAtu.X - ptAnt.X));

                            Point2d ptoA = PolarPoints(pto_menor_area_1, ang2 + (Math.PI / 2), 1);
                            Point2d ptoB = PolarPoints(pto_menor_area_1, ang2 - (Math.PI / 2), 1);
                            Point2d ptoC = PolarPoints(pto_menor_area_1, ang1, 1);
                            
                            double distMenor = ptoC.GetDistanceTo(ptoA);
                            double distMaior = ptoC.GetDistanceTo(ptoB);
                            
                            // The first guide gets buffers out to half the gap. Example:
                            // distPlantio 30 and eixos 3 give Truncate(15 / 3) = 5 buffers, at 3,
                            // 6, 9, 12 and 15. A gap smaller than twice the spacing gives none.
                            int numEixos = Convert.ToInt32(Math.Truncate((distPlantio / 2) / eixos));
                            Polyline bufferArea1 = new Polyline();
                            IFeatureSet bufferEixos1 = new FeatureSet(FeatureType.Polygon);
                            
                            // Each buffer polygon's outline is kept as a line string. bufferEixos1
                            // is overwritten on every pass, so after the loop it holds only the
                            // widest buffer.
                            for (int i = 1; i <= numEixos; i++)
                            {
                                bufferEixos1 = FeatureSetExt.Buffer(fsChegadaPlantio, eixos * i, false);
                                for (int k = 0; k < bufferEixos1.Features.Count; k++)
                                {
                                    fsAreaA.AddFeature(new LineString(bufferEixos1.Features[k].Coordinates));
                                }
                            }

                            param = acPoly2.GetParameterAtPoint(new Point3d(pto_menor_area_2.X, pto_menor_area_2.Y, 0));
                            Point3d ptAnt2 = acPoly2.GetPointAtParameter(Math.Max(param - 0.001, 0));
                            Point3d ptAtu2 = acPoly2.GetPointAtParameter(Math.Max(param, 0.001));
                            ang2 = Math.Atan2((ptAtu2.Y - ptAnt2.Y), (ptAtu2.X - ptAnt2.X));

                            ptoA = PolarPoints(pto_menor_area_2, ang2 + (Math.PI / 2), 1);
                            ptoB = PolarPoints(pto_menor_area_2, ang2 - (Math.PI / 2), 1);

                            Point2d ptoC2 = PolarPoints(pto_menor_area_2, ang1 + (Math.PI), 1);

                            double distMenor2 = ptoC2.GetDistanceTo(ptoA);
                            double distMaior2 = ptoC2.GetDistanceTo(ptoB);

                            // The second guide gets buffers across the whole gap. With the same
                            // numbers, Truncate(30 / 3) = 10 buffers, at 3 through 30.
                            numEixos = Convert.ToInt32(Math.Truncate((distPlantio) / eixos));

                            for (int i = 1; i <= numEixos; i++)
                            {
                                IFeatureSet bufferEixos = FeatureSetExt.Buffer(fsAPlaniada, eixos * i , false);
                                for (int k = 0; k< bufferEixos.Features.Count; k++)
                                {
                                    fsAreaB.AddFeature(new LineString(bufferEixos.Features[k].Coordinates));
                                }
                            }

                            // The first feature of the widest first-guide buffer is subtracted
                            // from each second-guide line, so the parts that lie inside that band
                            // are dropped and the two families do not overlap. Continuing the
                            // example, parts within 15 of the first guide are removed.
                            FeatureSet fsAreaBClear = new FeatureSet(FeatureType.Line);
                            for (int i = 0; i <fsAreaB.Features.Count; i++)
                            {
                                fsAreaBClear.AddFeature(fsAreaB.Features[i].Difference(bufferEixos1.Features[0]));
                            }

                            // The boundary polyline's vertices become a DotSpatial polygon, and
                            // then the polyline is erased; the erase becomes permanent only when
                            // tr commits.
                            ObjectId AcObjID = accPoly.GetObjectIds()[0];
                            Polyline acPoly3 = tr.GetObject(AcObjID, OpenMode.ForWrite) as Polyline;
                            coordinates1 = new Coordinate[acPoly3.NumberOfVertices];
                            for (int b = 0; b < acPoly3.NumberOfVertices; b++)
                            {
                                coordinates1[b] = new Coordinate(acPoly3.GetPoint2dAt(b).X, acPoly3.GetPoint2dAt(b).Y);
                            }
                            fsLadoA.AddFeature(new Polygon(coordinates1));

                            acPoly3.Erase(true);

                            FeatureSet TsPInS = new FeatureSet(FeatureType.Line); 

                            // Both line families are clipped to the boundary polygon. An
                            // intersection can have several parts, so each part becomes its own
                            // feature; null results are skipped.
                            for (int i = 0; i< fsAreaA.Features.Count;i++)
                            {
                                IFeature PrParaleloInterSe = fsAreaA.Features[i].Intersection(fsLadoA.Features[0]);
                                if (PrParaleloInterSe != null)
                                {
                                    for (int j = 0; j < PrParaleloInterSe.NumGeometries; j++)
                                    {
                                        TsPInS.AddFeature(PrParaleloInterSe.GetBasicGeometryN(j));
                                    }
                                }
                            }

                            for (int i = 0; i < fsAreaBClear.Features.Count; i++)
                            {
                                IFeature PrParaleloInterSe = fsAreaBClear.Features[i].Intersection(fsLadoA.Features[0]);
                                if (PrParaleloInterSe != null)
                                {
                                    for (int j = 0; j< PrParaleloInterSe.NumGeometries; j++)
                                    {
                                        TsPInS.AddFeature(PrParaleloInterSe.GetBasicGeometryN(j));
                                    }
                                }
                            }


                            // The target layer name is read from the LISP symbol NOM_LAY_PLANTIO.
                            string LAYER_PLANTIO = acDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();

                            // Every clipped part is drawn as a polyline through CriaPlineLayer,
                            // with the flag false and the thinnest line weight.
                            for (int i = 0; i < TsPInS.Features.Count; i++)
                            {
                                List<Coordinate> lstPts = TsPInS.Features[i].Coordinates.ToList<Coordinate>();
                                Point2dCollection pts = new Point2dCollection();
                                for (int b = 0; b < lstPts.Count; b++)
                                {
                                    pts.Add(new Point2d(lstPts[b].X, lstPts[b].Y));
                                }
                                CriaPlineLayer(pts, LAYER_PLANTIO, false, LineWeight.LineWeight000);
                            }
                        }
                    }

                    // Also reached when either prompt was cancelled; in that case nothing has
                    // changed.
                    tr.Commit();
                }
                catch (System.Exception ex)
                {
                    // Only the message is written. Because tr is not committed, disposing it
                    // undoes the erase and anything else done through it.
                    acEd.WriteMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns the angle in radians from P1 to P2, counterclockwise from the positive X axis
        /// and between -π and π, as Math.Atan2 gives. Example: (0,0) to (0,1) gives π/2.
        /// </summary>
        public static double CalcAng(Point2d P1, Point2d P2)
        {
            return Math.Atan2((P2.Y - P1.Y), (P2.X - P1.X));
        }

        /// <summary>
        /// Draws Lpts as one polyline in model space with the given color and constant width, in
        /// its own transaction, and returns its id. Fewer than two points, or any exception, return
        /// ObjectId.Null. When it is called while another transaction is open, as in
        /// ANALISE_TRANSBORDO, this transaction nests inside that one, so aborting the outer
        /// transaction also removes the polyline.
        /// </summary>
        public static ObjectId CriaPolilinhaEsp(Point2dCollection Lpts, Color COR, double ESP)
        {

            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

            try
            {

                if (Lpts.Count > 1)
                {
                    using (Transaction acTr = acCurDb.TransactionManager.StartTransaction())
                    {
                        BlockTable acBlkTbl = acTr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord acBlkTblRec = acTr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                                        OpenMode.ForWrite) as BlockTableRecord;
                        using (Polyline acPoly = new Polyline())
                        {
                            for (int i = 0; i < Lpts.Count; i++)
                            {
                                // A bulge of 0 makes every segment straight; the start and end
                                // widths are then replaced by ConstantWidth.
                                acPoly.AddVertexAt(i, Lpts[i], 0, 0, 0);
                            }
                            acPoly.Color = COR;
                            acPoly.ConstantWidth = ESP;
                            acBlkTblRec.AppendEntity(acPoly);
                            acTr.AddNewlyCreatedDBObject(acPoly, true);

                            // Save the new object to the database
                            acTr.Commit();
                            return acPoly.ObjectId;
                        }
                    }

                }

                else
                {
                    return ObjectId.Null;
                }
            }
            catch
            {
                return ObjectId.Null;
            }

        }
        #endregion Paralelismo


        /// <summary>
        /// Opens the TRANSBORDO dialog modally.
        /// </summary>
        [CommandMethod("k967")]
        public static void tela_raiogirotrsnsbordo()
        {
            TRANSBORDO form = new TRANSBORDO();
            Application.ShowModalDialog(form);
        }

        /// <summary>
        /// Checks each selected polyline using three points along it, SEG2 and then SEG1 apart.
        /// Where the radius is below RMIN, the middle points are gathered into runs, each run is
        /// drawn as a red polyline of width 3, and the total is reported.
        /// </summary>
        public void ANALISE_TRANSBORDO(double SEG1, double SEG2, double RMIN)
        {
            // The window advances by this step between tests, so each flagged point stands for one
            // unit of length along the polyline.
            double cc = 1;
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            
            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            // The prompt result is stored in the acSSPrompt member rather than a local. Any object
            // may be picked; objects that are not polylines are skipped by the null check below.
            acSSPrompt = acEd.GetSelection();
            
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                using (Transaction acTr = acCurDb.TransactionManager.StartTransaction())
                {
                    try
                    {
                        double compTotal = 0;
                        // A new, modeless PARALELISMO instance serves as the progress display. Its
                        // label and bar are refreshed by hand because the loop runs on the UI
                        // thread and does not let the form repaint.
                        PARALELISMO f = new PARALELISMO();
                        f.Show();
                        f.txtAndamento.Text = "0";
                        f.andamento.Minimum = 0;
                        // The bar's maximum is the object count. The bar is set to i before each
                        // object is processed, so it reaches the maximum only after the loop.
                        f.andamento.Maximum = acSSet.Count;

                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            f.txtAndamento.Text = i.ToString() + " / " + acSSet.Count.ToString();
                            f.txtAndamento.Refresh();
                            f.andamento.Value = i;
                            f.andamento.Refresh();
                            ObjectId AcObjID = acSSet.GetObjectIds()[i];
                            Polyline acPoly = acTr.GetObject(AcObjID, OpenMode.ForRead) as Polyline;
                            Point2dCollection vertices = new Point2dCollection();
                            if (acPoly != null)
                            {
                                double acLen = acPoly.Length;
                                double lenSeg = 0;
                                double a_ponto = 0;
                                double b_ponto = 0;
                                double resultRaioCovex = 0;
                                // The window covers SEG2 + SEG1 of length and is tried as long as
                                // its far end stays on the polyline. Example: length 100, SEG2 5
                                // and SEG1 10 give starts 0 through 85, which is 86 windows.
                                double SEG_TOTAL = lenSeg + SEG2 + SEG1;
                                Point2dCollection curvasComRiscoPisoteio = new Point2dCollection();
                                Point2dCollection vertices2 = new Point2dCollection();
                                while (SEG_TOTAL <= acLen)
                                {
                                    Point3d ptoStart = acPoly.GetPointAtDist(lenSeg);
                                    Point3d ptoSec = acPoly.GetPointAtDist(lenSeg + SEG2);
                                    Point3d ptoEnd = acPoly.GetPointAtDist(lenSeg + SEG2 + SEG1);
                                    // circum receives the start, middle and end points and fills
                                    // a_ponto, b_ponto and resultRaioCovex by reference. Only the
                                    // radius and the true/false result are used here.
                                    if (circum(ptoStart.X, ptoStart.Y, ptoSec.X, ptoSec.Y, ptoEnd.X, ptoEnd.Y, ref a_ponto, ref b_ponto, ref resultRaioCovex))
                                    {

                                        if (resultRaioCovex < RMIN)
                                        {

                                            // The middle point of a window whose radius is too
                                            // small joins the current run.
                                            curvasComRiscoPisoteio.Add(new Point2d(ptoSec.X, ptoSec.Y));
                                        }
                                        else
                                        {
                                            // A wide enough radius closes the run, and so does a
                                            // false result from circum. Only runs of two or more
                                            // points are drawn and counted; a single point is
                                            // dropped. compTotal grows by the point count, so a
                                            // run of 6 points, which spans 5 units, adds 6.
                                            if (curvasComRiscoPisoteio.Count > 1)
                                            {
                                                CriaPolilinhaEsp(curvasComRiscoPisoteio, Color.FromRgb(255, 0, 0), 3);
                                                compTotal = compTotal + (curvasComRiscoPisoteio.Count);
                                            }
                                            curvasComRiscoPisoteio = new Point2dCollection();
                                        }
                                    }
                                    else
                                    {
                                        if (curvasComRiscoPisoteio.Count > 1)
                                        {
                                            CriaPolilinhaEsp(curvasComRiscoPisoteio, Color.FromRgb(255, 0, 0), 3);
                                            compTotal = compTotal + (curvasComRiscoPisoteio.Count);
                                        }
                                        curvasComRiscoPisoteio = new Point2dCollection();
                                    }
                                    lenSeg = lenSeg + cc;
                                    SEG_TOTAL = lenSeg + SEG2 + SEG1;
                                }
                                // Flushes a run that lasts until the end of the polyline.
                                if (curvasComRiscoPisoteio.Count > 1)
                                {
                                    CriaPolilinhaEsp(curvasComRiscoPisoteio, Color.FromRgb(255, 0, 0), 3);
                                    compTotal = compTotal + (curvasComRiscoPisoteio.Count);
                                }
                                curvasComRiscoPisoteio = new Point2dCollection();
                            }
                        }

                        f.txtAndamento.Text = acSSet.Count.ToString() + " / " + acSSet.Count.ToString();
                        f.txtAndamento.Refresh();
                        f.andamento.Value = acSSet.Count;
                        f.andamento.Refresh();

                        // The message labels the summed point count as metres, taking one drawing
                        // unit per counted point.
                        if (compTotal > 0)
                        {
                            MessageBox.Show("Comprimento Total do Pisoteio: " + compTotal.ToString("0.00") + " metros.", "PISOTEIO DO TRANSBORDO");
                        }
                        else
                        {

                            MessageBox.Show("Não foi Detectado Nenhum Ponto com Risco de Pisoteio", "PISOTEIO DO TRANSBORDO");
                        }
                        f.Close();
                        // Committing keeps the red polylines, whose transactions were nested
                        // inside acTr.
                        acTr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions are caught here. Aborting acTr also
                        // removes the red polylines drawn so far.
                        MessageBox.Show(ex.Message.ToString());
                        acTr.Abort();
                    }
                }
            }
            // Restores the default cursor whether or not a selection was made.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Lets the user pick KML/KMZ files and hands their paths to AutoLISP. The paths are stored
        /// as a list in the symbol lkmls, and the LISP function inserir_kmls is queued, so it must
        /// already be defined in the drawing's LISP session.
        /// </summary>
        [CommandMethod("k130315")]
        public void leKMLs()
        {
            // The active document stays locked while the dialog is open and the symbol is set.
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                //Get the current document and database
                Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor acEd = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                Database acDB = acDoc.Database;
                object app = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;

                using (System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog())
                {
                    ofd.Filter = "KML/KMZ Files | *.kml; *.kmz";
                    ofd.Title = "Select KML or KMZ Files";
                    ofd.Multiselect = true;
                    ofd.RestoreDirectory = true;
                    if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // A LISP list needs ListBegin and ListEnd markers around its items, so the
                        // array has two more slots than there are files. Example: three files fill
                        // slots 1 to 3, with the markers in slots 0 and 4.
                        TypedValue[] kmlt = new TypedValue[ofd.FileNames.Length + 2];
                        kmlt.SetValue(new TypedValue((int)LispDataType.ListBegin), 0);

                        for (int i = 0; i < ofd.FileNames.Length; i++)
                        {
                            kmlt.SetValue(new TypedValue((int)LispDataType.Text, ofd.FileNames[i]), (i + 1));
                        }
                        kmlt.SetValue(new TypedValue((int)LispDataType.ListEnd), ofd.FileNames.Length + 1);

                        acDoc.SetLispSymbol("lkmls", kmlt);
                        // The string is queued and runs after this command returns, not
                        // immediately. The trailing space ends the input as Enter would, and the
                        // final false keeps it from being echoed on the command line.
                        Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(inserir_kmls) ", false, true, false);
                    }

                }
            }
        }

        /// <summary>
        /// Opens the COLPV dialog modally.
        /// </summary>
        [CommandMethod("COLPV")]
        public static void colpv()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            COLPV form = new COLPV();
            Application.ShowModalDialog(form);
        }

        #region ANALISE DE ADERENCIA 
        /// <summary>
        /// Opens the ADERENCIA dialog modally.
        /// </summary>
        [CommandMethod("k46373")]
        public static void AnaliseAderencia()
        {
            ADERENCIA form = new ADERENCIA();
            Application.ShowModalDialog(form);
        }

        #endregion ANALISE DE ADERENCIA




        #endregion Paralelismo

    }
}
