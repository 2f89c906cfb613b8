/*
 * Provides AutoCAD commands and helpers for a thematic-map plugin: a two-column legend table built
 * from the current theme bands, recoloring, testing and erasing drawing objects by handle or
 * layer, and yellow refuel marks placed along a chain of selected polylines. The commands shown
 * check the license first, show a modal dialog, then read that dialog's result object on AGENGINE
 * and pass its values to a worker method. The workers open the active document's database in a
 * transaction, read or add entities in model space, and commit, aborting when an AutoCAD runtime
 * exception is caught. The coordinates command reads an Xrecord named "AGE_CS" from the named
 * objects dictionary to fill the dialog's static fields before it is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NetTopologySuite.Geometries;
using ACOTABLE = Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using AcadDocument = Autodesk.AutoCAD.ApplicationServices.Document;
using Autodesk.AutoCAD.ApplicationServices.Core;
using AGK_Translation_Loader;
    
namespace AGE
{
    public partial class AUTOCAD
    {
        //CRIA LEGENDA DO MAPA TEMATICO BASEADO NAS INFORMAÇÕES DE UMA CLASSIFICAÇÃO (CARTOGRAMA).
        public static void InserirLegenda(string TIPOCLA)
        {
            AcadDocument doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Document acDoc = doc;
            Database acCurDb = acDoc.Database;
            // The user picks the insertion point of the legend; if the prompt is cancelled nothing
            // is built or added to the drawing.
            PromptPointResult p = acDoc.Editor.GetPoint(I18n.TXT("@GOFARM_string12"));

            if (p.Status == PromptStatus.OK)
            {
                Autodesk.AutoCAD.DatabaseServices.Table acTable = new Autodesk.AutoCAD.DatabaseServices.Table();
                acTable.TableStyle = acCurDb.Tablestyle;
                // One title row plus one row per theme band, so four bands give a five-row table
                // whose row 0 is the title.
                acTable.NumRows = AGENGINE.FAIXAS_TEMATICAS.THEMEDATA.Count + 1;
                acTable.NumColumns = 2;
                acTable.SetRowHeight(5);
                // The CFTS legend gets a wider swatch column (10 instead of 5); the label column
                // is 35 wide for every type.
                if (TIPOCLA == "CFTS")
                {
                    acTable.SetColumnWidth(0, 10);
                }
                else
                {
                    acTable.SetColumnWidth(0, 5);
                }
                acTable.SetColumnWidth(1, 35);
                acTable.Position = p.Value;

                acTable.SetTextHeight(0, 0, 1);
                acTable.SetAlignment(0, 0, CellAlignment.MiddleCenter);

                // Each case calls SetRowHeight again, which overrides the height of 5 set above
                // with 6 for CFTS or 3 for TIPOS and GRUPOS; any other TIPOCLA leaves the title
                // cell empty and keeps the height of 5.
                switch (TIPOCLA)
                {
                    case "CFTS":
                        acTable.SetTextString(0, 0, I18n.TXT("@GOFARM_string13"));
                        acTable.SetRowHeight(6);
                        break;
                    case "TIPOS":
                        acTable.SetTextString(0, 0, I18n.TXT("@GOFARM_string14"));
                        acTable.SetRowHeight(3);
                        break;
                    case "GRUPOS":
                        acTable.SetTextString(0, 0, I18n.TXT("@GOFARM_string15"));
                        acTable.SetRowHeight(3);
                        break;
                }

                // The loop index w is the table row, so band w-1 is written to row w, leaving row
                // 0 for the title.
                for (int w = 1; w <= AGENGINE.FAIXAS_TEMATICAS.THEMEDATA.Count; w++)
                {
                    string label = AGENGINE.FAIXAS_TEMATICAS.THEMEDATA[w - 1].Label;
                    // Only these nine codes are replaced with translated text; any other band
                    // label is written as it is.
                    switch (AGENGINE.FAIXAS_TEMATICAS.THEMEDATA[w - 1].Label)
                    {
                        case "BEX":
                            label = I18n.TXT("@LEGENDA_string6"); break;
                        case "ADA":
                            label = I18n.TXT("@LEGENDA_string7"); break;
                        case "LAB":
                            label = I18n.TXT("@LEGENDA_string8"); break;
                        case "CAB":
                            label = I18n.TXT("@LEGENDA_string9"); break;
                        case "BIP":
                            label = I18n.TXT("@LEGENDA_string10"); break;
                        case "BIN":
                            label = I18n.TXT("@LEGENDA_string11"); break;
                        case "HBE":
                            label = I18n.TXT("@LEGENDA_string12"); break;
                        case "HBI":
                            label = I18n.TXT("@LEGENDA_string13"); break;
                        case "FLG":
                            label = I18n.TXT("@LEGENDA_string14"); break;
                    }
                    // A '|' in a label becomes a line break in the cell, so "A|B" shows on two
                    // lines.
                    label = label.Replace('|', '\n');
                    System.Drawing.Color COR = AGENGINE.FAIXAS_TEMATICAS.THEMEDATA[w - 1].COR;
                    acTable.SetTextHeight(w, 0, 1);
                    acTable.SetTextHeight(w, 1, 1);
                    acTable.SetAlignment(w, 1, CellAlignment.MiddleLeft);
                    acTable.SetTextString(w, 1, label);

                    // Column 0 carries no text; its background is the band's System.Drawing color
                    // converted to an AutoCAD RGB color, which makes it the swatch.
                    acTable.Cells[w, 0].BackgroundColor = ACOTABLE.Color.FromRgb(COR.R, COR.G, COR.B);
                    acTable.SetMargin(w, 1, CellMargins.Left, 1);
                    }

                // The layout is generated before the table is appended so that its cell sizes are
                // computed when it enters the drawing.
                acTable.GenerateLayout();
                Transaction tr = acDoc.TransactionManager.StartTransaction();
                using (tr)
                {
                    // Open the Block table record Model space for write
                    BlockTable acBlkTbl;
                    acBlkTbl = (BlockTable)tr.GetObject(acDoc.Database.BlockTableId, OpenMode.ForRead);

                    BlockTableRecord acBlkTblRec;
                    // Model space must be open for write to append the table;
                    // AddNewlyCreatedDBObject then registers it with the transaction so the commit
                    // makes it permanent.
                    acBlkTblRec = (BlockTableRecord)tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    acBlkTblRec.AppendEntity(acTable); //adiciona tabela ao modelo

                    // Add the new objecttable table to the database
                    tr.AddNewlyCreatedDBObject(acTable, true);

                    // Commit the changes and dispose of the transaction
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Sets the color of the object whose handle is given as text; only a Polyline or a DBPoint
        /// is changed, and any other object is left as it is while the transaction still commits.
        /// </summary>
        public void TrocaCorObj(string HAND, Autodesk.AutoCAD.Colors.Color COR)
        {
            AcadDocument doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database; //working database

            Transaction tr = acCurDb.TransactionManager.StartTransaction();
            using (tr)
            {
                try
                {
                    // The handle string is read as base 16, so "2A" gives handle 42.
                    long lg = Convert.ToInt64(HAND, 16);
                    Handle acHan = new Handle(lg);

                    // If resolving or opening the handle raises an AutoCAD runtime exception, the
                    // catch below aborts the transaction and nothing is recolored.
                    ObjectId objId = acCurDb.GetObjectId(false, acHan, 0);
                    DBObject acObjHan = tr.GetObject(objId, OpenMode.ForWrite);

                    // The type is compared by its exact full name, so a Polyline subclass falls to
                    // the DBPoint branch and, not being a DBPoint, is left unchanged.
                    if (acObjHan.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                    {
                        Polyline EntPoly = acObjHan as Polyline;
                        if (EntPoly != null)
                            EntPoly.Color = COR;
                    }
                    else
                    {
                        DBPoint EntPoint = acObjHan as DBPoint;
                        if (EntPoint != null)
                            EntPoint.Color = COR;
                    }
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                    tr.Abort();
                }
            }
        }
        /// <summary>
        /// Erases every entity on the named layer in the whole drawing, found with SelectAll and a
        /// layer-name filter.
        /// </summary>
        public void ClearLayer(string LAYER)
        {
            AcadDocument doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database; //working database

            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.LayerName, LAYER), 0);

            PromptSelectionResult acSSPrompt;
            Autodesk.AutoCAD.EditorInput.SelectionFilter acSelFtr = new Autodesk.AutoCAD.EditorInput.SelectionFilter(acTypValAr);
            acSSPrompt = ed.SelectAll(acSelFtr);

            // With no entity on the layer the selection status is not OK and the method returns
            // without opening a transaction.
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                Autodesk.AutoCAD.DatabaseServices.Transaction tr = acCurDb.TransactionManager.StartTransaction();

                using (tr)
                {
                    try
                    {
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId objId = acSSet.GetObjectIds()[i];
                            Entity ent = tr.GetObject(objId, OpenMode.ForWrite) as Entity;
                            // All erasures share one transaction; an AutoCAD exception on any
                            // entity shows its message and aborts, so none of the entities is
                            // erased.
                            ent.Erase();
                        }
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the hex handle resolves to an open Polyline or DBPoint; any other
        /// object type gives false even though it exists.
        /// </summary>
        public bool HandleExists(string HAN)
        {
            AcadDocument doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database; //working database
            bool EXISTS = false;

            // This parse sits outside both try blocks, so a string that is not hex throws here and
            // reaches the caller instead of giving false.
            long lg = Convert.ToInt64(HAN, 16);
            Handle acHan = new Handle(lg);

            try
            {
                // A handle that cannot be resolved is caught by the outer catch and gives false.
                ObjectId objId = acCurDb.GetObjectId(false, acHan, 0);

                using (Transaction tr = doc.TransactionManager.StartTransaction())
                {
                    try
                    {

                        DBObject acObjHan = tr.GetObject(objId, OpenMode.ForRead);
                        if (acObjHan != null && acObjHan.IsDisposed == false)
                        {
                            if (acObjHan.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                            {
                                Polyline EntPoly = acObjHan as Polyline;
                                if (EntPoly != null)
                                {
                                    EXISTS = true; //IS THE ENTITY I WANT
                                }
                            }
                            else
                            {
                                DBPoint EntPoint = acObjHan as DBPoint;
                                if (EntPoint != null)
                                {
                                    EXISTS = true; //IS THE ENTITY I WANT
                                }
                            }
                        }
                        // The transaction only read the object; committing ends it without
                        // changing the drawing.
                        tr.Commit();
                    }
                    catch
                    {
                        EXISTS = false;
                        tr.Abort();
                    }
                }
            }
            catch
            {
                EXISTS = false;
            }
            return EXISTS;
        }

        [CommandMethod("K60CON")]
        public void aeConecta()
        {
            //Check License
            if (!Teltano.LicenseSystem.CheckLogin())
                return; //nao tem licença valida, então so abre o gestor de licenças, não faz nada

            try
            {
                // The dialog stores its result on AGENGINE._connectRet; only RETURN 1 runs lig_agk
                // with the three values the dialog collected.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new CONNECT());
                if (AGENGINE._connectRet.RETURN == 1)
                {
                    lig_agk(AGENGINE._connectRet.ConnectEsp, AGENGINE._connectRet.ConnectAng, AGENGINE._connectRet.Apagar);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        // OPÇÃO DE NUMERAÇÃO DOS TALHOES
        [CommandMethod("GONUM")]
        public void aeNumbering()
        {
            //Check License
            if (!Teltano.LicenseSystem.CheckLogin())
                return; //nao tem licença valida, então so abre o gestor de licenças, não faz nada

            try
            {
                // The next plot number is stored on the dialog class before the dialog is created,
                // so the dialog can offer it.
                NUMBERING.PROXNUM = proximo_numero_talhao();
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new NUMBERING());
                int RET = AGENGINE._numberingRet.RETURN; //se clicou em EXECUTAR =1, se clicou em TABELA = 2
                if (RET == 1)
                {
                    numerar_talhoes(AGENGINE._numberingRet.NroInicial, AGENGINE._numberingRet.UniArea);
                }
                else if (RET == 2) //MONTA TABELA
                {
                    InserirTabelaAreas();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        [CommandMethod("GOREF")]
        public void aeRefuel()
        {
            //Check License
            if (!Teltano.LicenseSystem.CheckLogin())
                return; //nao tem licença valida, então so abre o gestor de licenças, não faz nada

            try
            {
                // The dialog result on AGENGINE._refuelRet is read after the dialog closes; RETURN
                // 1 runs the refuel preview with the five values the dialog collected.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new REFUEL());
                int RET = AGENGINE._refuelRet.RETURN; //se clicou em EXECUTAR =1, cancelar=0
                if (RET == 1)
                {
                    aePreviewRefuel(AGENGINE._refuelRet.LRG, AGENGINE._refuelRet.ARE, AGENGINE._refuelRet.CMP, AGENGINE._refuelRet.CRU, AGENGINE._refuelRet.PCTMIN);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the selected polylines as an ordered chain of plots, optionally reads corridor
        /// polylines, passes both with CMP and PCTMIN to AGENGINE.AGE_REFUELPTS, and draws a yellow
        /// mark at each coordinate it returns.
        /// </summary>
        public void aePreviewRefuel(double LRG, double ARE, double CMP, bool CRU, double PCTMIN)
        {
            AcadDocument doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database; //working database
            
            List<List<Coordinate>> FAIXAS = new List<List<Coordinate>>();
            List<List<Coordinate>> CORREDORES = new List<List<Coordinate>>();

            ed.WriteMessage(I18n.TXT("@REFUEL_string1"));
            TypedValue[] acTypValAr = new TypedValue[1];
            // The filter on DxfCode.Start "LWPOLYLINE" limits the selection to lightweight
            // polylines, which is what the cast to Polyline below expects.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            Autodesk.AutoCAD.EditorInput.SelectionFilter acSelFtr = new Autodesk.AutoCAD.EditorInput.SelectionFilter(acTypValAr);
            PromptSelectionResult acSSPrompt = ed.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                Transaction tr = acCurDb.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        List<List<Coordinate>> TALHOES = new List<List<Coordinate>>();

                        SelectionSet acSSet = acSSPrompt.Value;
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId objId = acSSet.GetObjectIds()[i];

                            Polyline acEnt = tr.GetObject(objId, OpenMode.ForRead) as Polyline;
                            string layer = acEnt.Layer.ToUpper();
                            bool closed = acEnt.Closed;
                            if (acEnt != null)
                            {
                                //Load the coordinates of the polygon from polyline
                                List<Coordinate> coords = new List<Coordinate>();
                                // Only vertex positions are read, so arc segments of a polyline
                                // become straight chords in the coordinate list.
                                for (int j = 0; j < acEnt.NumberOfVertices; j++)
                                {
                                    coords.Add(new Coordinate(acEnt.GetPoint2dAt(j).X, acEnt.GetPoint2dAt(j).Y));
                                }
                                // A closed polyline gets its first point repeated at the end, so a
                                // closed square of 4 vertices yields 5 coordinates.
                                if (closed) //In the end the returned polygon must be closed
                                    coords.Add(coords[0]);

                                // A polyline with a single coordinate is skipped and takes no part
                                // in the chain.
                                if (coords.Count > 1)
                                {
                                    //INVERTE ORIGEM E DESTINO DOS TALHÕES
                                    if (TALHOES.Count > 0)
                                    {
                                        // Each later plot is reversed when its start is farther
                                        // than its end from the last point of the previous plot;
                                        // if the previous plot ends at (0,0) and the new one runs
                                        // from (10,0) to (1,0), it is reversed to start at (1,0),
                                        // so the chain follows the selection order.
                                        if (TALHOES.Last().Last().Distance(coords[0]) > TALHOES.Last().Last().Distance(coords.Last()))
                                        {
                                            coords.Reverse();
                                        }
                                    }
                                    else
                                    {
                                        //QUAL VAI SER O PONTO INICIAL DO CAMINHO DOS TALHÕES?
                                        PromptPointResult p;
                                        // Only the first plot asks for a start point; Enter is
                                        // allowed and keeps that polyline's own direction.
                                        PromptPointOptions pOpts = new PromptPointOptions("");
                                        pOpts.Message = I18n.TXT("@TURNS_string3");
                                        pOpts.AllowNone = true;
                                        p = doc.Editor.GetPoint(pOpts);
                                        if (p.Status == PromptStatus.OK)
                                        {
                                            Point3d ptTurnAround = p.Value;
                                            Coordinate coo = new Coordinate(ptTurnAround.X, ptTurnAround.Y);
                                            if (coo.Distance(coords.First()) > coo.Distance(coords.Last()))
                                            {
                                                coords.Reverse();
                                            }
                                        }
                                    }
                                    TALHOES.Add(coords);
                                }
                            }
                        }

                        //CORREDORES LIVRES
                        if (CRU)
                        {
                            // Corridors are read from a second selection in the same way as plots
                            // but are never reversed or reordered.
                            ed.WriteMessage(I18n.TXT("@REFUEL_string2"));
                            TypedValue[] acTypValAr2 = new TypedValue[1];
                            acTypValAr2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                            Autodesk.AutoCAD.EditorInput.SelectionFilter acSelFtr2 = new Autodesk.AutoCAD.EditorInput.SelectionFilter(acTypValAr2);
                            PromptSelectionResult acSSPrompt2 = ed.GetSelection(acSelFtr2);

                            if (acSSPrompt2.Status == PromptStatus.OK)
                            {
                                SelectionSet acSSet2 = acSSPrompt2.Value;
                                System.Windows.Forms.Cursor.Current = Cursors.Default;
                                for (int i = 0; i < acSSet2.Count; i++)
                                {
                                    ObjectId objId2 = acSSet2.GetObjectIds()[i];

                                    Polyline acEnt2 = tr.GetObject(objId2, OpenMode.ForRead) as Polyline;
                                    string layer = acEnt2.Layer.ToUpper();
                                    bool closed = acEnt2.Closed;
                                    if (acEnt2 != null)
                                    {
                                        //Load the coordinates of the polygon from polyline
                                        List<Coordinate> coordsa = new List<Coordinate>();
                                        for (int j = 0; j < acEnt2.NumberOfVertices; j++)
                                        {
                                            coordsa.Add(new Coordinate(acEnt2.GetPoint2dAt(j).X, acEnt2.GetPoint2dAt(j).Y));
                                        }
                                        if (closed) //In the end the returned polygon must be closed
                                            coordsa.Add(coordsa[0]);

                                        if (coordsa.Count > 1)
                                        {
                                            CORREDORES.Add(coordsa);
                                        }
                                    }
                                }
                            }

                        }

                        //PRODUZ O MAPA MONTANDO PONTOS QUE REPRESENTAM O LOCAL DE CACA NO TALHAO E O CAMINHO PARA CHEGAR LA
                        List<Coordinate> RefuelPts = AGENGINE.AGE_REFUELPTS(TALHOES, CORREDORES, CMP, PCTMIN); //Coordenadas dos pontos do Refuel
                        // Model space is opened for write only after the refuel points are
                        // computed, in the same transaction that read the polylines.
                        BlockTable acBlkTbl;
                        acBlkTbl = (BlockTable)tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead);
                        BlockTableRecord acBlkTblRec = (BlockTableRecord)tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                        //Add Points for the fuels
                        foreach (Coordinate c in RefuelPts) { AddMark(acBlkTblRec, tr, new Point2d(c.X, c.Y), 5.0, ACOTABLE.Color.FromRgb(255, 255, 0)); }
                        // A single commit adds all marks; an AutoCAD exception anywhere in the
                        // block shows its message and aborts, so no mark is kept.
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
                // The wait cursor set before the transaction is restored here, after the
                // transaction block has ended.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Draws a filled dot as a closed two-vertex polyline whose two segments have bulge 1,
        /// which makes each one a half circle.
        /// </summary>
        static void AddMark(BlockTableRecord btr, Transaction tr, Point2d center, double diameter, ACOTABLE.Color COR)
        {
            Polyline line = new Polyline(2);
            // With vertices at center ± diameter/4 and a constant width of diameter/2, the band
            // runs from the center out to diameter/2, giving a solid disc; a diameter of 5 gives
            // vertices at ±1.25, a width of 2.5 and a disc of radius 2.5.
            double a = diameter / 4.0;
            line.AddVertexAt(0, new Point2d(center.X + a, center.Y), 1.0, 0.0, 0.0);
            line.AddVertexAt(1, new Point2d(center.X - a, center.Y), 1.0, 0.0, 0.0);
            line.Color = COR;
            line.Closed = true;
            line.ConstantWidth = diameter / 2.0;
            btr.AppendEntity(line);
            // The mark is only registered with the caller's transaction; it is kept only if the
            // caller commits.
            tr.AddNewlyCreatedDBObject(line, true);
        }

        //BOTAO COORDENADAS
        [CommandMethod("GOCOO")]
        public void aeCoordinates()
        {
            //Check License
            if (!Teltano.LicenseSystem.CheckLogin())
                return; //nao tem licença valida, então so abre o gestor de licenças, não faz nada

            AcadDocument doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database; //working database

            //tem que ler 1º para iniciar os campos caso ja esteja definido
            try
            {
                // Reads the stored "AGE_CS" record so the dialog opens with the saved code; if the
                // key is missing, GetAt throws, the empty catch skips it, and the dialog opens
                // without a code from the drawing.
                using (Transaction tr2 = acCurDb.TransactionManager.StartTransaction())
                {
                    DBDictionary acLyrDict;
                    acLyrDict = (DBDictionary)tr2.GetObject(acCurDb.NamedObjectsDictionaryId, OpenMode.ForWrite);

                    Autodesk.AutoCAD.DatabaseServices.ObjectId acXrecId = acLyrDict.GetAt("AGE_CS");
                    Xrecord DICA_AGE = (Xrecord)tr2.GetObject(acXrecId, OpenMode.ForRead);

                    COORDINATES.AE_EPSG_DESCRIPTION = "NOT FOUND";
                    ResultBufferEnumerator rbIter = DICA_AGE.Data.GetEnumerator();
                    // Every value in the record overwrites AE_EPSG_CODE, so the last value wins;
                    // an empty record leaves the description at "NOT FOUND".
                    while (rbIter.MoveNext())
                    {
                        TypedValue item = rbIter.Current;
                        COORDINATES.AE_EPSG_CODE = item.Value.ToString();
                        COORDINATES.AE_EPSG_DESCRIPTION = "FOUND";
                    }

                    tr2.Commit();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception) { /* do nothing.*/ }

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new COORDINATES());
            int RET = AGENGINE._coordinatesRet.RETURN; //se clicou em EXECUTAR =1
            if (RET == 1)
            {
                // The dialog's choice is split on tabs; the text before the first tab and the text
                // after it, trimmed of spaces, are saved, so the string needs at least one tab or
                // the index 1 lookup throws.
                Gravar_Sistema_Coordenadas(AGENGINE._coordinatesRet.CoordinateSys.Split('\t')[0].Trim(' '), AGENGINE._coordinatesRet.CoordinateSys.Split('\t')[1].Trim(' '));
            }
            else if (RET == 2)
            {
                // RET 2 imports the KML file path chosen in the dialog instead of saving a
                // coordinate system.
                aeKmlIn(AGENGINE._coordinatesRet.CoordKMLFile);
            }
            // The static description is reset so that the next run shows "FOUND" only if the
            // record is read again.
            COORDINATES.AE_EPSG_DESCRIPTION = "NOT FOUND";

            return;
        }

        /// <summary>
        /// Stores an Xrecord with a group 70 integer and a text value under the "AGENGINE" key of
        /// the named objects dictionary, then reads the "AGE_CS" record and writes each of its
        /// values, with its type code, to the command line.
        /// </summary>
        public void WriteToNOD()
        {
            //working database
            AcadDocument doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;

            try
            {
                using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
                {
                    DBDictionary acLyrDict;
                    acLyrDict = (DBDictionary)tr.GetObject(acCurDb.NamedObjectsDictionaryId, OpenMode.ForWrite);

                    // Create our new Xrecord object
                    Xrecord acXrec = new Xrecord();

                    // Create an array of TypedValues
                    acXrec.Data = new ResultBuffer(new TypedValue(70, 1234), new TypedValue((int)DxfCode.Text, "EPSG1234"));

                    // Add the new Xrecord to the NOD
                    acLyrDict.SetAt("AGENGINE", acXrec);
                    // SetAt replaces any entry already stored under "AGENGINE", and the new
                    // Xrecord must also be registered with the transaction to persist.
                    tr.AddNewlyCreatedDBObject(acXrec, true);

                    //ler
                    ObjectId acXrecId = acLyrDict.GetAt("AGE_CS");

                    Xrecord DICA_AGE =
                      (Xrecord)tr.GetObject(acXrecId, OpenMode.ForRead);

                    ResultBufferEnumerator rbIter =
                      DICA_AGE.Data.GetEnumerator();

                    while (rbIter.MoveNext())
                    {
                        TypedValue item = rbIter.Current;
                        ed.WriteMessage("===== OUR DATA: " + item.TypeCode.ToString() + ". " + item.Value);
                    }
                    // Commit is reached only if "AGE_CS" was found and read; otherwise the
                    // exception leaves the transaction uncommitted, and the "AGENGINE" record
                    // written above is discarded as well.
                    tr.Commit();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception) { /* do nothing.*/ }
        }

        //BOTAO SOBRE O JALVAVIK
        [CommandMethod("GOABO")]
        public void aeAbout()
        {
            //Check License
            if (!Teltano.LicenseSystem.CheckLogin())
                return; //nao tem licença valida, então so abre o gestor de licenças, não faz nada

            AcadDocument doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = doc.Database; //working database
            Editor acEd = doc.Editor;

            // The release text is stored in a LISP symbol of the document and read back to build
            // the label the About dialog shows.
            doc.SetLispSymbol("#EZK_RELEASE_DATE", "24/04/2024");
            ABOUT.EZK_RELEASE = "JALVAVIK EZ [" + doc.GetLispSymbol("#EZK_RELEASE_DATE").ToString() + "]";

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new ABOUT());
            // If the language chosen in the dialog differs from the current one, a LISP call that
            // switches menus is queued with the chosen language.
            if (ABOUT.IDIOMAEZ != ABOUT.IDIOMAATUAL)
            {
                //Load toolbars and menus according to language
                doc.SendStringToExecute("(troca_menu_ez \"" + ABOUT.IDIOMAEZ + "\") ", false, false, false);
            }
            // The update check is queued on every run; queued strings execute in the editor after
            // this command returns.
            doc.SendStringToExecute("(c:checkupdez) ", false, false, false);
        }
    }
}
