/*
 * Civil 3D commands and helpers that work on the first surface of the active drawing.
 * restore_slopes and restore_slope_arrows read colour ranges from a semicolon-separated text file
 * and apply them as slope or slope-arrow analysis. The "lag" command finds watersheds whose
 * waterdrop path ends more than 5 units from the surface border. It groups those watersheds by
 * where the drop ends, then calls DesenhaPoca and HachuraTransparente to draw a coloured disc and
 * hatches per group. It also writes a colour/area file and queues a LISP legend call. Each helper
 * opens its own transaction on the active document's database, so they run only after the
 * command's own transaction has closed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Restores slope analysis on the first surface from FILE. It turns on the style's Slopes
        /// display and hides elevations and slope arrows, rebuilds the surface, then replaces the
        /// slope ranges with one range per file line. Any failure, from a missing or unreadable
        /// file to a bad line, is swallowed and the whole transaction is aborted, so the style
        /// changes are rolled back too.
        /// </summary>
        public static void restore_slopes(string FILE)
        {
            CivilDocument doc = CivilApplication.ActiveDocument;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // Only the surface at index 0 is ever used, even when the drawing holds several.
            if (doc.GetSurfaceIds().Count > 0)
            {

                Document AUTODOC = Application.DocumentManager.MdiActiveDocument;
                using (var ts = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        ObjectId SURFACEID = doc.GetSurfaceIds()[0];
                        // If the first surface is not a TIN surface, SURF is null and the next
                        // member access throws, which lands in the catch and aborts.
                        TinSurface SURF = ts.GetObject(SURFACEID, OpenMode.ForWrite) as TinSurface;
                        StyleCollectionBase STYCOLLECTION = doc.Styles.SurfaceStyles;
                        ObjectId ID_ESTILO = STYCOLLECTION[SURF.StyleName];
                        // The visibility flags are set on the style object itself, so they change
                        // every surface drawn with this style, not just SURF.
                        SurfaceStyle surfaceStyle = ID_ESTILO.GetObject(OpenMode.ForWrite) as SurfaceStyle;
                        surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = false;
                        surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                        surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = true;
                        SURF.StyleId = ID_ESTILO;

                        // Rebuilding before SetSlopeData makes the analysis apply to the surface
                        // as restyled in this transaction.
                        SURF.Rebuild();
                        // Each line must hold five fields, for example "0;5;255;0;0": two numbers
                        // passed as the first two constructor arguments, then red, green and blue
                        // as bytes.
                        string[] LINES = System.IO.File.ReadAllLines(FILE);
                        SurfaceAnalysisSlopeData[] PLOTSLOPES = new SurfaceAnalysisSlopeData[LINES.Length];
                        for (int X = 0;X < LINES.Length;X++)
                        {
                            string[] DATA1 = LINES[X].Split(new char[] { ';' });

                            double SLOPE = Convert.ToDouble(DATA1[0]);
                            double SLOPEANGLE = Convert.ToDouble(DATA1[1]);
                            // A colour component outside 0 to 255 throws OverflowException and
                            // aborts the restore.
                            byte RED = Convert.ToByte(DATA1[2]);
                            byte GREEN = Convert.ToByte(DATA1[3]);
                            byte BLUE = Convert.ToByte(DATA1[4]);
                            Autodesk.AutoCAD.Colors.Color COR = Autodesk.AutoCAD.Colors.Color.FromRgb(RED, GREEN, BLUE);

                            PLOTSLOPES[X] = new SurfaceAnalysisSlopeData(SLOPE, SLOPEANGLE, COR);
                        }
                        // The array replaces the surface's slope ranges in file order, one range
                        // per line.
                        SURF.Analysis.SetSlopeData(PLOTSLOPES);
                        ts.Commit();
                        // The redraw comes after Commit so the screen shows the committed
                        // analysis.
                        ed.UpdateScreen();
                    }
                    catch
                    {
                        ts.Abort();
                    }
                }
            }
            else
            {
                MessageBox.Show("Não há superfícies neste projeto");
            }

        }

        /// <summary>
        /// Same file format and flow as restore_slopes. Here the style shows SlopeArrows instead of
        /// Slopes, and the ranges become slope-arrow data set through SetSlopeArrowData.
        /// </summary>
        public static void restore_slope_arrows(string FILE)
        {
            CivilDocument doc = CivilApplication.ActiveDocument;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            if (doc.GetSurfaceIds().Count > 0)
            {

                Document AUTODOC = Application.DocumentManager.MdiActiveDocument;
                using (var ts = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        ObjectId SURFACEID = doc.GetSurfaceIds()[0];
                        TinSurface SURF = ts.GetObject(SURFACEID, OpenMode.ForWrite) as TinSurface;
                        StyleCollectionBase STYCOLLECTION = doc.Styles.SurfaceStyles;
                        ObjectId ID_ESTILO = STYCOLLECTION[SURF.StyleName];
                        SurfaceStyle surfaceStyle = ID_ESTILO.GetObject(OpenMode.ForWrite) as SurfaceStyle;
                        surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = false;
                        surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = true;
                        surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = false;
                        SURF.StyleId = ID_ESTILO;
                        SURF.Rebuild();

                        string[] LINES = System.IO.File.ReadAllLines(FILE);
                        SurfaceAnalysisSlopeArrowData[] PLOTSLOPES = new SurfaceAnalysisSlopeArrowData[LINES.Length];
                        for (int X = 0;X < LINES.Length;X++)
                        {
                            string[] DATA1 = LINES[X].Split(new char[] { ';' });

                            double SLOPE = Convert.ToDouble(DATA1[0]);
                            double SLOPEANGLE = Convert.ToDouble(DATA1[1]);
                            byte RED = Convert.ToByte(DATA1[2]);
                            byte GREEN = Convert.ToByte(DATA1[3]);
                            byte BLUE = Convert.ToByte(DATA1[4]);
                            Autodesk.AutoCAD.Colors.Color COR = Autodesk.AutoCAD.Colors.Color.FromRgb(RED, GREEN, BLUE);
                            PLOTSLOPES[X] = new SurfaceAnalysisSlopeArrowData(SLOPE, SLOPEANGLE, COR);
                        }
                        SURF.Analysis.SetSlopeArrowData(PLOTSLOPES);
                        ts.Commit();
                        ed.UpdateScreen();
                    }
                    catch
                    {
                        ts.Abort();
                    }
                }
            }
            else
            {
                MessageBox.Show("Não há superfícies neste projeto");
            }

        }
        /// <summary>
        /// Ponding command: a watershed is kept when its area exceeds 1000 and a waterdrop started
        /// just inside it ends more than 5 units from every border of the surface.
        /// </summary>
        [CommandMethod("lag")]
        public static void acumula_agua()
        {
            CivilDocument doc = CivilApplication.ActiveDocument;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            if (doc.GetSurfaceIds().Count > 0)
            {

                Document AUTODOC = Application.DocumentManager.MdiActiveDocument;
                Database db = AUTODOC.Database;

                // POLYLINES, CENTROS and AREAS are filled together, so index i in each list
                // describes the same kept watershed.
                List<Point2dCollection> POLYLINES = new List<Point2dCollection>();
                Point3dCollection CENTROS = new Point3dCollection();
                List<double> AREAS = new List<double>();
                Point2dCollection PONTOS;
                // The try path never calls Commit, so disposing the transaction aborts it: the
                // extracted border, the watershed and the waterdrop entities are discarded and
                // only the collected coordinates and areas survive.
                using (var ts = db.TransactionManager.StartTransaction())
                {
                    try
                    {

                        ObjectId SURFACEID = doc.GetSurfaceIds()[0];
                        TinSurface SURF = ts.GetObject(SURFACEID, OpenMode.ForWrite) as TinSurface;
                        ObjectIdCollection POLIBORD = SURF.ExtractBorder(SurfaceExtractionSettingsType.Plan);
                        ObjectIdCollection DIVISORESAGUA = SURF.ExtractWatershed(SurfaceExtractionSettingsType.Plan);
                        foreach (ObjectId POLD in DIVISORESAGUA)
                        {
                            DBObject ENTD = ts.GetObject(POLD, OpenMode.ForRead);
                            // Only watershed entities whose runtime type is exactly Polyline3d are
                            // measured; other extracted types are skipped.
                            if (ENTD.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline3d")
                            {
                                Polyline3d PDIV = ENTD as Polyline3d;
                                PONTOS = new Point2dCollection();
                                List<DotSpatial.Topology.Coordinate> POLDIV = new List<DotSpatial.Topology.Coordinate>();
                                if (PDIV != null)
                                {
                                    foreach (ObjectId V in PDIV)
                                    {
                                        PolylineVertex3d VERT = (PolylineVertex3d)ts.GetObject(V, OpenMode.ForRead);
                                        PONTOS.Add(new Point2d(VERT.Position.X, VERT.Position.Y));
                                        POLDIV.Add(new DotSpatial.Topology.Coordinate(VERT.Position.X, VERT.Position.Y));
                                    }
                                    // Repeating the first vertex closes the ring, both for the 2D
                                    // outline that will be drawn and for the polygon used to
                                    // measure area.
                                    PONTOS.Add(PONTOS[0]);
                                    POLDIV.Add(POLDIV[0]);

                                    DotSpatial.Topology.Polygon POLDIVT = new DotSpatial.Topology.Polygon(POLDIV.ToArray());
                                    double AREAD = POLDIVT.Area;
                                    // Watersheds of 1000 square drawing units or less are ignored.
                                    if (AREAD > 1000)
                                    {
                                        // Shrinking the polygon by 0.1 gives a start point
                                        // strictly inside the watershed. The first coordinate of
                                        // the shrunk shape is used.
                                        var BUFFERPOLIGNOS = POLDIVT.Buffer(-0.1);
                                        if (BUFFERPOLIGNOS != null)
                                        {
                                            // Only the first waterdrop polyline is read, and its
                                            // end point is taken as where water from this
                                            // watershed collects.
                                            ObjectIdCollection CRICAL = SURF.Analysis.CreateWaterdrop(new Point2d(BUFFERPOLIGNOS.Coordinates[0].X, BUFFERPOLIGNOS.Coordinates[0].Y), WaterdropObjectType.Polyline2D);
                                            if (CRICAL.Count > 0)
                                            {
                                                Polyline PLANAL = ts.GetObject(CRICAL[0], OpenMode.ForRead) as Polyline;
                                                DotSpatial.Topology.Point INI = new DotSpatial.Topology.Point(new DotSpatial.Topology.Coordinate(PLANAL.EndPoint.X, PLANAL.EndPoint.Y));
                                                // Despite its name, MAX ends as the smallest
                                                // distance from the drop's end point to any border
                                                // polygon.
                                                double MAX = double.MaxValue;
                                                foreach (ObjectId BORDA in POLIBORD)
                                                {

                                                    Polyline3d PBORDA = ts.GetObject(BORDA, OpenMode.ForRead) as Polyline3d;
                                                    List<DotSpatial.Topology.Coordinate> POL = new List<DotSpatial.Topology.Coordinate>();
                                                    foreach (ObjectId V in PBORDA)
                                                    {
                                                        PolylineVertex3d VERT = (PolylineVertex3d)ts.GetObject(V, OpenMode.ForRead);
                                                        POL.Add(new DotSpatial.Topology.Coordinate(VERT.Position.X, VERT.Position.Y));
                                                    }

                                                    DotSpatial.Topology.Polygon POLBORDA = new DotSpatial.Topology.Polygon(POL.ToArray());

                                                    DotSpatial.Topology.Coordinate PONTOBORDA = POLBORDA.ClosestPoint(INI.Coordinate);
                                                    double DISTANCIA = new Point2d(INI.X, INI.Y).GetDistanceTo(new Point2d(PONTOBORDA.X, PONTOBORDA.Y));
                                                    if (DISTANCIA < MAX)
                                                    {
                                                        MAX = DISTANCIA;
                                                    }
                                                }
                                                // The watershed is kept when the drop ends more than
                                                // 5 units from the nearest border, that is, water
                                                // stays inside the surface. With no border entities
                                                // MAX stays at double.MaxValue and the watershed is
                                                // always kept.
                                                if (MAX > 5)
                                                {
                                                    POLYLINES.Add(PONTOS);
                                                    CENTROS.Add(new Point3d(INI.X, INI.Y, 0));
                                                    AREAS.Add(AREAD);
                                                }
                                            }
                                        }
                                    }


                                }
                            }
                        }

                    }
                    catch
                    {
                        MessageBox.Show("Erro");
                        // After an error, the watersheds collected before it are still drawn and
                        // written below.
                        ts.Abort();
                    }
                }


                // The output file is overwritten on each run (append is false).
                using (System.IO.StreamWriter OUTFILE = new System.IO.StreamWriter(@"c:\teltano\agrocad\data\watersheds.txt", false))
                {
                    List<Point3d> PONTOSCENTROS = new List<Point3d>();
                    List<double> VOLUMES = new List<double>();

                    for (int i = 0;i < POLYLINES.Count;i++)
                    {
                        int ii = i + 1;
                        // Colour indexes are used as 1 to 101 in order; above that they wrap
                        // round again from 1 (the 102nd watershed gets 1, the 103rd 2).
                        if (ii > 101)
                        {
                            int div;
                            // DivRem returns the quotient and puts the remainder in div, so div is
                            // i mod 101; for example i = 205 gives div 3 and colour 4.
                            int rnd = Math.DivRem(i, 101, out div);
                            ii = div + 1;
                        }

                        // The colour is an AutoCAD Color Index built from ii, and it is shared by
                        // the disc, the outlines and the hatches of this group.
                        Autodesk.AutoCAD.Colors.Color COR = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)ii);
                        Point3d CENTRO = CENTROS[i];
                        double VOLTOTAL = 0;
                        // Watersheds whose drops end at the same point form one group. The first
                        // index of a group does the drawing with its colour, and later members are
                        // skipped through PONTOSCENTROS.
                        if (!PONTOSCENTROS.Contains(CENTRO))
                        {
                            ObjectIdCollection DRIEDLINES = new ObjectIdCollection();

                            for (int k = 0;k < POLYLINES.Count;k++)
                            {
                                Point3d Pk = CENTROS[k];
                                // Centres are compared with Point3d ==, so drops must end at equal
                                // points to share a group.
                                if (CENTRO == Pk)
                                {
                                    VOLTOTAL += AREAS[k];
                                    // Each outline in the group is drawn with the group colour,
                                    // and the id CriaPolilinha returns is kept so the hatch can be
                                    // built on it.
                                    DRIEDLINES.Add(CriaPolilinha(POLYLINES[k], COR));
                                }
                            }

                            PONTOSCENTROS.Add(CENTRO);
                            VOLUMES.Add(VOLTOTAL);

                            #region DESENHA_POCA
                            // The disc area is the summed area divided by 20: a total of 6283.19
                            // gives 314.16, then 100 after dividing by pi, so the radius is 10.
                            double RAIO = Math.Sqrt(VOLTOTAL / 20 / Math.PI);

                            DesenhaPoca(CENTRO, RAIO, COR);
                            #endregion
                            // The hatches are made after the outlines exist, since each hatch loop
                            // uses an outline's id.
                            HachuraTransparente(DRIEDLINES, COR);
                            // One line per group, colour index then summed area, for example
                            // "3,1523.40".
                            OUTFILE.WriteLine(COR.ColorIndex.ToString("0") + "," + VOLTOTAL.ToString("0.00"));
                        }

                    }

                }
                // The LISP call is queued and runs after this command returns. The trailing space
                // submits it, and the false echo flag keeps it off the command line.
                AUTODOC.SendStringToExecute("(LEGENDA_WSHEDS) ", false, true, false);

            }
            else
            {
                MessageBox.Show("Não há superfícies neste projeto");
            }
        }

        /// <summary>
        /// Draws a filled disc of radius RAIO as a closed polyline made of two wide arcs. It uses
        /// its own transaction and adds the polyline to the current space.
        /// </summary>
        public static void DesenhaPoca(Point3d CENTRO, double RAIO, Autodesk.AutoCAD.Colors.Color COR)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            try
            {
                double ALTURA = 0;
                double LARGURA = RAIO - ALTURA;
                // ALTURA is 0, so LARGURA equals RAIO, and the two vertices sit LARGURA/2 either
                // side of the centre on the X axis.
                Point2d PP = new Point2d(CENTRO.X - ((ALTURA) + (LARGURA / 2)), CENTRO.Y);
                Point2d PP2 = new Point2d(CENTRO.X + ((ALTURA) + (LARGURA / 2)), CENTRO.Y);
                Polyline POLLINESINFERIORES = new Polyline();
                // Bulge 1 makes each segment a half circle, so the centreline is a circle of
                // radius LARGURA/2. Its width of LARGURA fills from the centre out to LARGURA:
                // with RAIO 10, the vertices are at x ± 5 and the disc reaches out to 10.
                POLLINESINFERIORES.AddVertexAt(0, PP, 1, LARGURA, LARGURA);
                POLLINESINFERIORES.AddVertexAt(1, PP2, 1, LARGURA, LARGURA);
                // The third vertex repeats the first, so the closing segment has zero length and
                // the shape stays the two half circles.
                POLLINESINFERIORES.AddVertexAt(2, PP, 0, LARGURA, LARGURA);
                POLLINESINFERIORES.Closed = true;
                POLLINESINFERIORES.Color = COR;
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord btr = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                    btr.AppendEntity(POLLINESINFERIORES);
                    tr.AddNewlyCreatedDBObject(POLLINESINFERIORES, true);
                    tr.Commit();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ERRO)
            {
                // Only AutoCAD runtime exceptions are caught, and only their stack trace goes to
                // the command line; other exception types propagate to the caller.
                ed.WriteMessage(ERRO.StackTrace);
            }

        }
        /// <summary>
        /// Adds one solid, associative, partly transparent hatch in model space for each entity id
        /// in OIDS, all in one transaction.
        /// </summary>
        public static void HachuraTransparente(ObjectIdCollection OIDS, Autodesk.AutoCAD.Colors.Color COR)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (
                 Transaction acTrans = db.TransactionManager.StartTransaction()
                 )
            {
                try
                {
                    //// bloco do modelspace
                    ObjectId btrID = SymbolUtilityServices.GetBlockModelSpaceId(db);
                    BlockTableRecord btr = acTrans.GetObject(btrID, OpenMode.ForWrite) as BlockTableRecord;

                    foreach (ObjectId OID in OIDS)
                    {
                        using (Hatch HATCH2 = new Hatch())
                        {
                            // The hatch is added to the database before Associative and AppendLoop
                            // are set, because an associative loop links to entities by id inside
                            // the database.
                            btr.AppendEntity(HATCH2);
                            acTrans.AddNewlyCreatedDBObject(HATCH2, true);
                            HATCH2.Associative = true;
                            HATCH2.Color = COR;
                            HATCH2.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                            // Each hatch has a single outer loop that references just one boundary
                            // entity.
                            HATCH2.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection { OID });
                            // Alpha 20 out of 255 makes the fill mostly see-through.
                            Transparency TR = new Transparency(20);
                            HATCH2.Transparency = TR;
                            HATCH2.EvaluateHatch(true);

                        }

                    }
                    // The commit covers every hatch at once; if any hatch throws an AutoCAD
                    // exception, the abort below discards all of them.
                    acTrans.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ERRO)
                {
                    MessageBox.Show(ERRO.Message);

                    acTrans.Abort();

                }
            }
        }

        /// <summary>
        /// Inserts a reference to the block "CHECK" at point in model space of the working
        /// database. Every non-constant attribute is filled with fixed text.
        /// </summary>
        public static void Insere_Bloco_Atributos(Point3d point)
        {
            Database doc =
                 HostApplicationServices.WorkingDatabase;
            using (Transaction trans =
                             doc.TransactionManager.StartTransaction())
            {
                string blkName = "CHECK";
                ObjectId btrId = doc.BlockTableId;
                BlockTable bt = btrId.GetObject(OpenMode.ForRead)
                    as BlockTable;

                // The indexer throws when the drawing has no "CHECK" block. There is no catch, so
                // the exception leaves the method and the transaction is disposed without a
                // commit.
                btrId = bt[blkName];
                BlockTableRecord check = btrId.GetObject(OpenMode.ForRead)
                    as BlockTableRecord;

                btrId = bt[BlockTableRecord.ModelSpace];
                BlockTableRecord ms = btrId.GetObject(OpenMode.ForWrite)
                    as BlockTableRecord;

                using (BlockReference br = new BlockReference(point, check.ObjectId))
                {
                    ms.AppendEntity(br);
                    trans.AddNewlyCreatedDBObject(br, true);

                    foreach (ObjectId arId in check)
                    {
                        AttributeDefinition ad =
                                       arId.GetObject(OpenMode.ForRead)
                                       as AttributeDefinition;

                        // Constant attributes are skipped because their value lives in the block
                        // definition and needs no reference.
                        if (ad != null && !ad.Constant)
                        {
                            using (AttributeReference ar = new AttributeReference())
                            {
                                // SetAttributeFromBlock copies the definition's properties and
                                // places the attribute using the reference's transform.
                                ar.SetAttributeFromBlock(ad, br.BlockTransform);
                                ar.TextString = "Hello World";
                                // The attribute is appended after the block reference is in the
                                // database, and only then is it registered with the transaction.
                                br.AttributeCollection.AppendAttribute(ar);
                                trans.AddNewlyCreatedDBObject(ar, true);
                            }
                        }
                    }
                }

                trans.Commit();
            }
        }
        /// <summary>
        /// Opens the OFFSET_VARIAVEL dialog after handing it the drawing's layer names through a
        /// static list.
        /// </summary>
        [CommandMethod("k0754r14531")]
        public static void offset_variavel()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            List<List<object>> ALAYS = ListarLayers(doc.Database);
            // The static list is replaced before the dialog is built, so the dialog sees only this
            // drawing's layers; the name put in is the first element of each entry ListarLayers
            // returns.
            OFFSET_VARIAVEL.LISTALAYS = new List<string>();
            foreach (List<object> AL in ALAYS)
            {
                OFFSET_VARIAVEL.LISTALAYS.Add(AL[0].ToString());
            }
            // ShowModalDialog blocks until the dialog closes.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new OFFSET_VARIAVEL());

        }
    }


}
