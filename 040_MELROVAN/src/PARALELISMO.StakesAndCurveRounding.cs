/*
 * Provides AutoCAD commands that work on lightweight polylines picked by the user. One command
 * places cross marks at a fixed spacing along each polyline. One resamples each polyline, rounds
 * its sharp corners and draws the result again on the same layer. One resamples at a spacing and
 * passes the points and the polyline's object data to AddPlineDensa. Each command stores its
 * selection in the class-level acSSPrompt field, opens one transaction for the whole selection,
 * asks its options once and then loops over the polylines. Suaviza_Curvas_RCU calls
 * Suaviza_Canto_RCU for each sharp corner, and each CriaPline helper adds one polyline to model
 * space in its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using acadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.Utilities;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Project;




namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Registers EstacasTrimble as command k736. It walks each polyline from vertex to vertex
        /// and carries the leftover distance from one segment into the next, so the marks stay
        /// evenly spaced across vertices instead of restarting at each one.
        /// </summary>
        [CommandMethod("k736")]

        public static void EstacasTrimble()
        {
            Document doc = acadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;

            // The filter limits the selection to lightweight polylines, so the cast to Polyline
            // below normally succeeds.
            TypedValue[] filList = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };


            SelectionFilter filter = new SelectionFilter(filList);
            acSSPrompt = ed.GetSelection(filter);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                // One transaction covers every polyline. The using block disposes it, and the
                // Commit at the end is what keeps the reversals made below.
                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();

                using (acTrans)
                {
                    //espaçamento
                    PromptDistanceOptions PDO = new PromptDistanceOptions("\nEspaçamento: ");
                    PDO.AllowNegative = false;
                    PDO.AllowNone = false;
                    PDO.AllowZero = false;
                    PDO.AllowArbitraryInput = true;

                    PDO.DefaultValue = 2.0;
                    // Spacing between consecutive marks along the path; it is also the length a
                    // polyline must exceed to be processed.
                    double espac = doc.Editor.GetDistance(PDO).Value;

                    PromptDistanceOptions PDOLARG = new PromptDistanceOptions("\nLargura: ");
                    PDOLARG.AllowNegative = false;
                    PDOLARG.AllowNone = false;
                    PDOLARG.AllowZero = false;
                    PDOLARG.AllowArbitraryInput = true;
                    PDOLARG.DefaultValue = 3.0;
                    // Full width of each mark; half of it goes on each side of the line.
                    double larg = doc.Editor.GetDistance(PDOLARG).Value;

                    

                    //lado
                    Point3d pnt;
                    PromptPointOptions PPO = new PromptPointOptions("");
                    PPO.Message = "\nClique no lado de início das estacas: ";
                    PromptPointResult PPR;
                    PPR = doc.Editor.GetPoint(PPO);
                    // Only a cancel stops the command. The picked point decides which end of each
                    // polyline the marks start from.
                    if (PPR.Status == PromptStatus.Cancel) return;
                    pnt = PPR.Value;


                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        ObjectId ID_Ent = acSSet.GetObjectIds()[i];
                        // The as cast gives null for anything that is not a Polyline, and the
                        // check below then skips it.
                        Polyline pl = acTrans.GetObject(ID_Ent, OpenMode.ForWrite) as Polyline;

                        double dblSegmentLength = 0;
                        // A polyline no longer than the spacing gets no marks. For example, with
                        // spacing 2 a polyline of length 1.5 is skipped.
                        if (pl != null && pl.Length > espac)
                        {
                            try
                            {
                                int nVertices = pl.NumberOfVertices;
                                // These are plane distances from the click to both ends; Z is
                                // ignored.
                                double d1 = Math.Sqrt(Math.Pow(pnt.X - pl.StartPoint.X, 2) + Math.Pow(pnt.Y - pl.StartPoint.Y, 2));
                                double d2 = Math.Sqrt(Math.Pow(pnt.X - pl.EndPoint.X, 2) + Math.Pow(pnt.Y - pl.EndPoint.Y, 2));
                                // If the end point is nearer the click, the polyline is reversed
                                // in the drawing, so vertex 0 is the end nearest the click and the
                                // marks start there.
                                if (d2 < d1)
                                {
                                    pl.ReverseCurve();
                                }



                                Point2d PointStart = new Point2d();
                                // resto is the distance walked since the last mark, carried from
                                // one segment into the next.
                                double resto = 0;
                                int nvezes = 0;
                                // Only segments between consecutive vertices are visited, so on a
                                // closed polyline the closing segment back to vertex 0 gets no
                                // marks.
                                for (var L = 0; L < nVertices; ++L)
                                {

                                    Point2d dblPoint = pl.GetPoint2dAt(L);
                                    if (L > 0)
                                    {
                                        // This holds the straight chord length
                                        // between two vertices; arc bulges are ignored, so marks
                                        // follow chords, not arcs.
                                        dblSegmentLength = Math.Sqrt(Math.Pow(dblPoint.X - PointStart.X, 2) + Math.Pow(dblPoint.Y - PointStart.Y, 2));
                                        // Direction of the chord in radians. It places marks along
                                        // the chord and, turned by plus or minus 90 degrees, gives
                                        // the ends of each mark.
                                        double angulo = Math.Atan2(dblPoint.Y - PointStart.Y, dblPoint.X - PointStart.X);
                                        // Number of marks on this segment, counting the carried
                                        // remainder. Example: spacing 2, resto 0.5 and segment 5
                                        // give (5 + 0.5) / 2, truncated to 2.
                                        nvezes = (int)Math.Truncate((dblSegmentLength + resto) / (espac));
                                        // The first mark sits at spacing minus remainder from the
                                        // segment start, exactly one spacing after the previous
                                        // mark. In the example the marks fall at 1.5 and then 3.5.
                                        double increm = espac - resto;
                                        for (var k = 0; k < nvezes; k++)
                                        {

                                            Point2d ptr;

                                            ptr = PolarPoints(PointStart, angulo, increm);
                                            // Each mark runs from half the width on one side of
                                            // the point to half the width on the other, at right
                                            // angles to the chord. CriaEstaca receives the colour
                                            // green and the layer "0".
                                            CriaEstaca(PolarPoints(ptr, angulo + Math.PI / 2, larg / 2), PolarPoints(ptr, angulo - Math.PI / 2, larg / 2), Color.FromRgb(0, 255, 0), "0").GetObject(OpenMode.ForRead);
                                            increm += espac;
                                        }
                                        // The new remainder is the distance from the last mark to
                                        // the segment end: 5 + 0.5 - 2 * 2 = 1.5 in the example.
                                        resto = dblSegmentLength + resto - (nvezes * (espac));
                                    }
                                    // The current vertex becomes the start of the next segment; at
                                    // vertex 0 this is the only thing that happens.
                                    PointStart = dblPoint;
                                }
                            }
                            catch
                            {
                                // An exception on one polyline prints a message and the loop moves
                                // on. Changes already made still commit.
                                ed.WriteMessage("Erro!");
                            }
                        }

                    }


                    acTrans.Commit();
                }

            }
        }


        /// <summary>
        /// Registers rcu as command k761. It resamples each polyline at the spacing while keeping
        /// its original vertices, rounds the corners in three passes, draws the result as a new
        /// polyline on the same layer and can erase the source.
        /// </summary>
        [CommandMethod("k761")]

        public static void rcu()
        {
            Document doc = acadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;

            TypedValue[] filList = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };


            SelectionFilter filter = new SelectionFilter(filList);
            acSSPrompt = ed.GetSelection(filter);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();

                using (acTrans)
                {
                    //espaçamento
                    PromptDistanceOptions PDO = new PromptDistanceOptions("\nEspaçamento: ");
                    PDO.AllowNegative = false;
                    PDO.AllowNone = false;
                    PDO.AllowZero = false;
                    PDO.AllowArbitraryInput = true;

                    PDO.DefaultValue = 2.0;
                    double espacamento = doc.Editor.GetDistance(PDO).Value;

                    //angulo mínimo
                    PromptDistanceOptions PDOangmin = new PromptDistanceOptions("\nAngulo Mínimo: ");
                    PDO.AllowNegative = false;
                    PDO.AllowNone = false;
                    PDO.AllowZero = false;
                    PDO.AllowArbitraryInput = true;

                    PDO.DefaultValue = 2.0;
                    // The minimum angle is read with a distance prompt and typed in degrees.
                    double angmin = doc.Editor.GetDistance(PDOangmin).Value;
                    // Converts degrees to radians; for example, 120 becomes about 2.094.
                    angmin = angmin / 180.0 * Math.PI;

                    //excluir
                    PromptStringOptions PSO;
                    PSO = new PromptStringOptions("\nExcluir: ");
                    PSO.AllowSpaces = false;
                    PromptResult sresexcl = doc.Editor.GetString(PSO);
                    bool exc = false;
                    // Only the answer s, in either case, erases each source polyline after its
                    // replacement is drawn.
                    if (sresexcl.StringResult.ToLower() == "s")
                    {
                        exc =true;
                    }

                    //reparar
                    PromptStringOptions PSOreparar;
                    PSOreparar = new PromptStringOptions("\nArredondar Cima ou Baixo: ");
                    PSOreparar.AllowSpaces = false;
                    PromptResult sresreparar = doc.Editor.GetString(PSOreparar);
                    bool reparar = false;
                    // Only the exact answer 6 turns on the spacing stretch below; any other text
                    // keeps the typed spacing.
                    if (sresreparar.StringResult == "6")
                    {
                        reparar =true;
                    }


                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        ObjectId ID_Ent = acSSet.GetObjectIds()[i];
                        Polyline pl = acTrans.GetObject(ID_Ent, OpenMode.ForWrite) as Polyline;
                        // The spacing is reset for every polyline, since it is rescaled per line
                        // below.
                        double espac = espacamento;

                        // The layer is kept so the new polyline goes on the same layer as the
                        // source.
                        string camada = pl.Layer;

                        if (pl != null && pl.Length > espac)
                        {
                            try
                            {

                                Point2dCollection pnts = new Point2dCollection();
                                int nVertices = pl.NumberOfVertices;
                                // distances starts with 0 and the path distance of each later
                                // vertex, so the output keeps every original corner as well as the
                                // spaced points.
                                List<double> distances = new List<double>();
                                distances.Add(0);
                                for (var L = 1; L < nVertices; ++L)
                                {
                                    Point3d dblPoint = pl.GetPoint3dAt(L);
                                    distances.Add(pl.GetDistAtPoint(dblPoint));

                                }
                                double dist = 0;
                                // Number of whole spacings in the length; for example, length 10.5
                                // and spacing 2 give 5.
                                int nvezes = Convert.ToInt32(Math.Truncate(pl.Length / espac));
                                if (reparar)
                                {
                                    // With this option the spacing is stretched so the whole
                                    // spacings divide the length exactly. Example: length 10.5
                                    // over 5 gives 2.1.
                                    espac = pl.Length / nvezes;
                                }
                                // Adds nvezes - 1 interior distances at one spacing, two spacings
                                // and so on. With 5 spacings of 2 these are 2, 4, 6 and 8, leaving
                                // a last gap of 2.5 up to 10.5; with the stretch they are 2.1,
                                // 4.2, 6.3 and 8.4. For an open line the end comes from the last
                                // vertex's distance.
                                for (double dblPosition = 0; dblPosition < nvezes-1; dblPosition = dblPosition + 1)
                                {

                                    dist = dist + espac;
                                    // Contains compares exact doubles, so a spaced distance is
                                    // dropped only when it equals a vertex distance exactly.
                                    if (!distances.Contains(dist))
                                    {
                                        distances.Add(dist);
                                    }
                                }
                                // Sorting puts the vertex distances and spaced distances in path
                                // order before they are turned into points.
                                distances.Sort();
                                foreach (double dd in distances)
                                {
                                    // Z is dropped here, because the rounding works on 2D points.
                                    Point3d pntTmp = pl.GetPointAtDist(dd); pnts.Add(new Point2d(pntTmp.X, pntTmp.Y));
                                }




                                // Runs three rounding passes, each fed the previous result. Every
                                // pass replaces each sharp corner with three points, so the
                                // corners grow rounder each time, and the closed flag is passed on
                                // to the new polyline.
                                CriaPlineLayer(Suaviza_Curvas_RCU(Suaviza_Curvas_RCU(Suaviza_Curvas_RCU(pnts, angmin, pl.Closed), angmin, pl.Closed),angmin, pl.Closed), camada, pl.Closed);
                                if (exc == true)
                                {
                                    // The source is erased only after CriaPlineLayer has returned;
                                    // it is erased even if that call returned ObjectId.Null.
                                    pl.Erase();
                                }
                            }
                            catch
                            {
                                ed.WriteMessage("Erro!");
                            }
                        }

                    }


                    acTrans.Commit();
                }

            }
        }



        /// <summary>
        /// Returns a new point list. Each interior point whose angle from Form1.find_angle (corner
        /// point passed last) is below angmin becomes the three points from Suaviza_Canto_RCU;
        /// other points are copied. A point already in the output is not added again, and an open
        /// line keeps its first and last points.
        /// </summary>
        public static Point2dCollection Suaviza_Curvas_RCU(Point2dCollection LPTS, double angmin, bool fechada)
        {
            Point2dCollection lpttemp = new Point2dCollection();
            Point2dCollection lsaida = new Point2dCollection();
            Point2dCollection ninter;

            // Three slots that are overwritten with each consecutive triple of points.
            lpttemp.Add(new Point2d());
            lpttemp.Add(new Point2d());
            lpttemp.Add(new Point2d());
            if (!fechada)
            {
                // An open line keeps its first point. A closed line gets points near its first
                // point only through the join corner handled after the loop.
                lsaida.Add(LPTS[0]);
            }
            if (LPTS.Count >= 3)
            {
                // A closed line also tests the corner at its last point, whose next point is the first.
                for (var ip = 2; ip < LPTS.Count + (fechada ? 1 : 0); ip++)
                {
                    lpttemp[0] = LPTS[ip - 2];
                    lpttemp[1] = LPTS[ip - 1];
                    // The modulo wraps the last index of a closed line back to point 0.
                    lpttemp[2] = LPTS[ip % LPTS.Count];
                    double angref = Form1.find_angle(lpttemp[0], lpttemp[2], lpttemp[1]);
                    if (angref < angmin)
                    {
                        ninter = Suaviza_Canto_RCU(lpttemp, angmin);
                        // Contains compares exact coordinates, so a midpoint shared by two
                        // neighbouring sharp corners is written only once.
                        if (!lsaida.Contains(ninter[0]))
                        {
                            lsaida.Add(ninter[0]);
                        }
                        if (!lsaida.Contains(ninter[1]))
                        {
                            lsaida.Add(ninter[1]);
                        }
                        if (!lsaida.Contains(ninter[2]))
                        {
                            lsaida.Add(ninter[2]);
                        }
                    }
                    else {
                        if (!lsaida.Contains(lpttemp[1]))
                        {
                            lsaida.Add(lpttemp[1]);
                        }
                    }
                }
                // For a closed line the join corner at the first point is always smoothed, using
                // the last point as its neighbour, with no angle test.
                if (fechada)
                {
                    // The join corner's points are added at the end of the output, so the closed
                    // output starts after that corner.
                    lpttemp[0] = LPTS[LPTS.Count - 1];
                    lpttemp[1] = LPTS[0];
                    lpttemp[2] = LPTS[1];
                    ninter = Suaviza_Canto_RCU(lpttemp, angmin);
                    if (!lsaida.Contains(ninter[0]))
                    {
                        lsaida.Add(ninter[0]);
                    }
                    if (!lsaida.Contains(ninter[1]))
                    {
                        lsaida.Add(ninter[1]);
                    }
                    if (!lsaida.Contains(ninter[2]))
                    {
                        lsaida.Add(ninter[2]);
                    }

                }
                else
                {
                    // An open line ends on its original last point.
                    lsaida.Add(LPTS[LPTS.Count - 1]);
                }
            }
            else
            {
                // With fewer than three points there is no corner, and the input collection itself
                // is returned.
                lsaida = LPTS;
            }
            return lsaida;
        }

        /// <summary>
        /// Replaces corner LTRIO[1] with three points: the midpoints of both legs, and a point
        /// halfway between the corner and the midpoint of those two midpoints. Example: (0,0),
        /// (2,0), (2,2) give (1,0), (1.75,0.25) and (2,1).
        /// </summary>
        public static Point2dCollection Suaviza_Canto_RCU(Point2dCollection LTRIO, double angmin)
        {
            Point2dCollection saida = new Point2dCollection();
            Point2d pm1 = new Point2d((LTRIO[0].X + LTRIO[1].X) / 2.0, (LTRIO[0].Y + LTRIO[1].Y) / 2.0);
            Point2d pm2 = new Point2d((LTRIO[1].X + LTRIO[2].X) / 2.0, (LTRIO[1].Y + LTRIO[2].Y) / 2.0);
            Point2d pm12 = new Point2d((pm1.X + pm2.X) / 2.0, (pm1.Y + pm2.Y) / 2.0);
            Point2d pca = new Point2d((pm12.X + LTRIO[1].X) / 2.0, (pm12.Y + LTRIO[1].Y) / 2.0);
            saida.Add(pm1);
            saida.Add(pca);
            saida.Add(pm2);


            return saida;
        }
        /// <summary>
        /// Adds a polyline through the points to model space of the active drawing, on the given
        /// layer, in its own transaction; widths and bulges are 0. The line weight is set only when
        /// it is positive, and the polyline is closed only on request. Returns the new id, or
        /// ObjectId.Null for fewer than two points or on any exception.
        /// </summary>
        public static ObjectId CriaPlineLayer(Point2dCollection Lpts, string LAYER, bool fechada = false, LineWeight LW = 0)
        {
            var dwgdest = acadApp.DocumentManager.MdiActiveDocument.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (var transdest = dwgdest.TransactionManager.StartTransaction())
                    {
                        var blktable = transdest.GetObject(dwgdest.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var blkrecord = blktable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite) as BlockTableRecord;

                        // The ObjectId is read before the using block disposes the wrapper, after
                        // the entity has been added to the database.
                        using (Polyline acPoly = new Polyline())
                        {
                            for (var i = 0; i < Lpts.Count; i++)
                            {
                                acPoly.AddVertexAt(i, Lpts[i], 0, 0, 0);
                            }
                            acPoly.Layer = LAYER;
                            if (LW > 0)
                            {
                                acPoly.LineWeight = LW;
                            }
                            if (fechada)
                            {
                                acPoly.Closed = true;
                            }
                            blkrecord.AppendEntity(acPoly);
                            transdest.AddNewlyCreatedDBObject(acPoly, true);
                            transdest.Commit();
                            return acPoly.ObjectId;
                        }
                    }
                }
                else { return ObjectId.Null; }
            }
            catch { return ObjectId.Null; }
        }
        /// <summary>
        /// Follows the same steps as CriaPlineLayer but sets the colour and a constant width, and
        /// never closes the polyline.
        /// </summary>
        public static ObjectId CriaPlineLayerCorEsp(Point2dCollection Lpts, string LAYER, Color COR, double ESP)
        {
            var dwgdest = acadApp.DocumentManager.MdiActiveDocument.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (var transdest = dwgdest.TransactionManager.StartTransaction())
                    {
                        var blktable = transdest.GetObject(dwgdest.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var blkrecord = blktable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite) as BlockTableRecord;

                        using (Polyline acPoly = new Polyline())
                        {
                            for (var i = 0; i < Lpts.Count; i++)
                            {
                                acPoly.AddVertexAt(i, Lpts[i], 0, 0, 0);
                            }
                            acPoly.Layer = LAYER;
                            acPoly.Color = COR;
                            acPoly.ConstantWidth = ESP;
                            blkrecord.AppendEntity(acPoly);
                            transdest.AddNewlyCreatedDBObject(acPoly, true);
                            transdest.Commit();
                            return acPoly.ObjectId;
                        }
                    }
                }
                else { return ObjectId.Null; }
            }
            catch { return ObjectId.Null; }
        }
        /// <summary>
        /// Follows the same steps as CriaPlineLayer; mark sets the line weight to 0.50 mm, and
        /// fechada closes the polyline.
        /// </summary>
        public static ObjectId CriaPlineLayerLw(Point2dCollection Lpts, string LAYER, bool fechada, bool mark)
        {
            var dwgdest = acadApp.DocumentManager.MdiActiveDocument.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (var transdest = dwgdest.TransactionManager.StartTransaction())
                    {
                        var blktable = transdest.GetObject(dwgdest.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var blkrecord = blktable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite) as BlockTableRecord;

                        using (Polyline acPoly = new Polyline())
                        {
                            for (var i = 0; i < Lpts.Count; i++)
                            {
                                acPoly.AddVertexAt(i, Lpts[i], 0, 0, 0);
                            }
                            acPoly.Layer = LAYER;
                            if (mark)
                            {
                                acPoly.LineWeight = LineWeight.LineWeight050;
                            }
                            if (fechada)
                            {
                                acPoly.Closed = true;
                            }
                            blkrecord.AppendEntity(acPoly);
                            transdest.AddNewlyCreatedDBObject(acPoly, true);
                            transdest.Commit();
                            return acPoly.ObjectId;
                        }
                    }
                }
                else { return ObjectId.Null; }
            }
            catch { return ObjectId.Null; }
        }
        /// <summary>
        /// Registers krcu. For each polyline it takes the start point, a point at every whole
        /// spacing and the exact end, then passes them with the layer, the value 99 and the
        /// object-data values from reconhece_cla to AddPlineDensa. Unlike rcu, it does not keep the
        /// original vertices.
        /// </summary>
        [CommandMethod("krcu")]

        public static void krcu()
        {
            Document doc = acadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;
            // Object data tables of the active Map project, passed to reconhece_cla for each
            // polyline.
            Autodesk.Gis.Map.ObjectData.Tables Odts = HostMapApplicationServices.Application.ActiveProject.ODTables;

            TypedValue[] filList = new TypedValue[1] {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };


            SelectionFilter filter = new SelectionFilter(filList);
            acSSPrompt = ed.GetSelection(filter);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();

                using (acTrans)
                {
                    //espaçamento
                    PromptDistanceOptions PDO = new PromptDistanceOptions("\nEspaçamento: ");
                    PDO.AllowNegative = false;
                    PDO.AllowNone = false;
                    PDO.AllowZero = false;
                    PDO.AllowArbitraryInput = true;

                    PDO.DefaultValue = 2.0;
                    double espac = doc.Editor.GetDistance(PDO).Value;

                    //excluir
                    PromptStringOptions PSOExcluir;
                    PSOExcluir = new PromptStringOptions("\nExcluir: ");
                    PSOExcluir.AllowSpaces = false;
                    PromptResult exclui = doc.Editor.GetString(PSOExcluir);
                    bool excluir = false;
                    // Here only the exact answer 6 erases the sources, whereas rcu uses s.
                    if (exclui.StringResult == "6")
                    {
                        excluir = true;
                    }

                    //reparar
                    PromptStringOptions PSOreparar;
                    PSOreparar = new PromptStringOptions("\nArredondar Cima ou Baixo: ");
                    PSOreparar.AllowSpaces = false;
                    doc.Editor.GetString(PSOreparar);
                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        ObjectId ID_Ent = acSSet.GetObjectIds()[i];
                        Polyline pl = acTrans.GetObject(ID_Ent, OpenMode.ForWrite) as Polyline;

                        string scl = pl.Layer;

                        if (pl != null && pl.Length > espac)
                        {
                            try
                            {
                                var result = reconhece_cla(pl, Odts);
                                string scodlog = result.AGKEXPORT;
                                string smatricula = result.AGKDATA;
                                string snomelog = result.AGKGROUP;
                                var tbcl = result.TABELA;
                                var rec = result.REGISTRO;
                                Point3dCollection pnts = new Point3dCollection();

                                pnts.Add(pl.GetPoint3dAt(0));

                                // Example: length 10.5 and spacing 2 give 5, so the points at 2,
                                // 4, 6 and 8 follow the start, then the end at 10.5. The last gap
                                // is always at least one spacing and under two.
                                int nvezes = Convert.ToInt32(Math.Truncate(pl.Length / espac));
                                for (var j = 1; j < nvezes; j++)
                                {

                                    Point3d pnr = pl.GetPointAtDist(espac * (j));

                                    // Sampled points get Z = 0, while the start and end points
                                    // keep the Z returned for them.
                                    pnts.Add(new Point3d(pnr.X, pnr.Y, 0));
                                }
                                //resíduo
                                pnts.Add(pl.GetPointAtDist(pl.Length));
                                try
                                {
                                    // The erase runs only if AddPlineDensa returns normally. An
                                    // exception there is swallowed without a message and the
                                    // source is kept.
                                    AddPlineDensa(pnts, scl, 99, scodlog, smatricula, snomelog, tbcl, rec);
                                    if (excluir == true)
                                    {
                                        pl.Erase();
                                    }

                                }
                                catch
                                {

                                }
                            }
                            catch
                            {
                                ed.WriteMessage("Erro!");
                            }
                        }

                    }


                    // The commit saves the erasures of the source polylines.
                    acTrans.Commit();
                }

            }
        }



    }
}
