/*
 * Lets the user pick a reference polyline and a work-area polyline, then uses their two layers to
 * filter a wider selection of lightweight polylines and turns each into a list of 2D coordinates.
 * Reference polylines are kept whole, while work-area ones are cut at sharp angles before both
 * sets and the three numeric parameters go to AGENGINE.AGE_TRAMPLING. The engine returns four
 * groups of coordinate lists and four areas. One group is drawn as grey (ACI 8) outlines, and the
 * other three are drawn as cyan, yellow and red solid-hatched boundaries in model space, all
 * inside one transaction. If the work-area total is positive, InserirLegendaPisoteio then asks for
 * a point and places a colour-keyed table with each category's area and percentage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using AutocadColor = Autodesk.AutoCAD.Colors.Color;
using AGK_Translation_Loader;
using SelectionFilter = Autodesk.AutoCAD.EditorInput.SelectionFilter;
using NetTopologySuite.Geometries;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Entry point of the trampling analysis. LEIXO, ESPNEU and ESPLAN are not used here; they
        /// are only passed on to AGENGINE.AGE_TRAMPLING as its fifth, fourth and third arguments.
        /// </summary>
        public void aePisoteio(double LEIXO, double ESPNEU, double ESPLAN)
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // PLANTA DE REFERENCIA
            ed.WriteMessage(I18n.TXT("@TRAMPLING_string1"));
            // The filter lets only LWPOLYLINE entities through, so other entity types cannot be
            // picked as the reference.
            TypedValue[] fPL1 = new TypedValue[1];
            fPL1.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter fPL = new SelectionFilter(fPL1);
            PromptSelectionOptions opts = new PromptSelectionOptions();
            // SingleOnly ends the prompt after one pick. The same options object is reused for the
            // work-area prompt below, so that prompt also takes a single pick.
            opts.SingleOnly = true;
            PromptSelectionResult res = ed.GetSelection(opts, fPL);
            // A cancelled or empty pick leaves the command before any transaction is opened, so
            // nothing is written.
            if (res.Status != PromptStatus.OK)
            {
                return;
            }
            SelectionSet setREF = res.Value;

            // AREA DE TRABALHO
            ed.WriteMessage(I18n.TXT("@TRAMPLING_string2"));
            TypedValue[] fPL2 = new TypedValue[1];
            fPL2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter fET = new SelectionFilter(fPL2);
            // Only the layer of the first selected object is used later. This pick defines the
            // second layer for the filter, not the geometry itself.
            PromptSelectionResult resET = ed.GetSelection(opts, fET);
            if (resET.Status != PromptStatus.OK)
            {
                return;
            }

            SelectionSet setET = resET.Value;

            // Every object created below, apart from the legend table, belongs to this
            // transaction. The using block disposes it without committing on any path that skips
            // Commit.
            Transaction tr = db.TransactionManager.StartTransaction();

            using (tr)
            {
                try
                {
                    // LAYER REFERENCIA
                    string REFLay = (tr.GetObject(setREF.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer;
                    // LAYER AREA DE TRABALHO
                    string ETLay = (tr.GetObject(setET.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer;

                    // COLECAO DE LINHAS SOBREPOSTAS
                    ObjectIdCollection PLAN1OIdC = new ObjectIdCollection();
                    ObjectIdCollection PLAN2OIdC = new ObjectIdCollection();

                    // Realiza o processo de seleção por polilinhas dentro do DWG
                    ed.WriteMessage(I18n.TXT("@TRAMPLING_string3"));

                    // The filter reads as type LWPOLYLINE AND (layer REFLay OR layer ETLay). The
                    // user then window-selects the polylines of both layers in one prompt.
                    TypedValue[] fPL3 = new TypedValue[7]
                        {
                     new TypedValue((int)DxfCode.Operator, "<AND"),
                     new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                     new TypedValue((int)DxfCode.Operator, "<OR"),
                     new TypedValue((int)DxfCode.LayerName, REFLay),
                     new TypedValue((int)DxfCode.LayerName, ETLay),
                     new TypedValue((int)DxfCode.Operator, "OR>"),
                     new TypedValue((int)DxfCode.Operator, "AND>")
                        };

                    SelectionFilter filter = new SelectionFilter(fPL3);
                    //Seleciona os objetos e os armazena na variável result, deve-se clicar em todas as linhas

                    PromptSelectionResult result = ed.GetSelection(filter);
                    // If this selection is cancelled, the try block ends without drawing anything.
                    // The transaction is then disposed uncommitted.
                    if (result.Status == PromptStatus.OK)
                    {
                        SelectionSet set = result.Value;
                        for (int i = 0; i < set.Count; i++)
                        {
                            // PEGA O OBJETO BASE SELECIONADO
                            ObjectId poliId = set.GetObjectIds()[i];
                            Polyline poliObj = tr.GetObject(poliId, OpenMode.ForRead) as Polyline;

                            // VERIFICA O LAYER ONDE O OBJETO SE ENCONTRA
                            if (poliObj != null)
                            {
                                // Objects on the reference layer go to the first collection and
                                // every other match goes to the second. If both picks share one
                                // layer, every polyline ends up in the reference collection and
                                // the work-area collection stays empty.
                                if (poliObj.Layer == REFLay)
                                {
                                    PLAN1OIdC.Add(poliId);
                                }
                                else
                                {
                                    PLAN2OIdC.Add(poliId);
                                }
                            }
                        }

                        // The wait cursor stays on through the engine call and all hatching, until
                        // it is reset just before the commit.
                        Cursor.Current = Cursors.WaitCursor;

                        // LISTA DA PLANTA REFERENCIA
                        List<List<Coordinate>> PLAN1R = new List<List<Coordinate>>();

                        for (int i = 0; i < PLAN1OIdC.Count; i++)
                        {
                            ObjectId poliId = PLAN1OIdC[i];
                            Polyline poliObj = tr.GetObject(poliId, OpenMode.ForRead) as Polyline;

                            if (poliObj != null)
                            {
                                // CRIA LISTA DE COORDENADAS DA PLANTA REFERENCIA
                                List<Coordinate> lowerPLAN1 = new List<Coordinate>();

                                // TRANSFORMA PONTOS 2D EM COORDENADAS
                                for (int j = 0; j < poliObj.NumberOfVertices; j++)
                                {
                                    // Only the X and Y of each vertex are copied. Bulges, widths
                                    // and the Closed flag are not read, so arcs become straight
                                    // chords and a closed polyline has no closing segment unless
                                    // its last vertex repeats the first.
                                    lowerPLAN1.Add(new Coordinate(poliObj.GetPoint2dAt(j).X, poliObj.GetPoint2dAt(j).Y));
                                }

                                // ADICIONA APENAS COMO POLILINHAS
                                if (lowerPLAN1.Count > 1) { PLAN1R.Add(lowerPLAN1); }
                            }
                        }

                        // LISTA DA PLANTA AREA DE TRABALHO COM (4) CATERGORIAS
                        List<List<Coordinate>> PLAN2R = new List<List<Coordinate>>();

                        for (int i = 0; i < PLAN2OIdC.Count; i++)
                        {
                            ObjectId poliId = PLAN2OIdC[i];
                            Polyline poliObj = tr.GetObject(poliId, OpenMode.ForRead) as Polyline;
                            if (poliObj != null)
                            {
                                // CRIA LISTA DE COORDENADAS DA AREA DE TRABALHO
                                List<Coordinate> lowerPLAN2 = new List<Coordinate>();

                                // TRANSFORMA PONTOS 2D EM COORDENADAS
                                for (int j = 0; j < poliObj.NumberOfVertices; j++)
                                {
                                    // The same vertex copy is used for the work-area polylines.
                                    // Their lists are then cut by AGENGINE.AGE_BREAK_BYANGLE with
                                    // 90 as the angle argument, and each resulting piece is
                                    // handled separately.
                                    lowerPLAN2.Add(new Coordinate(poliObj.GetPoint2dAt(j).X, poliObj.GetPoint2dAt(j).Y));
                                }

                                // SEPARA CADA ANGULO MAIOR QUE 90 EM POLILINHAS DIFERENTES
                                var vertices = AGENGINE.AGE_BREAK_BYANGLE(lowerPLAN2, 90);

                                // ADICIONA SEPARADAMENTE A LISTA DE POLILINHAS
                                foreach (List<Coordinate> vert in vertices)
                                {
                                    // Pieces with fewer than two points cannot form a segment, so
                                    // they are dropped before reaching the engine.
                                    if (vert.Count > 1)
                                    {
                                        PLAN2R.Add(vert);
                                    }
                                }
                            }
                        }

                        // DECLAÇÃO DAS CAMADAS DE HACHURAS POR ÁREAS
                        List<List<Coordinate>> PLAN2x = new List<List<Coordinate>>();
                        List<List<Coordinate>> PLAN2a = new List<List<Coordinate>>();
                        List<List<Coordinate>> PLAN2b = new List<List<Coordinate>>();
                        List<List<Coordinate>> PLAN2c = new List<List<Coordinate>>();

                        // INICIA A LISTA DE ÁREAS
                        double ETARW = 0;
                        // These starting values are replaced by the engine results. ETARW is the
                        // work-area total and TRAMPA, TRAMPB and TRAMPC are the three category
                        // areas, which the existing comment gives in square metres.
                        double TRAMPA = 0;
                        double TRAMPB = 0;
                        double TRAMPC = 0;

                        // ABRI TABLEREC COMO WRITE
                        ObjectId BTRId = SymbolUtilityServices.GetBlockModelSpaceId(db);
                        // Model space is opened for write before the engine runs, because every
                        // hatch below is appended to this record inside the same transaction.
                        BlockTableRecord btr = tr.GetObject(BTRId, OpenMode.ForWrite) as BlockTableRecord;

                        // CHAMA A FUNÇÃO DO ENGINE
                        (var o1, var o2, var o3, var o4, var o5, var o6, var o7, var o8) = AGENGINE.AGE_TRAMPLING(PLAN1R, PLAN2R, ESPLAN, ESPNEU, LEIXO);

                        // RETORNA LISTAS DE 4 CATERGORIAS E 3 AREAS (EM M²)
                        PLAN2a = o1; PLAN2b = o2; PLAN2c = o3; PLAN2x = o4; ETARW = o5; TRAMPA = o6; TRAMPB = o7; TRAMPC = o8;

                        // CIRCULO AREA EFETIVA

                        foreach (List<Coordinate> ii in PLAN2x)
                        {
                            // FAZ A PLINHA (LINHA)
                            CriaPolyLayCor(ii, "0", AutocadColor.FromColorIndex(ColorMethod.ByAci, 8), 0);
                        }

                        //HACHURA AREA EFETIVA

                        foreach (List<Coordinate> ii in PLAN2a)
                        {
                            // FAZ A PLINHA (LINHA)
                            try
                            {
                                // The cyan (ACI 4) boundary polyline is created first on layer "0"
                                // so its ObjectId exists to serve as the hatch loop. The try/catch
                                // skips any ring that fails to build or hatch, and the loop goes
                                // on with the rest.
                                ObjectId bound = CriaPolyLayCor(ii, "0", AutocadColor.FromColorIndex(ColorMethod.ByAci, 4), 0);
                                // The using only disposes the managed wrapper. The hatch was
                                // already handed to the database and transaction, so it stays in
                                // the drawing after disposal.
                                using (Hatch acHatch = new Hatch())
                                {
                                    // FAZ A HACHURA
                                    // Add the new object to the block table record and the transaction
                                    btr.AppendEntity(acHatch);
                                    tr.AddNewlyCreatedDBObject(acHatch, true);
                                    // Set the properties of the hatch object
                                    // Associative must be set after the hatch object is appended to the
                                    // block table record and before AppendLoop
                                    acHatch.Associative = true;
                                    acHatch.Color = AutocadColor.FromColorIndex(ColorMethod.ByAci, 4);
                                    // A predefined SOLID pattern fills the boundary with a flat
                                    // colour, so no pattern scale or angle is needed.
                                    acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                                    // Each hatch has exactly one outermost loop, the polyline just
                                    // created. Its associativity ties it to that polyline.
                                    acHatch.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection(new ObjectId[] { bound }));
                                    // EvaluateHatch computes the fill from the appended loop. A
                                    // boundary that cannot be filled throws here, and the empty
                                    // catch swallows it.
                                    acHatch.EvaluateHatch(true);
                                }
                            }
                            catch { }
                        }

                        // Second category, the same steps as above with yellow (ACI 2), which
                        // matches the yellow swatch in row 4 of the legend.
                        foreach (List<Coordinate> ii in PLAN2b)
                        {
                            // FAZ A PLINHA (LINHA)
                            try
                            {
                                ObjectId bound = CriaPolyLayCor(ii, "0", AutocadColor.FromColorIndex(ColorMethod.ByAci, 2), 0);
                                using (Hatch acHatch = new Hatch())
                                {
                                    // FAZ A HACHURA
                                    // Add the new object to the block table record and the transaction
                                    btr.AppendEntity(acHatch);
                                    tr.AddNewlyCreatedDBObject(acHatch, true);
                                    // Set the properties of the hatch object
                                    // Associative must be set after the hatch object is appended to the
                                    // block table record and before AppendLoop
                                    acHatch.Associative = true;
                                    acHatch.Color = AutocadColor.FromColorIndex(ColorMethod.ByAci, 2);
                                    acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                                    acHatch.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection(new ObjectId[] { bound }));
                                    acHatch.EvaluateHatch(true);
                                }
                            }
                            catch { }
                        }

                        // Third category, the same steps with red (ACI 1), which matches the red
                        // swatch in row 5 of the legend.
                        foreach (List<Coordinate> ii in PLAN2c)
                        {
                            // FAZ A PLINHA (LINHA)
                            try
                            {
                                ObjectId bound = CriaPolyLayCor(ii, "0", AutocadColor.FromColorIndex(ColorMethod.ByAci, 1), 0);
                                using (Hatch acHatch = new Hatch())
                                {
                                    // FAZ A HACHURA
                                    // Add the new object to the block table record and the transaction
                                    btr.AppendEntity(acHatch);
                                    tr.AddNewlyCreatedDBObject(acHatch, true);
                                    // Set the properties of the hatch object
                                    // Associative must be set after the hatch object is appended to the
                                    // block table record and before AppendLoop
                                    acHatch.Associative = true;
                                    acHatch.Color = AutocadColor.FromColorIndex(ColorMethod.ByAci, 1);
                                    acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                                    acHatch.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection(new ObjectId[] { bound }));
                                    acHatch.EvaluateHatch(true);
                                }
                            }
                            catch { }
                        }

                        Cursor.Current = Cursors.Default;

                        // The geometry is committed before the legend prompt. Cancelling the
                        // insertion point therefore still keeps all outlines and hatches.
                        tr.Commit();

                        // This guard avoids dividing by zero: with a zero or negative total, no
                        // legend is placed at all.
                        if (ETARW > 0)
                        {                          
                            // REALIZA A LEGENDA COM 4 FAIXAS %
                            double ARWFX4 = (((ETARW) - (TRAMPA + TRAMPB + TRAMPC)) / (ETARW)) * 100;
                            double ARWFX3 = (TRAMPA / ETARW) * 100;
                            double ARWFX2 = (TRAMPB / ETARW) * 100;
                            // The legend reads its list by index. Items 0–3 are these percentages
                            // (untouched, A, B, C) and items 4–7 are the matching areas in the
                            // same order, so that order must be kept.
                            double ARWFX1 = (TRAMPC / ETARW) * 100;

                            // CRIA TABELA AUTOCAD
                            InserirLegendaPisoteio(new List<double>() { ARWFX4, ARWFX3, ARWFX2, ARWFX1, ((ETARW) - (TRAMPA + TRAMPB + TRAMPC)), (TRAMPA), (TRAMPB), (TRAMPC) });
                        }
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    // Only AutoCAD runtime exceptions are caught here; any other exception type
                    // propagates out of the command. Abort rolls back everything added in this
                    // transaction, including hatches already created.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    tr.Abort();
                }
            }
        }

        /// <summary>
        /// Builds and inserts the legend table. LPISO needs at least eight values: percentages at
        /// 0–3 and areas at 4–7 for untouched, A, B and C, in that order. Rows are title, header,
        /// four category rows and a total row.
        /// </summary>
        public static void InserirLegendaPisoteio(List<double> LPISO)
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // INSERE A LEGENDA COM BASE EM PONTO

            PromptPointResult ppr = ed.GetPoint(I18n.TXT("@GOFARM_string12"));
            // If the user cancels the point prompt, no table is created. The caller's geometry is
            // already committed by then.
            if (ppr.Status != PromptStatus.OK)
            {
                return;
            }

            // The table has 7 rows (0 title, 1 header, 2–5 categories, 6 total) and 4 columns
            // (swatch, label, area, percentage).
            Autodesk.AutoCAD.DatabaseServices.Table table = new Autodesk.AutoCAD.DatabaseServices.Table();
            table.TableStyle = db.Tablestyle;
            table.NumRows = 7;
            table.NumColumns = 4;
            // The row height of 1 matches the text height of 1 set on each cell below.
            table.SetRowHeight(1);
            table.Color = AutocadColor.FromRgb(255, 255, 255);
            table.SetColumnWidth(0, 10);
            table.SetColumnWidth(1, 15);
            table.SetColumnWidth(2, 15);
            table.SetColumnWidth(3, 10);

            // Set the position
            table.Position = ppr.Value;

            // Set the text style
            table.SetTextHeight(0, 0, 1);
            table.SetAlignment(0, 0, CellAlignment.MiddleCenter);
            table.SetTextString(0, 0, I18n.TXT("@TRAMPLING_string4"));

            table.SetTextHeight(1, 0, 1);
            table.SetTextString(1, 0, I18n.TXT("@TRAMPLING_string5"));

            table.SetTextHeight(1, 0, 1);
            table.SetTextHeight(1, 1, 1);
            table.SetTextString(1, 1, I18n.TXT("@TRAMPLING_string6"));

            table.SetTextHeight(1, 2, 1);
            table.SetTextString(1, 2, I18n.TXT("@TRAMPLING_string11"));

            table.SetTextHeight(1, 3, 1);
            table.SetTextString(1, 3, "%");

            table.SetTextHeight(2, 0, 1);
            table.SetTextHeight(2, 1, 1);
            table.SetTextString(2, 1, I18n.TXT("@TRAMPLING_string7"));

            table.SetTextHeight(2, 2, 1);
            // Areas are divided by 10000, which turns square metres into hectares, and shown with
            // five decimals. Percentages use two decimals, so 65 shows as "65.00".
            table.SetTextString(2, 2, (LPISO[4] / 10000).ToString("0.00000"));

            table.SetTextHeight(2, 3, 1);
            table.SetTextString(2, 3, LPISO[0].ToString("0.00"));

            table.SetTextHeight(3, 0, 1);
            // Column 0 is a colour key. Cyan (row 3, TRAMPA), yellow (row 4, TRAMPB) and red (row
            // 5, TRAMPC) match the hatch colours, while the untouched row 2 has no swatch.
            table.Cells[3, 0].BackgroundColor = AutocadColor.FromRgb(0, 255, 255);
            table.SetTextHeight(3, 1, 1);
            table.SetTextString(3, 1, I18n.TXT("@TRAMPLING_string8"));

            table.SetTextHeight(3, 2, 1);
            table.SetTextString(3, 2, (LPISO[5] / 10000).ToString("0.00000"));

            table.SetTextHeight(3, 3, 1);
            table.SetTextString(3, 3, LPISO[1].ToString("0.00"));

            table.SetTextHeight(4, 0, 1);
            table.Cells[4, 0].BackgroundColor = AutocadColor.FromRgb(255, 255, 0);
            table.SetTextHeight(4, 1, 1);
            table.SetTextString(4, 1, I18n.TXT("@TRAMPLING_string9"));

            table.SetTextHeight(4, 2, 1);
            table.SetTextString(4, 2, (LPISO[6] / 10000).ToString("0.00000"));

            table.SetTextHeight(4, 3, 1);
            table.SetTextString(4, 3, LPISO[2].ToString("0.00"));

            table.SetTextHeight(5, 0, 1);
            table.Cells[5, 0].BackgroundColor = AutocadColor.FromRgb(255, 0, 0);
            table.SetTextHeight(5, 1, 1);
            table.SetTextString(5, 1, I18n.TXT("@TRAMPLING_string10"));

            table.SetTextHeight(5, 2, 1);
            table.SetTextString(5, 2, (LPISO[7] / 10000).ToString("0.00000"));

            table.SetTextHeight(5, 3, 1);
            table.SetTextString(5, 3, LPISO[3].ToString("0.00"));

            // Row 6's first two columns are merged so the total label spans the swatch and label
            // columns.
            CellRange mergeCellRange = CellRange.Create(table, 6, 0, 6, 1);
            table.MergeCells(mergeCellRange);
            table.SetTextHeight(6, 0, 1);
            table.SetTextString(6, 0, I18n.TXT("@TRAMPLING_string12"));

            table.SetTextHeight(6, 2, 1);
            // The four areas add back up to ETARW, because item 4 was derived as ETARW minus the
            // other three. With the example numbers, this shows 6500+2000+1000+500 = 10000 m² as
            // 1.00000.
            table.SetTextString(6, 2, ((LPISO[4] + LPISO[5] + LPISO[6] + LPISO[7]) / 10000).ToString("0.00000"));

            table.SetTextHeight(6, 3, 1);
            // The total percentage is fixed text rather than a sum of items 0–3.
            table.SetTextString(6, 3, "100.0");

            // GenerateLayout computes the cell sizes from the values set above before the table is
            // added to the database.
            table.GenerateLayout();

            // The table goes in through its own transaction on model space, separate from the
            // hatch transaction that the caller has already committed.
            Transaction tr = doc.TransactionManager.StartTransaction();
            using (tr)
            {
                BlockTable bt = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                BlockTableRecord btr = (BlockTableRecord)tr.GetObject
                                            (bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                btr.AppendEntity(table);
                // Registering the new table with the transaction lets Commit make it part of the
                // drawing; without Commit it would be discarded when the using block ends.
                tr.AddNewlyCreatedDBObject(table, true);
                tr.Commit();
            }
        }

    }
}
