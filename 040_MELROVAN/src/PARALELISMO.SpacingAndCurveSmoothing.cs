/*
 * Rebuilds polylines in the active AutoCAD drawing in three ways: it adds vertices along straight
 * segments at a set spacing, places points at regular distances along polylines, and replaces a
 * polyline with chords that follow its direction within an angular tolerance. The k433 and sua
 * commands and the autolisp_dvpt method each assign the class-level acSSPrompt field from their
 * own selection prompt. Each then does its work inside one transaction that is committed at the
 * end. They pass the resulting points to CriaPlineLayer, CriaPlineLayerLw or CriaPonto to create
 * geometry. With its Limites option, autolisp_dvpt first clips the polylines against closed
 * boundary polygons using DotSpatial intersections. PolarPT and Espacamento_Minimo are coordinate
 * helpers that densify DotSpatial coordinate lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;          // para Document
using Autodesk.AutoCAD.ApplicationServices.Core;     // para Application
using Autodesk.AutoCAD.EditorInput;                  // para Editor
using Autodesk.AutoCAD.DatabaseServices;             // para Database e Transaction
using Autodesk.AutoCAD.Geometry;                     //para coordenada 3D
using Autodesk.AutoCAD.Runtime;
using DotSpatial.Topology;
using AGK_Translation_Loader;

namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Command k433 redraws each selected lightweight polyline with extra vertices inserted
        /// along every segment, including the closing segment of a closed polyline, and can erase
        /// the source. Vertices are read with GetPoint2dAt, so arc bulges are not followed and the
        /// new points lie on the chord between two vertices.
        /// </summary>
        [CommandMethod("k433")]
        public static void padronizar_espacamentos()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            TypedValue[] acTypValAr = new TypedValue[1];
            // The filter accepts only LWPOLYLINE entities, so each picked object is opened as a
            // Polyline below.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtrPly = new SelectionFilter(acTypValAr);
            // acSSPrompt is a class-level field that autolisp_dvpt and suavizar_curvas also
            // overwrite, so its value only matters right after this call.
            acSSPrompt = ed.GetSelection(acSelFtrPly);


            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                // The transaction starts only after a successful selection, and the erasures made
                // through it take effect at the single Commit after the loop.
                Transaction acTrans = db.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    PromptDistanceOptions prDistOpt = new PromptDistanceOptions("\nEspaçamento: ");
                    // Zero and negative distances are refused, so when the prompt succeeds ESP is
                    // positive and the divisions by ESP below have a nonzero divisor.
                    prDistOpt.AllowNegative = false;
                    prDistOpt.AllowNone = false;
                    prDistOpt.AllowZero = false;
                    prDistOpt.AllowArbitraryInput = true;
                    prDistOpt.DefaultValue = 2.00;
                    double ESP = (Double)doc.Editor.GetDistance(prDistOpt).Value;

                    // Only the exact reply 6 turns Excluir on; any other text keeps the source
                    // polylines.
                    PromptStringOptions prStr = new PromptStringOptions("\nExcluir: ");
                    prStr.AllowSpaces = false;
                    PromptResult strStatusExcluir = doc.Editor.GetString(prStr);
                    bool Excluir = false;
                    if (strStatusExcluir.StringResult == "6")
                    {
                        Excluir = true;
                    }

                    // Ajustar is likewise set only by the reply 6. When it is on, each segment's
                    // step is stretched so that a whole number of steps fits the segment exactly.
                    PromptStringOptions prStr2 = new PromptStringOptions("\nArredondar Cima ou Baixo: ");
                    prStr2.AllowSpaces = false;
                    PromptResult strStatusAjustar = doc.Editor.GetString(prStr2);
                    bool Ajustar = false;
                    if (strStatusAjustar.StringResult == "6")
                    {
                        Ajustar = true;
                    }

                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        ObjectId id = acSSet.GetObjectIds()[i];
                        Polyline hatch = acTrans.GetObject(id, OpenMode.ForWrite) as Polyline;
                        string Layer = hatch.Layer;
                        if (hatch != null)
                        {
                            // Polylines whose total length does not exceed ESP produce no output
                            // and are never erased.
                            if (hatch.Length > ESP)
                            {
                                // A failure while rebuilding one polyline prints a message and
                                // moves on to the next one, leaving that source in place.
                                try
                                {
                                    // fist keeps the closed flag so that the rebuilt polyline is
                                    // closed the same way as its source.
                                    bool fist = hatch.Closed;
                                    Point2dCollection polypts = new Point2dCollection();   // lista de pontos 

                                    int vertices = hatch.NumberOfVertices;
                                    // The first vertex is added up front because each pass of the
                                    // loop adds only the points after vertex n-1, ending with
                                    // vertex n.
                                    polypts.Add(hatch.GetPoint2dAt(0));
                                    for (int n = 1; n < vertices; n++)
                                    {
                                        Point2d point = hatch.GetPoint2dAt(n);
                                        Point2d cont = hatch.GetPoint2dAt(n - 1);
                                        double D1PT2 = Math.Sqrt(Math.Pow(point.X - cont.X, 2) + Math.Pow(point.Y - cont.Y, 2));
                                        double Ang1PT2 = Math.Atan2(point.Y - cont.Y, point.X - cont.X);
                                        // Qp is the number of whole ESP steps that fit in the
                                        // segment. A 5.0 segment with ESP 2 gives Qp 2, so without
                                        // Ajustar points fall at 2 and 4 from vertex n-1, and the
                                        // vertex at 5 follows with a 1.0 remainder.
                                        int Qp = System.Convert.ToInt32(Math.Truncate(D1PT2 / ESP));
                                        double ESP_CALC = ESP;
                                        // With Ajustar the same segment uses ESP_CALC 5/2 = 2.5,
                                        // which puts the second step on the vertex itself. A
                                        // segment shorter than ESP keeps Qp 0 and gets no inserted
                                        // points.
                                        if (Ajustar)
                                        {
                                            if (Qp > 0)
                                                ESP_CALC = D1PT2 / Qp;
                                            else
                                                Qp = 0;
                                        }
                                        Point2d ptA = new Point2d(cont.X, cont.Y);
                                        // Each step starts from the previous new point, so
                                        // positions accumulate along direction Ang1PT2, measured
                                        // from vertex n-1 toward vertex n.
                                        for (int j = 0; j < Qp; j++)
                                        {
                                            Point2d ptN = PolarPoints(new Point2d(ptA.X, ptA.Y), Ang1PT2, ESP_CALC);
                                            // A point equal to one already collected is skipped. A
                                            // step that lands on the following vertex, or a vertex
                                            // that is revisited later, therefore appears only
                                            // once.
                                            if (!polypts.Contains(ptN))
                                                polypts.Add(ptN);
                                            ptA = new Point2d(ptN.X, ptN.Y);
                                        }
                                        if (!polypts.Contains(point))
                                            polypts.Add(point);
                                    }
                                    // For a closed polyline, the implicit segment from the last
                                    // vertex back to vertex 0 is densified with the same spacing
                                    // rule.
                                    if (hatch.Closed)
                                    {
                                        Point2d p1 = hatch.GetPoint2dAt(0);
                                        Point2d p2 = hatch.GetPoint2dAt(vertices - 1);
                                        double D1SPT2 = Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
                                        double Ang2PT2 = Math.Atan2(p1.Y - p2.Y, p1.X - p2.X);
                                        int Qp = System.Convert.ToInt32(Math.Truncate(D1SPT2 / ESP));
                                        double ESP_CALC = ESP;
                                        if (Ajustar)
                                        {
                                            ESP_CALC = D1SPT2 / Qp;
                                        }
                                        // Steps run from the last vertex p2 toward the first
                                        // vertex p1 along Ang2PT2.
                                        Point2d ptC = new Point2d(p2.X, p2.Y);
                                        for (int j = 0; j < Qp; j++)
                                        {
                                            Point2d ptN = PolarPoints(new Point2d(ptC.X, ptC.Y), Ang2PT2, ESP_CALC);
                                            if (!polypts.Contains(ptN))
                                                polypts.Add(ptN);
                                            ptC = new Point2d(ptN.X, ptN.Y);
                                        }
                                        if (!polypts.Contains(p1))
                                            polypts.Add(p1);
                                    }
                                    // The collected points, the source layer, the source's closed
                                    // state and LineWeight000 are passed to CriaPlineLayer.
                                    CriaPlineLayer(polypts, Layer, fist, LineWeight.LineWeight000);
                                    if (Excluir)
                                    {
                                        hatch.Erase();
                                    }
                                }
                                catch
                                {
                                    ed.WriteMessage("Erro!");
                                }
                            }
                        }
                    }
                    // One commit saves the erasures for the whole selection; an exception escaping
                    // the loop would leave the transaction uncommitted.
                    acTrans.Commit();
                }
            }
        }
        /// <summary>
        /// Places points at distance ESP along the selected polylines, with optional even rounding
        /// of the spacing (Ajustar) and erasure of the sources (Excluir). With Limites it first
        /// clips the polylines to closed boundaries on the layer named by a LISP variable. It
        /// carries no CommandMethod attribute, so its options come from the caller.
        /// </summary>
        public static void autolisp_dvpt(double ESP, bool Excluir, bool Ajustar, bool Limites)
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage(I18n.TXT("@DVPT_string1"));

            // The or-group admits lightweight LWPOLYLINE and old-style POLYLINE entities. Of the
            // old-style kinds, only Polyline3d is handled below; the others fail the Polyline cast
            // and are skipped.
            TypedValue[] acTypValAr = new TypedValue[4];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<or"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "POLYLINE"), 2);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "or>"), 3);
            SelectionFilter acSelFtrPly = new SelectionFilter(acTypValAr);
            acSSPrompt = ed.GetSelection(acSelFtrPly);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                // ids holds the picked objects; when Limites is on, it is replaced by the clipped
                // pieces before the point loop.
                List<ObjectId> ids = acSSPrompt.Value.GetObjectIds().ToList();
                Transaction acTrans = db.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    if (Limites)
                    {
                        string LayerGed = "0";
                        try
                        {
                            // The boundary layer name is read from the AutoLISP symbol
                            // NOM_LAY_TALHOES. If reading it throws, the method returns and the
                            // transaction is disposed without a commit.
                            LayerGed = doc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
                        }
                        catch
                        {
                            return;
                        }
                        ed.WriteMessage("\nSelecione os talhões: ");
                        // The filter keeps lightweight polylines on that layer whose DXF group 70
                        // flags equal 1 or 129, which marks them as closed (129 also has linetype
                        // generation set); open boundaries are not picked.
                        TypedValue[] acTypValAr1 = new TypedValue[6];
                        acTypValAr1.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                        acTypValAr1.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 1);
                        acTypValAr1.SetValue(new TypedValue((int)DxfCode.Int16, 1), 2);
                        acTypValAr1.SetValue(new TypedValue((int)DxfCode.Int16, 129), 3);
                        acTypValAr1.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 4);
                        acTypValAr1.SetValue(new TypedValue((int)DxfCode.LayerName, LayerGed), 5);
                        SelectionFilter acSelFtrPly1 = new SelectionFilter(acTypValAr1);
                        var strChoice1 = ed.GetSelection(acSelFtrPly1);
                        if (strChoice1.Status == PromptStatus.OK)
                        {
                            SelectionSet acSSet = strChoice1.Value;
                            List<Polygon> POLYGONS = new List<Polygon>();
                            // Each boundary becomes a DotSpatial polygon built from its 2D
                            // vertices; bulges are ignored, so any arcs become chords.
                            for (int i = 0; i < acSSet.GetObjectIds().Count(); i++)
                            {
                                List<Coordinate> PG_PT = new List<Coordinate>();
                                ObjectId id = acSSet.GetObjectIds()[i];
                                Polyline hatch = acTrans.GetObject(id, OpenMode.ForWrite) as Polyline;
                                string Layer = hatch.Layer;
                                if (hatch != null)
                                {
                                    int vertices = hatch.NumberOfVertices;
                                    for (int j = 0; j < vertices; j++)
                                    {
                                        Point2d point = hatch.GetPoint2dAt(j);
                                        PG_PT.Add(new Coordinate(point.X, point.Y));
                                    }
                                    // The ring is closed explicitly when the first and last
                                    // vertices differ, because a LinearRing must
                                    // end where it starts.
                                    if (PG_PT.Last().Distance(PG_PT.First()) > 0)
                                        PG_PT.Add(PG_PT.First());

                                    // Rings with fewer than three coordinates after closing are
                                    // skipped instead of being turned into polygons.
                                    if (PG_PT.Count > 2)
                                    {
                                        Polygon pg = new Polygon(new LinearRing(PG_PT));
                                        if (pg != null)
                                            POLYGONS.Add(pg);
                                    }
                                }
                            }

                            // Each source polyline becomes a 2D LineString, and the Z values of 3D
                            // vertices are dropped, so clipping works in plan. Sources are erased
                            // here only when Excluir is set.
                            List<LineString> LINE = new List<LineString>();
                            for (int i = 0; i < ids.Count; i++)
                            {
                                ObjectId id = ids[i];
                                DBObject obj = acTrans.GetObject(id, OpenMode.ForWrite);
                                List<Coordinate> PL_PT = new List<Coordinate>();
                                // The type is compared by full name, so only Polyline3d takes this
                                // branch; everything else is tried as a lightweight Polyline.
                                if (obj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline3d")
                                {
                                    Polyline3d pline3 = obj as Polyline3d;
                                    string Layer = pline3.Layer;
                                    if (pline3 != null)
                                    {
                                        foreach (ObjectId vertId in pline3)
                                        {
                                            PolylineVertex3d vert =
                      acTrans.GetObject(vertId, OpenMode.ForRead) as PolylineVertex3d;
                                            PL_PT.Add(new Coordinate(vert.Position.X, vert.Position.Y));
                                        }
                                        // Lines with fewer than two points are left out of the
                                        // clipping.
                                        if (PL_PT.Count > 1)
                                            LINE.Add(new LineString(PL_PT.ToArray()));
                                        if (Excluir)
                                        {
                                            pline3.Erase();
                                        }
                                    }
                                }
                                else
                                {
                                    Polyline pline = obj as Polyline;
                                    string Layer = pline != null ? pline.Layer : null;
                                    if (pline != null)
                                    {
                                        int vertices = pline.NumberOfVertices;
                                        for (int j = 0; j < vertices; j++)
                                        {
                                            Point2d point = pline.GetPoint2dAt(j);
                                            PL_PT.Add(new Coordinate(point.X, point.Y));
                                        }
                                        if (PL_PT.Count > 1)
                                            LINE.Add(new LineString(PL_PT.ToArray()));
                                        if (Excluir)
                                        {
                                            pline.Erase();
                                        }
                                    }
                                }
                            }
                            // Every line is intersected with every polygon, and each part of an
                            // intersection with at least two coordinates is passed to
                            // CriaPlineLayerLw with layer 0. A line crossing two overlapping
                            // polygons yields pieces from both, and single-point intersections are
                            // dropped by the count check.
                            List<ObjectId> idsCut = new List<ObjectId>();
                            foreach (LineString pl in LINE)
                            {
                                foreach (Polygon pg in POLYGONS)
                                {

                                    IGeometry tipo_inter = pg.Intersection(pl);
                                    if (tipo_inter != null)
                                    {
                                        for (int r = 0; r < tipo_inter.NumGeometries; r++)
                                        {
                                            Point2dCollection polypts = new Point2dCollection();   // lista de pontos 
                                            foreach (Coordinate c2 in tipo_inter.GetGeometryN(r).Coordinates)
                                            {
                                                polypts.Add(new Point2d(c2.X, c2.Y));
                                            }
                                            if (polypts.Count > 1)
                                            {
                                                ObjectId PlineId = CriaPlineLayerLw(polypts, "0", false, false);
                                                idsCut.Add(PlineId);
                                            }
                                        }
                                    }
                                }
                            }
                            // From here on only the clipped pieces are spaced; the original
                            // selection is no longer visited.
                            ids = idsCut;
                        }
                        else
                        {
                            // Cancelling the boundary selection returns without a commit.
                            return;
                        }
                    }
                    // For each polyline, QtdP is the number of whole ESP lengths in it, with a
                    // minimum of 1. ESP_CALC is either ESP or, with Ajustar, the length divided
                    // evenly by QtdP.
                    for (int i = 0; i < ids.Count; i++)
                    {
                        ObjectId id = ids[i];
                        DBObject obj = acTrans.GetObject(id, OpenMode.ForWrite);
                        if (obj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline3d")
                        {
                            Polyline3d pline3 = obj as Polyline3d;
                            string Layer = pline3.Layer;
                            if (pline3 != null)
                            {
                                double CPL = pline3.Length;
                                int QtdP = 1;
                                if (CPL >= ESP)
                                    QtdP = System.Convert.ToInt32(Math.Truncate((CPL / ESP)));
                                double ESP_CALC = ESP;
                                if (Ajustar)//ajustar espaçamento baseado no comprimento da pl e quantidades de espaçamento * o ajuste calculado
                                    ESP_CALC = CPL / System.Convert.ToDouble(QtdP);

                                Point3d pt1 = pline3.StartPoint;
                                // The 3D branch places points at j*ESP_CALC for j = 0 to QtdP-1
                                // and then adds EndPoint. In the example this gives 0, 3, 6 and
                                // 10, or 0, 3.33, 6.67 and 10 with Ajustar.
                                for (int j = 0; j < QtdP; j++)
                                {
                                    try
                                    {
                                        // A distance past the end makes GetPointAtDist throw, and
                                        // the empty catch drops that point and continues.
                                        CriaPonto(pline3.GetPointAtDist(ESP_CALC * j));
                                    }
                                    catch
                                    {
                                    }
                                }
                                CriaPonto(pline3.EndPoint);
                                // With Limites, the polyline is a clipped piece made above, so it
                                // is erased whether or not Excluir is set.
                                if (Excluir | Limites)
                                {
                                    pline3.Erase();
                                }

                            }
                        }
                        else
                        {
                            Polyline pline = obj as Polyline;
                            string Layer = pline != null ? pline.Layer : null;
                            if (pline != null)
                            {
                                double CPL = pline.Length;
                                int QtdP = 1;
                                if (CPL >= ESP)
                                    QtdP = System.Convert.ToInt32(Math.Truncate((CPL / ESP)));

                                double ESP_CALC = ESP;
                                if (Ajustar)//ajustar espaçamento baseado no comprimento da pl e quantidades de espaçamento * o ajuste calculado
                                    ESP_CALC = CPL / System.Convert.ToDouble(QtdP);


                                // The 2D branch runs j up to QtdP inclusive and adds no separate
                                // end point. Length 10 with ESP 3 gives points at 0, 3, 6 and 9,
                                // while with Ajustar the last step lands on 10. Below ESP without
                                // Ajustar, the second step lies past the end and only the start
                                // point is made.
                                for (int j = 0; j <= QtdP; j++)
                                {
                                    try
                                    {
                                        CriaPonto(pline.GetPointAtDist(ESP_CALC * j));
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (Excluir | Limites)
                                {
                                    pline.Erase();
                                }
                            }
                        }
                    }
                    acTrans.Commit();
                }

            }
        }

        /// <summary>
        /// Returns the point reached from pPt by moving dDis along angle dAng, in radians from the
        /// +X axis; from (0,0) with angle π/2 and distance 2 it gives (0,2).
        /// </summary>
        public static Coordinate PolarPT(Coordinate pPt, double dAng, double dDis)
        {
            return new Coordinate(pPt.X + dDis * Math.Cos(dAng), pPt.Y + dDis * Math.Sin(dAng));
        }

        /// <summary>
        /// Returns COORDS in the same order, with points inserted so that no gap between neighbours
        /// exceeds DMAX. DMAX must be positive, and an empty input gives an empty list.
        /// </summary>
        public static IList<Coordinate> Espacamento_Minimo(IList<Coordinate> COORDS, double DMAX)
        {
            List<Coordinate> PG_PT2 = new List<Coordinate>();
            Coordinate c_ult = new Coordinate();
            Coordinate cc_atu = new Coordinate();
            for (var j = 0; j < COORDS.Count; j++)
            {
                cc_atu = COORDS[j];
                // The first coordinate has no predecessor, so it is only copied, and the initial
                // value of c_ult never enters a distance.
                if (j > 0)
                {
                    double Fdis = Math.Sqrt(Math.Pow(cc_atu.X - c_ult.X, 2) + Math.Pow(cc_atu.Y - c_ult.Y, 2));
                    double FRang1 = Math.Atan2(cc_atu.Y - c_ult.Y, cc_atu.X - c_ult.X);
                    // A segment of length Fdis gets k = trunc(Fdis/DMAX) inner points spaced
                    // Fdis/(k+1), which is always below DMAX. For example, 10 with DMAX 3 gives k
                    // 3 and points at 2.5, 5 and 7.5 before the vertex at 10.
                    for (var p = 1; p < System.Convert.ToInt32(Math.Truncate(Fdis / DMAX)) + 1; p++)
                    {
                        PG_PT2.Add(PolarPT(c_ult, FRang1, (Fdis / (System.Convert.ToInt32(Math.Truncate(Fdis / DMAX)) + 1)) * (p)));
                    }
                }
                PG_PT2.Add(cc_atu); c_ult = cc_atu;
            }
            return PG_PT2;
        }

        #region "Suavizar curvas - suavizar_curvas - sua"
        /// <summary>
        /// Command sua replaces each selected lightweight polyline with the chord chain built by
        /// Suaviza_Curva, which erases the source.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("sua")]
        public static void suavizar_curvas()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtrPly = new SelectionFilter(acTypValAr);
            acSSPrompt = ed.GetSelection(acSelFtrPly);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                Transaction acTrans = db.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    // Any exception from any polyline aborts the transaction, so the erasures for
                    // the whole selection are rolled back together.
                    try
                    {
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId id = acSSet.GetObjectIds()[i];
                            // A single pass is made per polyline.
                            for (int j = 0; j < 1; j++)
                            {
                                id = Suaviza_Curva(acTrans.GetObject(id, OpenMode.ForWrite) as Polyline);
                            }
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
        /// Returns the absolute difference of two angles in radians. When that difference
        /// exceeds π, it returns 2π minus that difference instead.
        /// </summary>
        public static double Desvio_Angular(double ANG1, double ANG2)
        {
            double ANG3 = 0;
            int Q1 = 1;
            int Q2 = 1;
            double s1 = Math.Sin(ANG1);
            double c1 = Math.Cos(ANG1);
            double s2 = Math.Sin(ANG2);
            double c2 = Math.Cos(ANG2);
            if (s1 >= 0 && c1 >= 0) { Q1 = 1; }
            if (s1 > 0 && c1 < 0) { Q1 = 2; }
            if (s1 < 0 && c1 < 0) { Q1 = 3; }
            if (s1 < 0 && c1 > 0) { Q1 = 4; }

            if (s2 >= 0 && c2 >= 0) { Q2 = 1; }
            if (s2 > 0 && c2 < 0) { Q2 = 2; }
            if (s2 < 0 && c2 < 0) { Q2 = 3; }
            if (s2 < 0 && c2 > 0) { Q2 = 4; }
            // The inputs here come from Atan2, in (-π, π], so the result lies between 0 and π. For
            // example, 3.0 and -3.0 differ by 6.0, which is more than π, so the result is 2π - 6.0
            // ≈ 0.283, the short way round.
            if (Math.Abs(ANG1 - ANG2) > Math.PI)
            {
                ANG3 = (2 * Math.PI) - Math.Abs(ANG1 - ANG2);
            }
            else
            {
                ANG3 = Math.Abs(ANG1 - ANG2);
            }
            return ANG3;
        }

        /// <summary>
        /// Rebuilds lwp as a chain of chords. From the current point it picks the farthest point
        /// along the curve, at most DIST_SUP ahead and at least ESP ahead, whose chord direction
        /// stays within DIST_VAR of the previous chord. If none qualifies, it uses the best-aligned
        /// candidate. The source is erased, and CriaPlineLayer is called with the closed flag false
        /// even if lwp was closed.
        /// </summary>
        public static ObjectId Suaviza_Curva(Polyline lwp)
        {
            string Layer = lwp.Layer;
            Point2dCollection PG_PT = new Point2dCollection();   // lista de pontos 
            int vertices = lwp.NumberOfVertices;
            double CPL = lwp.Length;
            // ESP is both the shortest chord length tried and the remaining length below which the
            // walk stops; DIST_SUP is the longest chord length tried.
            double ESP = 1.5;
            double DIST_SUP = 18;
            // DISCANG -1 marks that no chord direction exists yet, so the first search takes its
            // first reachable candidate.
            double DISCANG = -1;
            // DIST_VAR is in radians, because it is compared directly with the result of
            // Desvio_Angular.
            double DIST_VAR = 0.043;// desvio em graus de 2.5;0,434263*
            double AngClosePoint = 0;
            double DscAngClosePoint = 0;
            double DistClosePoint = 0;
            Point3d clp = new Point3d();
            bool b_sair = false;
            Point3d pt_ini = lwp.GetPoint3dAt(0);
            Point3d pt_fin;
            // dist is the curve distance of the current point, 0 at the first vertex. It advances
            // by each accepted search distance measured along the curve, not by the straight chord
            // length.
            double dist = lwp.GetDistAtPoint(pt_ini);
            PG_PT.Add(new Point2d(pt_ini.X, pt_ini.Y));
            double ANG1 = 0;
            double ANG2 = 0;
            if (CPL > ESP)
            {
                while (CPL - dist > ESP)
                {
                    b_sair = false;
                    double cdist = DIST_SUP;
                    // DistClosePoint starts above any possible deviation, which is at most π, so
                    // the first rejected candidate always becomes the fallback.
                    DistClosePoint = 999; ;
                    // cdist scans down from 18 in steps of 0.1, so the longest acceptable chord
                    // wins; about 166 distances are tried for each chord.
                    while (cdist >= ESP)//distancia de pesquisa
                    {
                        try
                        {
                            // Past the end of the curve, GetPointAtDist throws, so near the end
                            // the longer candidates are skipped until cdist fits the remaining
                            // length.
                            pt_fin = lwp.GetPointAtDist(dist + cdist);
                            ANG2 = Math.Atan2(pt_fin.Y - pt_ini.Y, pt_fin.X - pt_ini.X);
                            if (DISCANG != -1)
                            {
                                // For example, a previous chord at 0.50 rad and a candidate at
                                // 0.53 rad deviate by 0.03, which is within 0.043, so the
                                // candidate is accepted.
                                DscAngClosePoint = Desvio_Angular(DISCANG, ANG2);

                                if (DscAngClosePoint <= DIST_VAR)
                                {
                                    PG_PT.Add(new Point2d(pt_fin.X, pt_fin.Y));
                                    pt_ini = pt_fin; DISCANG = ANG2; b_sair = true; break;
                                }
                                else
                                {
                                    // Of the rejected candidates, only the one with the smallest
                                    // deviation is kept, together with its point, direction and
                                    // search distance.
                                    if (DscAngClosePoint < DistClosePoint)
                                    {
                                        DistClosePoint = DscAngClosePoint;
                                        clp = pt_fin;
                                        ANG1 = ANG2;
                                        AngClosePoint = cdist;
                                    }
                                }
                            }
                            else
                            {
                                // On the first chord, the longest reachable candidate is taken
                                // without an angle test, and its direction becomes the reference.
                                DISCANG = ANG2;
                                pt_ini = pt_fin;
                                b_sair = true; break;
                            }
                        }
                        catch  //estouro a distância na pl
                        {
                        }
                        cdist = cdist - 0.1;
                    }
                    // If no candidate was within tolerance, cdist has dropped below ESP. The
                    // best-aligned candidate is added, and cdist is reset to its search distance
                    // so that dist advances to that point.
                    if (!b_sair)
                    {
                        PG_PT.Add(new Point2d(clp.X, clp.Y)); cdist = AngClosePoint; pt_ini = clp; DISCANG = ANG1;
                    }
                    dist = dist + cdist;
                }
            }
            #region "ULTIMO PONTO"
            // The last vertex is always appended, so the chain ends at the true end of the curve
            // even when the final stretch is shorter than ESP.
            pt_ini = lwp.GetPoint3dAt(vertices - 1);
            PG_PT.Add(new Point2d(pt_ini.X, pt_ini.Y));
            #endregion
            // lwp must be open for write; suavizar_curvas opens it ForWrite.
            lwp.Erase();
            // The returned id is that of the polyline created on the source layer with line weight
            // 0.
            return CriaPlineLayer(PG_PT, Layer, false, LineWeight.LineWeight000);
        }
        #endregion
    }

}
