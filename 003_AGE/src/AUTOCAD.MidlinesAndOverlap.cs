/*
 * Adds AutoCAD commands that build midlines between polylines (GOMID), find and hatch overlaps
 * among closed polylines (GOSOB) and draw a labelled coordinate grid (GOGRI). It also has two
 * routines that place summary tables. Each command checks the login and shows a modal dialog, and
 * only then reads the matching static result on AGENGINE, so the dialog must run before those
 * fields are read. Selected lightweight polylines become lists of NetTopologySuite coordinates and
 * go to AGENGINE for the geometry work. The coordinate lists that come back are drawn into the
 * drawing inside a transaction. The legend tables are inserted at a picked point in their own
 * transaction, which runs inside the caller's transaction when GOSOB uses them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using AGK_Translation_Loader;
using Teltano;
using static AGE.AG_Translation;
namespace AGE

{
    public partial class AUTOCAD
    {

        /// <summary>
        /// Builds a five-row, four-column legend from LADERE, so the list must hold at least four
        /// values: indexes 0 and 1 are the two areas and indexes 2 and 3 their percentages. For
        /// LADERE = {12.5, 7.5, 62.5, 37.5} the rows show 12.50 / 62.5 and 7.50 / 37.5, and the
        /// total row shows 20.00 and a fixed 100.0.
        /// </summary>
        public static void InserirLegendaAderencia(List<double> LADERE)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            PromptPointResult pPtRes;

            // If the user cancels the point prompt, the method returns before any table exists, so
            // nothing is added to the drawing.
            pPtRes = doc.Editor.GetPoint(I18n.TXT("@GOFARM_string12"));
            if (pPtRes.Status != PromptStatus.OK)
                return;


            Table tb = new Table();
            

            // Taking the drawing's current table style gives this table the same fonts and borders
            // as the other tables in the drawing.
            tb.TableStyle = db.Tablestyle;

            tb.NumRows = 5;
            tb.NumColumns = 4;
            // Each row is one drawing unit tall, matching the text height of 1 that is set on
            // every cell below.
            tb.SetRowHeight(1);


            tb.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(255, 255, 255);

            // The four columns together are 55 drawing units wide; column 1 is the widest because
            // it holds the category description.
            tb.SetColumnWidth(0, 10);
            tb.SetColumnWidth(1, 20);
            tb.SetColumnWidth(2, 15);
            tb.SetColumnWidth(3, 10);


            tb.Position = pPtRes.Value;
            
            tb.SetTextHeight(0, 0, 1); tb.SetAlignment(0, 0, CellAlignment.MiddleCenter); tb.SetTextString(0, 0, I18n.TXT("@ADHERE_string4")); // cabeçalho tabela 
            tb.SetTextHeight(1, 0, 1); tb.SetTextString(1, 0, I18n.TXT("@ADHERE_string5")); // tipo aderencia
            tb.SetTextHeight(1, 0, 1); tb.SetTextHeight(1, 1, 1); tb.SetTextString(1, 1, I18n.TXT("@ADHERE_string6")); // area aderencia
            tb.SetTextHeight(1, 2, 1); tb.SetTextString(1, 2, I18n.TXT("@ADHERE_string7")); // unid.
            tb.SetTextHeight(1, 3, 1); tb.SetTextString(1, 3, "%"); // % area parcela

            // Column 0 of rows 2 and 3 holds no text; its green or red fill is the colour key for
            // that row.
            tb.SetTextHeight(2, 0, 1); tb.Cells[2, 0].BackgroundColor = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 0); // verde
            tb.SetTextHeight(2, 1, 1); tb.SetTextString(2, 1, I18n.TXT("@ADHERE_string8")); // category 1
            // Areas are written with two decimals and percentages with one, so 3.14159 shows as
            // 3.14 and 62.54 as 62.5.
            tb.SetTextHeight(2, 2, 1); tb.SetTextString(2, 2, LADERE[0].ToString("0.00")); // area aderencia
            tb.SetTextHeight(2, 3, 1); tb.SetTextString(2, 3, LADERE[2].ToString("0.0")); // % area parcela


            tb.SetTextHeight(3, 0, 1); tb.Cells[3, 0].BackgroundColor = Autodesk.AutoCAD.Colors.Color.FromRgb(255, 0, 0); // vermellho
            tb.SetTextHeight(3, 1, 1); tb.SetTextString(3, 1, I18n.TXT("@ADHERE_string9")); // category 0
            tb.SetTextHeight(3, 2, 1); tb.SetTextString(3, 2, LADERE[1].ToString("0.00")); // area aderencia
            tb.SetTextHeight(3, 3, 1); tb.SetTextString(3, 3, LADERE[3].ToString("0.0")); // % area parcela

            // Columns 0 and 1 of the last row are merged, so the total label spans both the swatch
            // column and the description column.
            CellRange cr = CellRange.Create(tb, 4, 0, 4, 1);
            tb.MergeCells(cr);
            tb.SetTextHeight(4, 0, 1); tb.SetTextString(4, 0, I18n.TXT("@ADHERE_string10")); // total
            // The total area is recomputed from LADERE[0] and LADERE[1]. The percentage cell on
            // the next line is fixed text and is not summed from LADERE[2] and LADERE[3].
            tb.SetTextHeight(4, 2, 1); tb.SetTextString(4, 2, (LADERE[0] + LADERE[1]).ToString("0.00")); // area total
            tb.SetTextHeight(4, 3, 1); tb.SetTextString(4, 3, "100.0"); // total %

            // GenerateLayout computes cell sizes from the contents set above and runs before the
            // table is appended to model space.
            tb.GenerateLayout();

            using (Transaction ts = doc.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)ts.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                BlockTableRecord modelSpace = (BlockTableRecord)ts.GetObject(
                bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                // Once appended, the table is owned by model space, and AddNewlyCreatedDBObject
                // registers it with the transaction so that Commit writes it to the drawing.
                modelSpace.AppendEntity(tb);

                ts.AddNewlyCreatedDBObject(tb, true);

                ts.Commit();

            }
        }
        /// <summary>
        /// Asks for two selections in turn and builds one midline from the first object of each,
        /// passing a fixed 1.5 as the third argument to AGE_MIDLIN. The result is drawn in yellow
        /// (ACI 2) on layer 0. Cancelling either prompt ends the method before any transaction is
        /// opened.
        /// </summary>
        public void linha_intermediaria()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            TypedValue[] filterList = new TypedValue[1];
            filterList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(filterList);

            PromptSelectionResult selRes = ed.GetSelection();
            if (selRes.Status == PromptStatus.OK)
            {
                SelectionSet SSet = selRes.Value;
                TypedValue[] filterList1 = new TypedValue[1];
                filterList1.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter filter1 = new SelectionFilter(filterList1);

                PromptSelectionResult selRes1 = ed.GetSelection();
                if (selRes1.Status == PromptStatus.OK)
                {
                    SelectionSet SSet1 = selRes1.Value;
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        try
                        {



                            // Only index 0 of each selection set is used; any further selected
                            // objects are ignored.
                            ObjectId oid0 = SSet.GetObjectIds()[0];
                            // The as cast yields null for anything that is not a lightweight
                            // polyline, and the null checks then skip drawing.
                            Polyline pl0 = tr.GetObject(oid0, OpenMode.ForRead) as Polyline;
                            if (pl0 != null)
                            {
                                List<Coordinate> pline0 = new List<Coordinate>();
                                for (int i = 0; i < pl0.NumberOfVertices; i++)
                                {
                                    // Only vertex positions are read, as 2D points, so bulges and
                                    // elevation are dropped; an arc segment becomes a straight
                                    // chord between its end vertices.
                                    pline0.Add(new Coordinate(pl0.GetPoint2dAt(i).X, pl0.GetPoint2dAt(i).Y));
                                }

                                ObjectId oid1 = SSet1.GetObjectIds()[0];
                                Polyline pl1 = tr.GetObject(oid1, OpenMode.ForRead) as Polyline;
                                if (pl1 != null)
                                {
                                    List<Coordinate> pline1 = new List<Coordinate>();
                                    for (int i = 0; i < pl1.NumberOfVertices; i++)
                                    {
                                        pline1.Add(new Coordinate(pl1.GetPoint2dAt(i).X, pl1.GetPoint2dAt(i).Y));
                                    }

                                    CriaPolyLayCor(AGENGINE.AGE_MIDLIN(pline0, pline1, 1.5), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0);

                                }
                            }
                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // Only AutoCAD runtime exceptions are caught. The message is shown and
                            // the transaction is aborted, which discards anything done within it.
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            tr.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GOMID continues only when the MIDLINES dialog leaves RETURN at 1. It reads DIST, lets
        /// the user select lightweight polylines and passes all of them to AGE_PROCESSA, which
        /// returns groups of lines. Each group yields one midline, drawn in cyan (ACI 4) on layer
        /// 0.
        /// </summary>
        [CommandMethod("GOMID")]
        public void aeProcessa()
        {
            if (!LicenseSystem.CheckLogin())
                return;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            Editor ed = doc.Editor;
            Database db = doc.Database;
            // ShowModalDialog blocks until the dialog closes, so _midlinesRet holds this run's
            // values when the next line reads it.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new MIDLINES());
            if (AGENGINE._midlinesRet.RETURN == 1)
            {
                double dist = AGENGINE._midlinesRet.DIST;

                ed.WriteMessage(I18n.TXT("@MIDLINES_string1"));
                // Filtering on the DXF start code LWPOLYLINE limits the pick to lightweight
                // polylines; other object types cannot be selected.
                TypedValue[] filterList = new TypedValue[1];
                filterList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

                SelectionFilter filter = new SelectionFilter(filterList);
                PromptSelectionOptions pso = new PromptSelectionOptions();

                PromptSelectionResult selRes = ed.GetSelection(pso, filter);

                if (selRes.Status == PromptStatus.OK)
                {
                    SelectionSet SSet = selRes.Value;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            string LAYER = (tr.GetObject(SSet.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer;

                            List<List<Coordinate>> Lines = new List<List<Coordinate>>();

                            for (int s = 0; s < SSet.Count; s++)
                            {
                                ObjectId oid = SSet.GetObjectIds()[s];
                                Polyline pl = tr.GetObject(oid, OpenMode.ForRead) as Polyline;
                                if (pl != null)
                                {
                                    List<Coordinate> pline = new List<Coordinate>();
                                    for (int i = 0; i < pl.NumberOfVertices; i++)
                                    {
                                        pline.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));
                                    }
                                    // A closed polyline's list is closed explicitly by repeating
                                    // its first vertex, so the closing edge is included; a closed
                                    // square with 4 vertices becomes 5 coordinates.
                                    if (pl.Closed)
                                    {
                                        pline.Add(pline[0]);
                                    }


                                    Lines.Add(pline);
                                }

                            }

                            // DIVIDE PARA CRIAR LINHA INTERMEDIARIA
                            List<List<List<Coordinate>>> PointSets = AGENGINE.AGE_PROCESSA(Lines, AGENGINE._midlinesRet.DIST);
                            // Each PointSet must hold at least two coordinate lists, and only the
                            // first two are used.
                            foreach (List<List<Coordinate>> PointSet in PointSets)
                            {

                                // The distance passed here is 1.5 times the dialog value, so a
                                // DIST of 10 gives 15.
                                List<Coordinate> MyLine = AGENGINE.AGE_MIDLIN(PointSet[0], PointSet[1], AGENGINE._midlinesRet.DIST * 1.5);


                                // A polyline needs at least two vertices, so empty or single-point
                                // results are skipped.
                                if (MyLine.Count > 1)
                                {

                                    CriaPolyLayCor(MyLine, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 4), 0);

                                }

                            }

                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            tr.Abort();
                        }

                    }
                }

            };

        }


        /// <summary>
        /// GOSOB selects closed lightweight polylines and asks AGE_OVERLAP_APP for the overlapping
        /// regions, the total area and the overlapping area. It draws each region as a yellow
        /// outline with a red solid hatch, then places a legend table if the total area is
        /// positive.
        /// </summary>
        [CommandMethod("GOSOB")]
        public void aeSobrepoe()
        {

            if (!LicenseSystem.CheckLogin())
                return;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new SOBREP());

            if (AGENGINE._sobrepRet.RETURN == 1)
            {

                ed.WriteMessage(I18n.TXT("@SOBREP_string1"));
                // The five entries form Start = LWPOLYLINE AND (group 70 = 1 OR group 70 = 129).
                // Group 70 holds the polyline flags: 1 means closed and 128 adds linetype
                // generation, so only closed polylines with exactly one of those flag values are
                // selected.
                TypedValue[] filterList = new TypedValue[5];
                filterList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                filterList.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 1);
                filterList.SetValue(new TypedValue((int)DxfCode.Int16, 1), 2);
                filterList.SetValue(new TypedValue((int)DxfCode.Int16, 129), 3);
                filterList.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 4);

                SelectionFilter filter = new SelectionFilter(filterList);
                PromptSelectionOptions pso = new PromptSelectionOptions();

                PromptSelectionResult selRes = ed.GetSelection(pso, filter);

                if (selRes.Status == PromptStatus.OK)
                {
                    SelectionSet SSet = selRes.Value;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            List<List<Coordinate>> Lines = new List<List<Coordinate>>();

                            for (int s = 0; s < SSet.Count; s++)
                            {
                                ObjectId oid = SSet.GetObjectIds()[s];
                                Polyline pl = tr.GetObject(oid, OpenMode.ForRead) as Polyline;
                                if (pl != null)
                                {
                                    List<Coordinate> pline = new List<Coordinate>();
                                    for (int i = 0; i < pl.NumberOfVertices; i++)
                                    {
                                        pline.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));
                                    }

                                    // The closing vertex is repeated here as in GOMID, so each
                                    // list describes a complete ring.
                                    if (pl.Closed)
                                    {
                                        pline.Add(pline[0]);
                                    }

                                    Lines.Add(pline);
                                }

                            }


                            // These starting values are replaced by the tuple that AGE_OVERLAP_APP
                            // returns on the lines below.
                            List<List<Coordinate>> Overlaps = new List<List<Coordinate>>();
                            double totalArea = 0;
                            double overlappArea = 0;

                            (Overlaps, totalArea, overlappArea) = AGENGINE.AGE_OVERLAP_APP(Lines);

                            // CRIA AS PLINES DA SOBREPOSIÇÃO

                            ObjectId blockObjectId = SymbolUtilityServices.GetBlockModelSpaceId(db);

                            // Model space is opened for write once, outside the loop, and every
                            // hatch is appended to that same record.
                            BlockTableRecord btr = tr.GetObject(blockObjectId, OpenMode.ForWrite) as BlockTableRecord;


                            foreach (List<Coordinate> c in Overlaps)
                            {

                                // The empty catch discards any exception for a single overlap. A
                                // region that fails to outline or hatch is skipped, the remaining
                                // regions are still drawn, and an outline created before the
                                // failure stays in the drawing.
                                try
                                {

                                    // CriaPolyLayCor returns the ObjectId of the outline, which
                                    // becomes the hatch boundary below.
                                    ObjectId oid = CriaPolyLayCor(c, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0);

                                    using (Hatch oHatch = new Hatch())
                                    {
                                        // Adiciona o hatch a model space
                                        btr.AppendEntity(oHatch);
                                        // The hatch is added to model space and to the transaction
                                        // before it is made associative and given a loop, because
                                        // an associative loop refers to its boundary by ObjectId
                                        // within the database.
                                        tr.AddNewlyCreatedDBObject(oHatch, true);

                                        //Associatividade 
                                        oHatch.Associative = true;

                                        // Set hatch properties
                                        oHatch.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1);
                                        // The SOLID predefined pattern fills the whole boundary;
                                        // ACI colour 1, set just above, is red.
                                        oHatch.SetHatchPattern(Autodesk.AutoCAD.DatabaseServices.HatchPatternType.PreDefined, "SOLID");

                                        // Define loop da boundary 
                                        oHatch.AppendLoop(Autodesk.AutoCAD.DatabaseServices.HatchLoopTypes.Outermost, new ObjectIdCollection(new ObjectId[] { oid }));

                                        // Avalia o hatch
                                        oHatch.EvaluateHatch(true);

                                    }

                                }

                                catch { }



                            }


                            // This guard stops the percentage below from dividing by zero when no
                            // area was returned.
                            if (totalArea > 0)
                            {
                                // Areas are divided by 10000, which turns square metres into
                                // hectares when the drawing is in metres; for totalArea 250000 and
                                // overlappArea 12500 the legend shows 25.00, 1.25 and 5.00. The
                                // legend asks for its own point, and cancelling that prompt skips
                                // only the table, so the outlines and hatches are still committed.
                                InserirLegendaSobrepo(new List<double>() { totalArea / 10000, overlappArea / 10000, (overlappArea / totalArea) * 100 });

                            }

                            tr.Commit();


                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            tr.Abort();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds a four-row, two-column table from LSOBREP, which must hold at least three values:
        /// indexes 0 and 1 are areas and index 2 is a percentage, each written with two decimals.
        /// </summary>
        public static void InserirLegendaSobrepo(List<double> LSOBREP)
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            PromptPointResult pPtRes;

            pPtRes = doc.Editor.GetPoint(I18n.TXT("@GOFARM_string12"));
            if (pPtRes.Status != PromptStatus.OK)
                return;

            Table tb = new Table();


            tb.TableStyle = db.Tablestyle;

            tb.NumRows = 4;
            tb.NumColumns = 2;
            // Every row is 3 units tall while the text stays at height 1, which leaves space
            // around each line of text.
            tb.SetRowHeight(3);


            tb.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(255, 255, 255);

            tb.SetColumnWidth(0, 20);
            tb.SetColumnWidth(1, 10);


            tb.Position = pPtRes.Value;

            // Row 0 carries only the title, placed in its first cell.
            tb.SetTextHeight(0, 0, 1); tb.SetAlignment(0, 0, CellAlignment.MiddleCenter); tb.SetTextString(0, 0, I18n.TXT("@SOBREP_string2")); // cabeçalho tabela 

            tb.SetAlignment(1, 0, CellAlignment.MiddleCenter); tb.SetTextHeight(1, 0, 1); tb.SetTextString(1, 0, I18n.TXT("@SOBREP_string3")); // area fazenda
            tb.SetAlignment(1, 1, CellAlignment.MiddleCenter); tb.SetTextHeight(1, 1, 1); tb.SetTextString(1, 1, LSOBREP[0].ToString("0.00")); // area fazenda


            tb.SetAlignment(2, 0, CellAlignment.MiddleCenter); tb.SetTextHeight(2, 0, 1); tb.SetTextString(2, 0, I18n.TXT("@SOBREP_string4")); // area sobreposta
            tb.SetAlignment(2, 1, CellAlignment.MiddleCenter); tb.SetTextHeight(2, 1, 1); tb.SetTextString(2, 1, LSOBREP[1].ToString("0.00")); // area sobreposta


            tb.SetAlignment(3, 0, CellAlignment.MiddleCenter); tb.SetTextHeight(3, 0, 1); tb.SetTextString(3, 0, I18n.TXT("@SOBREP_string5")); // Porcentagem sobreposta
            tb.SetAlignment(3, 1, CellAlignment.MiddleCenter); tb.SetTextHeight(3, 1, 1); tb.SetTextString(3, 1, LSOBREP[2].ToString("0.00")); // % de area sobreposta


            // Cell sizes are computed from the contents before the table is appended, as in the
            // other legend.
            tb.GenerateLayout();

            // This transaction is started on the document's transaction manager. When GOSOB calls
            // this method, it is nested inside GOSOB's transaction, so the table is kept only if
            // that outer transaction also commits.
            using (Transaction ts = doc.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)ts.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                BlockTableRecord modelSpace = (BlockTableRecord)ts.GetObject(
                bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                modelSpace.AppendEntity(tb);

                ts.AddNewlyCreatedDBObject(tb, true);

                ts.Commit();

            }

        }

        /// <summary>
        /// GOGRI continues only when the MAPGRID dialog leaves RETURN at 1. It reads the spacings
        /// DX and DY and the label height HT, then asks for two opposite corners. AGE_GRID_COORDS
        /// returns the horizontal and vertical lines with their labels, and each line is drawn on
        /// layer 0 with a text label at its start.
        /// </summary>
        [CommandMethod("GOGRI")]
        public void aeGrid()
        {

            if (!LicenseSystem.CheckLogin())
                return;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new MAPGRID());

            if (AGENGINE._mapgridRet.RETURN == 1)
            {

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                double W = AGENGINE._mapgridRet.DX;
                double H = AGENGINE._mapgridRet.DY;
                double textheight = AGENGINE._mapgridRet.HT;
                // Returning from inside this using block disposes the transaction without Commit,
                // so a cancelled prompt leaves the drawing unchanged.
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        PromptPointOptions ppo = new PromptPointOptions(I18n.TXT("@MAPGRID_string1"));
                        PromptPointResult ppr = ed.GetPoint(ppo);

                        if (ppr.Status != PromptStatus.OK)
                            return;

                        // GetCorner shows a rubber-band rectangle anchored at the first point
                        // while the second corner is picked.
                        PromptCornerOptions pco = new PromptCornerOptions(I18n.TXT("@MAPGRID_string2"), ppr.Value);
                        PromptPointResult ppr2 = ed.GetCorner(pco);

                        if (ppr2.Status != PromptStatus.OK)
                            return;

                        Point3d pt1 = ppr.Value;
                        Point3d pt2 = ppr2.Value;

                        // Corners that share an X or a Y, such as (0,0) and (0,50), span no area,
                        // so the command stops.
                        if (pt1.X == pt2.X || pt1.Y == pt2.Y)
                            return;

                        // These lists are replaced by the tuple from AGE_GRID_COORDS. lsH[i] and
                        // lsV[i] are paired with llH[i] and llV[i] by index, so each label list
                        // must be at least as long as its line list.
                        List<List<Coordinate>> llH = new List<List<Coordinate>>();
                        List<List<Coordinate>> llV = new List<List<Coordinate>>();
                        List<List<string>> lsH = new List<List<string>>();
                        List<List<string>> lsV = new List<List<string>>();

                        (llH, llV, lsH, lsV) = AGENGINE.AGE_GRID_COORDS(new Coordinate(pt1.X, pt1.Y), new Coordinate(pt2.X, pt2.Y),
                                                W, H, 2, 7);


                        for (int i = 0; i < llH.Count; i++)
                        {
                            CriaPlineLayer(llH[i], "0", 0, false, 0);
                            // Labels for llH lines are rotated 90 degrees (pi/2 radians) and
                            // anchored one text height below the line's first coordinate with
                            // right justification, so the text reads upward and ends just below
                            // that point. With HT 2 and a line starting at (100, 500), the anchor
                            // is (100, 498).
                            CriaTexto(lsH[i][0], textheight, new Point3d((llH[i][0].X), (llH[i][0].Y - textheight), 0), (90.0 * (Math.PI / 180)), TextHorizontalMode.TextRight, TextVerticalMode.TextVerticalMid);
                        }

                        for (int i = 0; i < llV.Count; i++)
                        {
                            CriaPlineLayer(llV[i], "0", 0, false, 0);
                            // Labels for llV lines stay horizontal and are anchored one text
                            // height left of the line's first coordinate with right justification,
                            // so the text ends just short of the line.
                            CriaTexto(lsV[i][0], textheight, new Point3d((llV[i][0].X - textheight), (llV[i][0].Y), 0), (0), TextHorizontalMode.TextRight, TextVerticalMode.TextVerticalMid);
                        }

                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }

        }




    }


}
