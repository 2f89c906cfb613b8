/*
 * Draws offset strips across selected plot outlines and classifies crossings between selected
 * polylines by angle, each routine working inside one transaction on the active AutoCAD drawing.
 * Offset_Variavel takes offset counts and spacings with matching layer labels. It extends a chosen
 * curve at both ends, offsets it step by step toward a clicked side, clips each offset to every
 * plot polygon with NetTopologySuite and draws the pieces on the labelled layers. tela_cruzamentos
 * opens the CROSSING dialog, whose static flags IdentificarCruzamentos then reads to choose which
 * 10-degree angle bins to mark, drawing the binned crossing points in colour and summarising them
 * in a legend.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGE;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using Newtonsoft.Json;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Color = Autodesk.AutoCAD.Colors.Color;
using Exception = System.Exception;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {

        /// <summary>
        /// OFFSETS[o] holds a repeat count at index 0 and a spacing at index 1, and TIPOS[o] is its
        /// label in the form "LAYER (X)". Both lists are read by the same index, so TIPOS needs at
        /// least as many entries as OFFSETS, and every label needs a '(' or the split below throws
        /// and the whole run is aborted.
        /// </summary>
        public static void Offset_Variavel(List<List<double>> OFFSETS, List<string> TIPOS)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Editor docEditor = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            string plantio = acDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
            string colheita = acDoc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();

            docEditor.WriteMessage("\nSelecione os talhões: ");
            PromptSelectionOptions pso = new PromptSelectionOptions();
            // Several plots may be picked here; the same options object is switched to single pick
            // for the curve prompt below.
            pso.SingleOnly = false;

            TypedValue[] acTypValArr = new TypedValue[1];

            // Only lightweight polylines pass the filter, so both the plots and the curve come
            // back as Polyline entities.
            acTypValArr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValArr);
            PromptSelectionResult acSSPrompt = docEditor.GetSelection(pso, acSelFtr);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;

                docEditor.WriteMessage("\nSelecione a curva: ");
                pso.SingleOnly = true;
                TypedValue[] acTypValArr2 = new TypedValue[1];

                acTypValArr2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter acSelFtr2 = new SelectionFilter(acTypValArr2);
                PromptSelectionResult acSSPrompt2 = docEditor.GetSelection(pso, acSelFtr2);
                if (acSSPrompt2.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet2 = acSSPrompt2.Value;
                    Transaction acTrans;

                    Database acCurDb2 = acDoc.Database;

                    PromptPointOptions opsLado = new PromptPointOptions("");

                    opsLado.Message = "\nClique o lado: ";

                    // Only a cancelled point prompt stops the command; ptLado is read before the
                    // status check and serves as the side reference for every plot.
                    PromptPointResult resLado = acDoc.Editor.GetPoint(opsLado);
                    Point3d ptLado = resLado.Value;
                    if (resLado.Status == PromptStatus.Cancel)
                    {
                        return;
                    }

                    // One transaction covers all plots, so any exception below discards every
                    // polyline drawn in this run.
                    acTrans = acCurDb.TransactionManager.StartTransaction();

                    using (acTrans)
                    {
                        try
                        {
                            ObjectId objId;
                            // Only the first object of the single-pick set is used as the curve.
                            objId = acSSet2.GetObjectIds()[0];
                            Polyline acPoly2 = acTrans.GetObject(objId, OpenMode.ForRead) as Polyline;

                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId acObjID = acSSet.GetObjectIds()[i];
                                // Objects that are not polylines give null and are skipped.
                                Polyline acPoly = acTrans.GetObject(acObjID, OpenMode.ForWrite) as Polyline;

                                if (acPoly != null)
                                {
                                    var camadaPrinc = acPoly.Layer;

                                    #region CÓDIGO PARA ADICIONAR VERTICE NO ULTIMO PONTO E PRIMEIRO PONTO PARA AUMENTAR ÁREA NO PONTO DE INTERSEÇÃO
                                    // The plot's vertices become a NetTopologySuite polygon; the
                                    // start point is appended again because a LinearRing must end
                                    // where it starts, e.g. vertices A,B,C,D become A,B,C,D,A.
                                    List<NetTopologySuite.Geometries.Coordinate> pontosE =
                                        new List<Coordinate>();
                                    for (int j = 0; j < acPoly.NumberOfVertices; j++)
                                    {
                                        pontosE.Add(new NetTopologySuite.Geometries.Coordinate(acPoly.GetPoint2dAt(j).X, acPoly.GetPoint2dAt(j).Y));
                                    }

                                    //ADICIONAR PONTO NO INICIO
                                    pontosE.Add(new NetTopologySuite.Geometries.Coordinate(acPoly.StartPoint.X, acPoly.StartPoint.Y));
                                    // polyFeature is the clipping area for every offset line
                                    // produced for this plot.
                                    Polygon polyFeature = new Polygon(new LinearRing(pontosE.ToArray()));
                                    #endregion

                                    #region CÓDIGO PARA ESTENDER CURVA OBTENDO O ÂNGULO DO ÚLTIMO ELEMENTO E DO PRIMEIRO ELEMENTO
                                    // The curve needs at least two vertices, since its first and
                                    // last segments give the extension directions.
                                    Point2dCollection pontosPol = new Point2dCollection();

                                    for (int j = 0; j < acPoly2.NumberOfVertices; j++)
                                    {
                                        pontosPol.Add(new Point2d(acPoly2.GetPoint2dAt(j).X, acPoly2.GetPoint2dAt(j).Y));
                                    }
                                    // angIndex points from the second vertex back to the first,
                                    // outward past the start; angFinal points from the
                                    // next-to-last vertex outward past the end.
                                    var angIndex = pontosPol[1].GetVectorTo(pontosPol[0]).Angle;
                                    var angFinal =
                                        pontosPol[pontosPol.Count - 2].GetVectorTo(pontosPol[pontosPol.Count - 1]).Angle;

                                    // The new end points are placed with PolarPoints from each old
                                    // end along those outward directions, using a distance
                                    // argument of 1000.
                                    Point2d newPoint = PolarPoints(pontosPol[0], angIndex, 1000);
                                    Point2d newPoint2 = PolarPoints(pontosPol[pontosPol.Count - 1], angFinal, 1000);

                                    pontosPol.Insert(0, newPoint);
                                    pontosPol.Add(newPoint2);

                                    // The extended copy is added to the drawing on the curve's
                                    // layer; from here acPoly2 refers to this copy rather than to
                                    // the picked curve, and the copy is erased after this plot's
                                    // offsets are drawn.
                                    objId = CriaPlineLayer(pontosPol, acPoly2.Layer);

                                    acPoly2 = acTrans.GetObject(objId, OpenMode.ForWrite) as Polyline;


                                    //para descobrir qual deles está do lado certo, atraves do ponto de clique
                                    var distanciaPoint = acPoly2.GetClosestPointTo(ptLado, false).DistanceTo(ptLado);

                                    // Trial offsets of one unit each way show which side the click
                                    // is on: the trial curve nearer the point fixes the sign. E.g.
                                    // if the -1 curve is 4.0 from the click and the +1 curve 6.0,
                                    // paraValor becomes -1.
                                    var nCurve = acPoly2.GetOffsetCurves(1);
                                    var nCurveMinus = acPoly2.GetOffsetCurves(-1);
                                    var acPolyLado1 = nCurve[0] as Polyline;
                                    var acPolyLado2 = nCurveMinus[0] as Polyline;

                                    var distanciaPointLhs = acPolyLado1.GetClosestPointTo(ptLado, false).DistanceTo(ptLado);
                                    var distanciaPointLho = acPolyLado2.GetClosestPointTo(ptLado, false).DistanceTo(ptLado);

                                    double paraValor = 1;
                                    if (distanciaPointLho < distanciaPointLhs)
                                    {
                                        paraValor = -1;
                                    }
                                    #endregion

                                    // comparador is the running offset distance from the curve,
                                    // summed over every spacing applied so far.
                                    double comparador = 0;

                                    if (OFFSETS.Count > 0)
                                    {
                                        bool Primeiro = true;
                                        // valorAnterior starts at a value comparador cannot hold
                                        // at the first check, so the first pass always runs.
                                        double valorAnterior = -999;
                                        while (comparador <= distanciaPoint)
                                        {
                                            // If a whole pass added nothing, which happens after
                                            // the first pass when no label ends in "R)", the loop
                                            // ends here instead of repeating forever.
                                            if (comparador == valorAnterior)
                                            {
                                                break;
                                            }
                                            valorAnterior = comparador;

                                            // The first pass uses every entry and later passes
                                            // repeat only "R)" entries. E.g. OFFSETS
                                            // [[2,3],[1,5]], TIPOS ["A (F)","B (R)"], distance 20:
                                            // pass one draws at 3 and 6 on A and 11 on B, pass two
                                            // draws 16 on B, pass three reaches 21 and stops.
                                            for (int o = 0; o < OFFSETS.Count; o++)
                                            {
                                                // lay1 is the upper-cased text before '(' and
                                                // becomes the output layer; lay2 is the rest, e.g.
                                                // "b (r)" gives "B" and "R)".
                                                var lay1 = TIPOS[o].ToUpper().Split('(')[0].Trim();
                                                var lay2 = TIPOS[o].ToUpper().Split('(')[1].Trim();
                                                if (Primeiro || lay2 == "R)")
                                                {
                                                    // OFFSETS[o][0] is the number of lines for this
                                                    // entry and OFFSETS[o][1] the spacing added before
                                                    // each one.
                                                    for (int l = 0; l < OFFSETS[o][0]; l++)
                                                    {
                                                        comparador += OFFSETS[o][1];
                                                        // A line at or beyond the click distance is not
                                                        // drawn; comparador keeps the overshoot, so each
                                                        // later entry in the same pass adds one more spacing
                                                        // and breaks again.
                                                        if (comparador >= distanciaPoint)
                                                        {
                                                            break;
                                                        }
                                                        // paraValor moves the distance to the clicked side;
                                                        // GetOffsetCurves may return several curves, and
                                                        // each is clipped separately.
                                                        DBObjectCollection nPoly =
                                                            acPoly2.GetOffsetCurves(comparador * paraValor);

                                                        foreach (Entity polyRef in nPoly)
                                                        {

                                                            List<NetTopologySuite.Geometries.Coordinate> pontosLine =
                                                                new List<Coordinate>();
                                                            // Only vertex positions are copied, so arc bulges of
                                                            // the offset become straight segments in the clip.
                                                            Polyline acPolyRef = polyRef as Polyline;
                                                            for (int j = 0; j < acPolyRef.NumberOfVertices; j++)
                                                            {
                                                                pontosLine.Add(new NetTopologySuite.Geometries.Coordinate(acPolyRef.GetPoint2dAt(j).X, acPolyRef.GetPoint2dAt(j).Y));
                                                            }
                                                            // AGE_ROUND_OFFSET receives the coordinate list, the
                                                            // negated side sign as an integer and the current
                                                            // distance, and its result replaces the list before
                                                            // clipping.
                                                            pontosLine = AGE.AGENGINE.AGE_ROUND_OFFSET(pontosLine, -Convert.ToInt32(Math.Truncate(paraValor)), comparador);

                                                            LineString lineFeature = new LineString(pontosLine.ToArray());


                                                            // Intersection keeps only the parts of the offset
                                                            // line inside the plot polygon; a line that enters
                                                            // and leaves the plot twice yields two parts.
                                                            var inter = polyFeature.Intersection(lineFeature);

                                                            if (inter != null)
                                                            {
                                                                // Each part is drawn as its own polyline; an empty
                                                                // result has no parts and draws nothing.
                                                                for (int i2 = 0;
                                                                     i2 < inter.NumGeometries;
                                                                     i2++)
                                                                {
                                                                    List<Coordinate> coordinates =
                                                                        inter.GetGeometryN(i2).Coordinates.ToList();

                                                                    Point2dCollection pontosCoord =
                                                                        new Point2dCollection();
                                                                    foreach (var coordinate in coordinates)
                                                                    {
                                                                        pontosCoord.Add(new Point2d(coordinate.X, coordinate.Y));
                                                                    }

                                                                    // The layer is created with colour index 7 only when
                                                                    // lay1 is not already in OFFSET_VARIAVEL.LISTALAYS.
                                                                    if (!OFFSET_VARIAVEL.LISTALAYS.Contains(lay1))
                                                                    {
                                                                        CriaLayer(lay1, 7);
                                                                    }
                                                                    CriaPlineLayer(pontosCoord, lay1);
                                                                }
                                                            }

                                                        }

                                                        // Leaves the repeat loop once the click distance is
                                                        // reached; the outer loop then ends through the
                                                        // while condition.
                                                        if (comparador >= distanciaPoint)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            // From now on only entries labelled "R)" run again.
                                            Primeiro = false;
                                        }

                                    }


                                    // The extended helper copy is removed so only the clipped
                                    // offsets remain.
                                    acPoly2.Erase();

                                }
                            }
                            acTrans.Commit();
                        }

                        catch
                        {
                            // Any exception, such as a TIPOS label without '(' or a curve with
                            // fewer than two vertices, shows a generic message and discards
                            // everything drawn in this run.
                            MessageBox.Show("Erro");
                            acTrans.Abort();
                        }

                    }
                }
            }
        }


        /// <summary>
        /// The command only opens the CROSSING dialog modally; the options it sets are read as
        /// static fields by IdentificarCruzamentos.
        /// </summary>
        [CommandMethod("k166ru2433")]
        public void tela_cruzamentos()
        {
            Application.ShowModalDialog(new CROSSING());
        }

        /// <summary>
        /// Each selected polyline is fence-selected along its own vertices to find other filtered
        /// polylines crossing it, every crossing is measured and binned by angle, and the points
        /// are drawn and tallied after the transaction commits.
        /// </summary>
        public static void IdentificarCruzamentos()
        {
            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            // Focus moves to the drawing view before the selection and fence prompts below.
            Utils.SetFocusToDwgView();

            #region VARIAVEIS DA JANELA OPÇÕES

            // Each flag enables one 10-degree bin: CHX0 covers up to 10 degrees, CHX1 over 10 up
            // to 20, and so on to CHX8 for anything over 80.
            bool CHX0 = CROSSING.bFX0;
            bool CHX1 = CROSSING.bFX1;
            bool CHX2 = CROSSING.bFX2;
            bool CHX3 = CROSSING.bFX3;
            bool CHX4 = CROSSING.bFX4;
            bool CHX5 = CROSSING.bFX5;
            bool CHX6 = CROSSING.bFX6;
            bool CHX7 = CROSSING.bFX7;
            bool CHX8 = CROSSING.bFX8;

            #endregion

            // pontosAdicionados holds one text key per crossing already measured, so a point
            // reached again from another pair is not counted twice.
            List<string> pontosAdicionados = new List<string>();
            // Nine point lists, one per angle bin, in the same order as the colours below.
            List<List<Point3d>> distanciaAngulo = new List<List<Point3d>>()
            { new List<Point3d>(), new List<Point3d>(), new List<Point3d>(), new List<Point3d>(), new List<Point3d>(), new List<Point3d>(), new List<Point3d>(), new List<Point3d>(), new List<Point3d>() };
            // ACI colour per bin, from index 0 for the smallest angles to index 8 for the largest.
            List<Color> corDistanciaAngulo = new List<Color>()
            {
                Color.FromColorIndex(ColorMethod.ByAci,150),Color.FromColorIndex(ColorMethod.ByAci,130),Color.FromColorIndex(ColorMethod.ByAci,110),Color.FromColorIndex(ColorMethod.ByAci,90),Color.FromColorIndex(ColorMethod.ByAci,60),
                Color.FromColorIndex(ColorMethod.ByAci,50),Color.FromColorIndex(ColorMethod.ByAci,40),Color.FromColorIndex(ColorMethod.ByAci,10),Color.FromColorIndex(ColorMethod.ByAci,12)
            };

            List<string> listQtd = new List<string>();
            List<string> listPercent = new List<string>();
            Transaction acTrans;

            Database acCurDb2 = acDoc.Database;

            // The transaction starts before the selection prompt and is committed even when the
            // selection is cancelled.
            acTrans = acCurDb.TransactionManager.StartTransaction();
            using (acTrans)
            {
                try
                {
                    // Request for objects to be selected in the drawing area

                    PromptSelectionOptions pso = new PromptSelectionOptions();
                    TypedValue[] acTypValArr = new TypedValue[1];

                    acTypValArr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE")  /* (DXF 0: type of entity) */, 0);
                    SelectionFilter acSelFtr = new SelectionFilter(acTypValArr);

                    // acSSPrompt is not declared in this method, so the result is kept in a member
                    // of the class.
                    acSSPrompt = ed.GetSelection(pso, acSelFtr);
                    // If the prompt status is OK, objects were selected
                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        var layerLuv = CROSSING.MSMLAY;
                        List<string> handles = new List<string>();
                        SelectionSet acSSet = acSSPrompt.Value;

                        //BARRA DE PROGRESSO
                        PARALELISMO pr = new PARALELISMO();
                        // A separate PARALELISMO instance serves only as a progress window; its
                        // bar runs from 0 to Count-1 so the last index fills it.
                        pr.Show();
                        pr.andamento.Minimum = 0;
                        pr.andamento.Maximum = acSSet.Count - 1;




                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            pr.andamento.Value = i;
                            pr.txtAndamento.Text = i.ToString("0") + " / " + acSSet.Count.ToString("0");
                            pr.txtAndamento.Refresh();

                            ObjectId acObjID = acSSet.GetObjectIds()[i];
                            Polyline acPoly = acTrans.GetObject(acObjID, OpenMode.ForRead) as Polyline;
                            // Each handle is recorded before the crossings are searched, so this
                            // polyline is skipped as the other operand in its own fence and in
                            // every later fence, and each pair of polylines is measured only once.
                            handles.Add(acPoly.Handle.Value.ToString());

                            if (acPoly != null)
                            {
                                Point3dCollection verticies = new Point3dCollection();
                                for (int j = 0; j < acPoly.NumberOfVertices; j++)
                                {
                                    verticies.Add(acPoly.GetPoint3dAt(j));
                                }


                                // A fence needs at least two points, so single-vertex polylines
                                // are skipped.
                                if (verticies.Count > 1)
                                {
                                    // The fence uses the same LWPOLYLINE filter and follows the
                                    // straight path through this polyline's vertices, so the
                                    // polyline itself is among the results.
                                    PromptSelectionResult pRes = ed.SelectFence(verticies, acSelFtr);
                                    if (pRes.Status == PromptStatus.OK)
                                    {
                                        SelectionSet selectionSet1 = pRes.Value;
                                        if (selectionSet1 != null)
                                        {
                                            for (int k = 0; k < selectionSet1.Count; k++)
                                            {
                                                ObjectId acObjID2 = selectionSet1.GetObjectIds()[k];
                                                // A polyline on the same layer is ignored unless
                                                // CROSSING.MSMLAY is "SIM" in any letter case.
                                                Polyline acPoly2 = acTrans.GetObject(acObjID2, OpenMode.ForRead) as Polyline;
                                                //para saber se considera a camada do luvaLAY
                                                //Essa compara de camadas, faz com que ele considere a intersecção de camadas diferentes
                                                //ex.: selecao de 3 camadas diferentes como na camada padrao lwpolylines_53
                                                if (acPoly2.Layer != acPoly.Layer || layerLuv.ToUpper() == "SIM")
                                                {
                                                    string handle = acPoly2.Handle.Value.ToString();
                                                    if (!handles.Contains(handle))
                                                    {
                                                        Point3dCollection intersections = new Point3dCollection();
                                                        // Only points lying on both actual polylines are
                                                        // returned, not on their extensions.
                                                        acPoly.IntersectWith(acPoly2, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);

                                                        foreach (Point3d instPoint in intersections)
                                                        {
                                                            // The key joins the truncated X and Y as text, e.g.
                                                            // (123.7, 45.2) gives "12345", so crossings in the
                                                            // same whole-unit cell count once.
                                                            if (!pontosAdicionados.Contains(Math.Truncate(instPoint.X).ToString("0") + Math.Truncate(instPoint.Y).ToString("0")))
                                                            {
                                                                try
                                                                {
                                                                    // Points 0.01 before and after the crossing on each
                                                                    // polyline give both local directions; a crossing
                                                                    // within 0.01 of an end makes GetPointAtDist throw,
                                                                    // the empty catch skips it and no key is stored for
                                                                    // it.
                                                                    double distPoint1 = acPoly.GetDistAtPoint(instPoint);
                                                                    double distPoint2 = acPoly2.GetDistAtPoint(instPoint);

                                                                    Point3d pt1 = acPoly.GetPointAtDist(distPoint1 - 0.01);
                                                                    Point3d pt2 = acPoly.GetPointAtDist(distPoint1 + 0.01);

                                                                    Point3d pt3 = acPoly2.GetPointAtDist(distPoint2 - 0.01);
                                                                    Point3d pt4 = acPoly2.GetPointAtDist(distPoint2 + 0.01);

                                                                    //Calculo do valor em graus entre os pontos
                                                                    double anguloRV = 180 * (AGENGINE.included_angle(new NetTopologySuite.Geometries.Coordinate(pt1.X, pt1.Y), new NetTopologySuite.Geometries.Coordinate(instPoint.X, instPoint.Y), new NetTopologySuite.Geometries.Coordinate(pt3.X, pt3.Y)) / Math.PI);
                                                                    // The four angles pair each side of the first
                                                                    // polyline with each side of the second; the result
                                                                    // of included_angle is converted from radians by
                                                                    // 180/π.
                                                                    double anguloSV = 180 * (AGENGINE.included_angle(new NetTopologySuite.Geometries.Coordinate(pt1.X, pt1.Y), new NetTopologySuite.Geometries.Coordinate(instPoint.X, instPoint.Y), new NetTopologySuite.Geometries.Coordinate(pt4.X, pt4.Y)) / Math.PI);
                                                                    double anguloRH = 180 * (AGENGINE.included_angle(new NetTopologySuite.Geometries.Coordinate(pt2.X, pt2.Y), new NetTopologySuite.Geometries.Coordinate(instPoint.X, instPoint.Y), new NetTopologySuite.Geometries.Coordinate(pt3.X, pt3.Y)) / Math.PI);
                                                                    double anguloSH = 180 * (AGENGINE.included_angle(new NetTopologySuite.Geometries.Coordinate(pt2.X, pt2.Y), new NetTopologySuite.Geometries.Coordinate(instPoint.X, instPoint.Y), new NetTopologySuite.Geometries.Coordinate(pt4.X, pt4.Y)) / Math.PI);

                                                                    var ordenaA = new List<double>
                                                                    {
                                                                        anguloRV, anguloSV, anguloRH, anguloSH
                                                                    };

                                                                    // After sorting, the smallest of the four is taken
                                                                    // as the crossing angle: two lines crossing at 30
                                                                    // degrees give about 30, 150, 150 and 30, so
                                                                    // topAngulo is 30 and the point goes to bin 2.
                                                                    ordenaA.Sort();

                                                                    double topAngulo = ordenaA.First();

                                                                    // Bins use an exclusive lower and inclusive upper
                                                                    // bound, so exactly 10 degrees lands in bin 0 and
                                                                    // exactly 80 in bin 7; a point in a disabled bin is
                                                                    // dropped.
                                                                    if (CHX0 && topAngulo <= 10)
                                                                    {
                                                                        distanciaAngulo[0].Add(instPoint);
                                                                    }

                                                                    if (CHX1 && topAngulo > 10 && topAngulo <= 20)
                                                                    {
                                                                        distanciaAngulo[1].Add(instPoint);
                                                                    }

                                                                    if (CHX2 && topAngulo > 20 && topAngulo <= 30)
                                                                    {
                                                                        distanciaAngulo[2].Add(instPoint);
                                                                    }

                                                                    if (CHX3 && topAngulo > 30 && topAngulo <= 40)
                                                                    {
                                                                        distanciaAngulo[3].Add(instPoint);
                                                                    }

                                                                    if (CHX4 && topAngulo > 40 && topAngulo <= 50)
                                                                    {
                                                                        distanciaAngulo[4].Add(instPoint);
                                                                    }

                                                                    if (CHX5 && topAngulo > 50 && topAngulo <= 60)
                                                                    {
                                                                        distanciaAngulo[5].Add(instPoint);
                                                                    }

                                                                    if (CHX6 && topAngulo > 60 && topAngulo <= 70)
                                                                    {
                                                                        distanciaAngulo[6].Add(instPoint);
                                                                    }

                                                                    if (CHX7 && topAngulo > 70 && topAngulo <= 80)
                                                                    {
                                                                        distanciaAngulo[7].Add(instPoint);
                                                                    }

                                                                    if (CHX8 && topAngulo > 80)
                                                                    {
                                                                        distanciaAngulo[8].Add(instPoint);
                                                                    }

                                                                    // The key is stored whether or not any bin took the
                                                                    // point, so a later pair meeting in the same cell is
                                                                    // not measured again.
                                                                    pontosAdicionados.Add(Math.Truncate(instPoint.X).ToString("0") + Math.Truncate(instPoint.Y).ToString("0"));
                                                                }
                                                                catch
                                                                {

                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Unless CROSSING.MANTERESTILO is set, the drawing's point
                                    // display mode and size are set to 34 and 10, which the marker
                                    // points drawn later are shown with.
                                    if (!CROSSING.MANTERESTILO)
                                    {
                                        acCurDb.Pdmode = 34;
                                        acCurDb.Pdsize = 10;

                                    }
                                }
                            }
                        }
                        // The progress window is closed only on the path where the selection
                        // succeeded.
                        pr.Close();
                    }

                    // The transaction is committed before the coloured points are drawn, so
                    // CriaPontoCor runs after the commit.
                    acTrans.Commit();

                    for (int i = 0; i < distanciaAngulo.Count; i++)
                    {
                        var corZ = corDistanciaAngulo[i];

                        // Distinct removes exact duplicate coordinates within a bin before
                        // drawing; the counts below are taken after this step.
                        distanciaAngulo[i] = distanciaAngulo[i].Distinct().ToList();
                        foreach (var ponto in distanciaAngulo[i])
                        {
                            CriaPontoCor(ponto, corZ);
                        }
                    }

                    // TOTAL is the number of drawn points over all bins.
                    double TOTAL = 0;

                    foreach (var dist in distanciaAngulo)
                    {
                        TOTAL += dist.Count;
                    }

                    // With no crossings, dividing by 1 keeps every percentage at 0.00 instead of
                    // dividing by zero.
                    if (TOTAL == 0)
                    {
                        TOTAL = 1;
                    }

                    listQtd = new List<string>()
                    {
                        distanciaAngulo[0].Count.ToString("0"),
                        distanciaAngulo[1].Count.ToString("0"),
                        distanciaAngulo[2].Count.ToString("0"),
                        distanciaAngulo[3].Count.ToString("0"),
                        distanciaAngulo[4].Count.ToString("0"),
                        distanciaAngulo[5].Count.ToString("0"),
                        distanciaAngulo[6].Count.ToString("0"),
                        distanciaAngulo[7].Count.ToString("0"),
                        distanciaAngulo[8].Count.ToString("0")
                    };
                    // Each bin's share of the total with two decimals, e.g. counts 3 and 1 with
                    // the other bins empty give 75.00 and 25.00.
                    listPercent = new List<string>()
                    {
                        (distanciaAngulo[0].Count/TOTAL *100).ToString("0.00"),
                        (distanciaAngulo[1].Count/TOTAL *100).ToString("0.00"),
                        (distanciaAngulo[2].Count/TOTAL *100).ToString("0.00"),
                        (distanciaAngulo[3].Count/TOTAL *100).ToString("0.00"),
                        (distanciaAngulo[4].Count/TOTAL *100).ToString("0.00"),
                        (distanciaAngulo[5].Count/TOTAL *100).ToString("0.00"),
                        (distanciaAngulo[6].Count/TOTAL *100).ToString("0.00"),
                        (distanciaAngulo[7].Count/TOTAL *100).ToString("0.00"),
                        (distanciaAngulo[8].Count/TOTAL *100).ToString("0.00"),
                    };


                    // Colours, counts and percentages go in as parallel nine-entry lists in bin
                    // order.
                    LegendaCruzamentos(corDistanciaAngulo, listQtd, listPercent);

                }

                catch (Autodesk.AutoCAD.Runtime.Exception exc)
                {
                    // Only AutoCAD runtime exceptions are caught here; other exception types leave
                    // the method.
                    MessageBox.Show(exc.Message.ToString());
                    acTrans.Abort();
                }


            }

        }

    }
}
