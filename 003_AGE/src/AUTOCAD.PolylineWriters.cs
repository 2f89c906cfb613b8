/*
 * Turns point lists and attribute lists into AutoCAD drawing objects, and hosts several drawing
 * commands. Each polyline builder opens a transaction on the active document's database, appends a
 * new lightweight polyline to model space with its own mix of layer, color, width, elevation and
 * closure settings, commits, and returns the new ObjectId; it returns ObjectId.Null when it gets
 * fewer than two points or any exception is thrown. Other static helpers build a two-column stats
 * table at a point the user picks, and an object data table definition whose field types follow
 * the runtime types of attribute values. Each command first checks the login and returns if it
 * fails. The isolation command works directly on the selection; the others show a modal dialog and
 * then dispatch on a return code that the dialog leaves in a shared engine object.
 */
using Autodesk.AutoCAD.EditorInput;
using AGE;
using AG;
using AGI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Constants;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

using Teltano.GeoAPI;
using Teltano.MapAPI;
using NetTopologySuite.Geometries;
using Environment = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using Table = Autodesk.AutoCAD.DatabaseServices.Table;
using Autodesk.AutoCAD.Colors;
using AGK_Translation_Loader;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        ///  Metodo que insere legenda de stats
        /// </summary>
        public static void InserirLegendaStats(List<String> TABELA)
        {
            // Works on whichever document is active and asks the user for the table's insertion
            // point; if the prompt is cancelled, nothing is created.
            var docObj = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = docObj.Database;
            var ptResult = docObj.Editor.GetPoint(I18n.TXT("@GOFARM_string12"));
            if (ptResult.Status == PromptStatus.OK)
            {
                Table tb = new Table();
                tb.TableStyle = db.Tablestyle;
                // The row count is set from the list length before any text is parsed: 7 strings
                // give a table that starts with 5 rows. The loop below then addresses one row per
                // newline-separated line of the joined text.
                tb.NumRows = TABELA.Count - 2;
                tb.NumColumns = 2;
                tb.SetRowHeight(5);
                tb.SetColumnWidth(0, 40);
                tb.SetColumnWidth(1, 25);
                tb.Position = ptResult.Value;
                tb.SetTextHeight(0, 0, 1);
                tb.SetAlignment(0, 0, CellAlignment.MiddleCenter);
                // The entries are joined with no separator, so row breaks come only from '\n'
                // characters inside the strings. For example, ["Area\t12\n", "Total\n"] joins to
                // "Area\t12\nTotal\n", and the split gives "Area\t12", "Total" and a trailing
                // empty string.
                String LISTA = "";
                for (int i = 0; i < TABELA.Count; i++)
                {
                    LISTA += TABELA[i];
                }
                String[] Lista = LISTA.Split('\n');
                for (int k = 0; k < Lista.Length; k++)
                {
                    // Each row gets text height 1, with the label column left-aligned and the
                    // value column centered, before any text is written.
                    tb.SetTextHeight(k, 0, 1);
                    tb.SetTextHeight(k, 1, 1);
                    tb.SetAlignment(k, 0, CellAlignment.MiddleLeft);
                    tb.SetAlignment(k, 1, CellAlignment.MiddleCenter);
                    // Splits a row on tabs and keeps only the trimmed, non-blank pieces, so
                    // repeated tabs add no empty cells: "Area\t\t12 " becomes ["Area", "12"] and
                    // fills columns 0 and 1.
                    String[] StatsL = Lista[k].Split('\t');
                    List<String> Sts = new List<string>();
                    for (int i = 0; i < StatsL.Length; i++)
                    {
                        if (StatsL[i].Trim() != "") { Sts.Add(StatsL[i].Trim()); }
                    }
                    for (int i = 0; i < Sts.Count; i++)
                    {
                        tb.SetTextString(k, i, Sts[i]);
                    }
                    // A row with fewer than two values, such as a title or an empty trailing line,
                    // is merged across both columns. It is then centered and given text height 1.5
                    // so it stands apart from the data rows.
                    if (Sts.Count < 2)
                    {
                        CellRange cr = CellRange.Create(tb, k, 0, k, 1);
                        tb.MergeCells(cr);
                        tb.SetAlignment(k, 0, CellAlignment.MiddleCenter);
                        tb.SetTextHeight(k, 0, 1.5);
                    }
                }
                // Layout is computed after all cell text, heights and merges are set and before
                // the table goes into the database, so the appended entity already has its final
                // size.
                tb.GenerateLayout();
                using (Transaction acTrans = db.TransactionManager.StartTransaction())
                {
                    BlockTable acBlkTbl = (BlockTable)acTrans.GetObject(db.BlockTableId, OpenMode.ForRead);
                    // Model space is opened for write because the table is appended there.
                    // AddNewlyCreatedDBObject hands the new table to the transaction, so Commit
                    // makes it part of the drawing.
                    BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    acBlkTblRec.AppendEntity(tb);
                    acTrans.AddNewlyCreatedDBObject(tb, true);
                    acTrans.Commit();
                }
            }
        }

        /// <summary>
        /// Executa a ferramente de isolamento pela layer
        /// </summary>
        [CommandMethod("GOISO")]
        public void aeIsolate()
        {
            // Without a valid login the command returns before touching the document.
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }

            // Get the current document and database
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Environment.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            try
            {

                acEd.WriteMessage(I18n.TXT("@GOFARM_string4"));


                // The selection filter accepts only entities whose DXF start type is LWPOLYLINE,
                // so the user can pick nothing else.
                TypedValue[] valTypPoly = new TypedValue[1];
                valTypPoly.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter filtroPoly = new SelectionFilter(valTypPoly);
                PromptSelectionResult psrPoly = acEd.GetSelection(filtroPoly);
                List<string> ListaLayers = new List<string>();
                //Lista polylines selecionadas

                ObjectIdCollection LISTAgerada = new ObjectIdCollection();

                if (psrPoly.Status == PromptStatus.OK)
                {

                    SelectionSet selSetPoly = psrPoly.Value;

                    using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                    {

                        try
                        {
                            // Each selected polyline's layer is collected once, giving the set of
                            // layers to isolate within.
                            for (int i = 0; i < selSetPoly.Count; i++)
                            {
                                //Id da polyline selecionada
                                ObjectId id = selSetPoly.GetObjectIds()[i];
                                Polyline PL = acTrans.GetObject(id, OpenMode.ForRead) as Polyline;
                                LISTAgerada.Add(id);
                                if (PL != null)
                                {
                                    if (!ListaLayers.Contains(PL.Layer))
                                    {
                                        ListaLayers.Add(PL.Layer);
                                    }
                                }

                            }


                            //Selecionar Layers em comum

                            TypedValue[] valTyp = new TypedValue[ListaLayers.Count + 2];
                            // Builds an OR filter around one LayerName test per collected layer,
                            // so the array needs two extra slots for the opening and closing
                            // operators. With layers A and B it holds [<or, A, B, or>].
                            valTyp.SetValue(new TypedValue((int)DxfCode.Operator, "<or"), 0);
                            for (int i = 1; i <= ListaLayers.Count; i++)
                            {
                                valTyp.SetValue(new TypedValue((int)DxfCode.LayerName, ListaLayers[i - 1]), i);
                            }
                            valTyp.SetValue(new TypedValue((int)DxfCode.Operator, "or>"), ListaLayers.Count + 1);


                            SelectionFilter filtroLAY = new SelectionFilter(valTyp);
                            // SelectAll scans the whole drawing on those layers without prompting
                            // the user again.
                            PromptSelectionResult psrLinhas = acEd.SelectAll(filtroLAY);
                            if (psrLinhas.Status == PromptStatus.OK)
                            {

                                SelectionSet selSettodos = psrLinhas.Value;
                                for (int i = 0; i < selSettodos.Count; i++)
                                {
                                    //Id da polyline selecionada
                                    ObjectId id = selSettodos.GetObjectIds()[i];
                                    // Any polyline on the collected layers that the user did not
                                    // pick is erased, not hidden, so isolation changes the drawing
                                    // itself. It is opened ForWrite because Erase needs write
                                    // access.
                                    Polyline PL = acTrans.GetObject(id, OpenMode.ForWrite) as Polyline;
                                    if (PL != null)
                                    {
                                        if (!LISTAgerada.Contains(id))
                                        {
                                            PL.Erase();
                                        }
                                    }

                                }
                            }

                            // All erasures happen inside one transaction, so they are kept
                            // together on Commit.
                            acTrans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception e)
                        {
                            // On an AutoCAD runtime error the message is shown and the transaction
                            // aborted, so none of the erasures made so far are kept.
                            MessageBox.Show(e.Message.ToString());
                            acTrans.Abort();
                        }
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {

            }
        }

        [CommandMethod("k60ROA")]
        public void aeRoads()
        {
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }

            try
            {
                // The modal dialog blocks until closed and leaves its choice and settings in
                // AGENGINE._roadsRet. RETURN 1 creates roads, 2 joins fields, and any other value
                // does nothing.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new ROADS());
                switch (AGENGINE._roadsRet.RETURN)
                {
                    case 1:
                        create_roads(AGENGINE._roadsRet.RoadWidth, AGENGINE._roadsRet.RoadKeep, AGENGINE._roadsRet.RoadDel);
                        break;
                    case 2:
                        join_fields(AGENGINE._roadsRet.RoadWidth, AGENGINE._roadsRet.RoadKeep);
                        break;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }
                
        /// <summary>
        /// Executa a ferramenta de sulcos
        /// </summary>
        [CommandMethod("k60FUR")]
        public void aeFurrows()
        {
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            // aechk runs after the login check and before the dialog is shown.
            aechk();
            try
            {
                // The layer named by AGENGINE.LAY_COVERED is passed to Congelar_Layer with true
                // both before the dialog and after the chosen tool has run.
                Congelar_Layer(AGENGINE.LAY_COVERED, true);
                //executa ferramenta de furradas

                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new FURROWS());

                // The dialog's RETURN picks the tool: 1 furrows the area with the full set of
                // spacing, crop, rounding and alignment settings, 2 draws crop lines, and 3 builds
                // headlands. Any other value skips straight to the second Congelar_Layer call.
                switch (AGENGINE._furrowsRet.RETURN)
                {
                    case 1:
                        furrowing_area(AGENGINE._furrowsRet.FurrowsSpc, AGENGINE._furrowsRet.CropIncluded, AGENGINE._furrowsRet.CropQtdLin, AGENGINE._furrowsRet.CropSpc, AGENGINE._furrowsRet.MinVertSpc, AGENGINE._furrowsRet.Round, AGENGINE._furrowsRet.CarrSpc, AGENGINE._furrowsRet.Confirm, AGENGINE._furrowsRet.Alignment,AGENGINE._furrowsRet.AdjOnly);
                        break;
                    case 2:
                        crop_lines(AGENGINE._furrowsRet.CropQtdLin, AGENGINE._furrowsRet.CropSpc, AGENGINE._furrowsRet.Round);
                        break;
                    case 3:
                        headlands(AGENGINE._furrowsRet.HeadLandsQtdLin, AGENGINE._furrowsRet.FurrowsSpc, AGENGINE._furrowsRet.CropIncluded, AGENGINE._furrowsRet.CropQtdLin, AGENGINE._furrowsRet.CropSpc, AGENGINE._furrowsRet.Round);
                        break;
                }
                Congelar_Layer(AGENGINE.LAY_COVERED, true);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }


        /// <summary>
        /// Executa a ferramenta de suavizaçao
        /// </summary>
        [CommandMethod("GOSMO")]
        public void aeSmoothings()
        {
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }

            // The smoothing dialog is shown again and again until a branch clears FER. RETURN 0
            // (close) and 1 (smooth) end the loop. Curve analysis (2) and clearing temporary
            // objects (3) reopen the dialog, so the user can look at the result and change
            // settings.
            bool FER = true;
            while (FER)
            {
                try
                {
                    //janela de suavização
                    Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new SMOOTHING());
                    switch (AGENGINE._smoothingRet.RETURN)
                    {
                        case 0:
                            FER = false;
                            break;
                        case 1:
                            //suaviza polylines trazidas
                            bezier_spline(AGENGINE._smoothingRet.SpaceSamples, AGENGINE._smoothingRet.MinSpace, AGENGINE._smoothingRet.MaxSpace, AGENGINE._smoothingRet.IncludedAng, 0.6, AGENGINE._smoothingRet.DeleteLines, AGENGINE._smoothingRet.SmoothRegions);
                            FER = false;
                            break;
                        case 2:
                            //analisa curvas 
                            analisar_curvas_piloto(AGENGINE._smoothingRet.MinSpace, AGENGINE._smoothingRet.MaxSpace, AGENGINE._smoothingRet.IncludedAng, AGENGINE._smoothingRet.TurningRadius);
                            FER = true;
                            break;
                        case 3:
                            clear_temp();
                            FER = true;
                            break;
                    }

                }
                catch (Autodesk.AutoCAD.Runtime.Exception e)
                {

                    // An exception does not change FER, so the error is shown and the dialog opens
                    // again.
                    MessageBox.Show(e.ToString());

                }
            }

        }



        /// <summary>
        /// Adds an open polyline in list order, with zero bulge and zero width at every vertex,
        /// setting only its color. Layer and other properties keep the defaults of a new Polyline.
        /// Returns ObjectId.Null for fewer than two points or any exception.
        /// </summary>
        public static ObjectId CriaPolilinha(List<Coordinate> Lpts, Color COR)
        {
            var CurDoc = Environment.DocumentManager.MdiActiveDocument;
            var CurDwg = CurDoc.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (Transaction OBJTRAN = CurDwg.TransactionManager.StartTransaction())
                    {
                        var BLOCKTABLE = OBJTRAN.GetObject(CurDwg.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var BLOCKTABLEREC = OBJTRAN.GetObject(BLOCKTABLE[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        // The return sits inside the using block, so ObjectId is read before the
                        // managed wrapper is disposed; by then the transaction has committed the
                        // entity to the database.
                        using (var NEWLINE = new Polyline())
                        {
                            for (int i = 0; i < Lpts.Count; i++)
                            {
                                // Only X and Y are used; any Z in the coordinates is dropped.
                                var TempPt = new Point2d(Lpts[i].X, Lpts[i].Y);
                                NEWLINE.AddVertexAt(i, TempPt, 0, 0, 0);
                            }
                            NEWLINE.Color = COR;
                            BLOCKTABLEREC.AppendEntity(NEWLINE);
                            OBJTRAN.AddNewlyCreatedDBObject(NEWLINE, true);
                            OBJTRAN.Commit();
                            return NEWLINE.ObjectId;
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

        /// <summary>
        /// Creates a polyline on the given layer and color. If its end points nearly meet, it is
        /// closed and the duplicate end point is dropped.
        /// </summary>
        public static ObjectId CriaPolyLayCor(List<Coordinate> Lpts, String LAYER, Color COR, double ESPE)
        {

            var CurDoc = Environment.DocumentManager.MdiActiveDocument;
            var CurDwg = CurDoc.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    bool FECHADA = false;
                    // First and last points closer than 0.01 drawing units count as a closed ring.
                    // The last point is removed from the caller's own list, and the Closed flag
                    // draws the closing segment instead of a duplicate vertex. For example, 5
                    // points whose last repeats the first give 4 vertices and a closed polyline.
                    if (Lpts.First().Distance(Lpts.Last()) < 0.01)
                    {
                        Lpts.RemoveAt(Lpts.Count - 1);
                        FECHADA = true;
                    }
                    using (Transaction OBJTRAN = CurDwg.TransactionManager.StartTransaction())
                    {
                        var BLOCKTABLE = OBJTRAN.GetObject(CurDwg.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var BLOCKTABLEREC = OBJTRAN.GetObject(BLOCKTABLE[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        using (var NEWLINE = new Polyline())
                        {
                            for (int i = 0; i < Lpts.Count; i++)
                            {
                                var TempPt = new Point2d(Lpts[i].X, Lpts[i].Y);
                                NEWLINE.AddVertexAt(i, TempPt, 0, 0, 0);
                            }
                            NEWLINE.Color = COR;
                            NEWLINE.Layer = LAYER;
                            // Width is applied only when positive; zero or negative ESPE leaves
                            // the default width of a new Polyline.
                            if (ESPE > 0)
                            {
                                NEWLINE.ConstantWidth = ESPE;
                            }

                            if (FECHADA)
                            {
                                NEWLINE.Closed = FECHADA;
                            }

                            BLOCKTABLEREC.AppendEntity(NEWLINE);
                            OBJTRAN.AddNewlyCreatedDBObject(NEWLINE, true);
                            OBJTRAN.Commit();
                            return NEWLINE.ObjectId;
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

        /// <summary>
        /// Same as the layer-and-color builder, except that closure is taken directly from FECHADA
        /// with no end-point test, and the point list is never modified.
        /// </summary>
        public static ObjectId CriaPolyLayCorEspe(List<Coordinate> Lpts, String LAYER, Color COR, double ESPE, bool FECHADA)
        {

            var CurDoc = Environment.DocumentManager.MdiActiveDocument;
            var CurDwg = CurDoc.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (Transaction OBJTRAN = CurDwg.TransactionManager.StartTransaction())
                    {
                        var BLOCKTABLE = OBJTRAN.GetObject(CurDwg.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var BLOCKTABLEREC = OBJTRAN.GetObject(BLOCKTABLE[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        using (var NEWLINE = new Polyline())
                        {
                            for (int i = 0; i < Lpts.Count; i++)
                            {
                                var TempPt = new Point2d(Lpts[i].X, Lpts[i].Y);
                                NEWLINE.AddVertexAt(i, TempPt, 0, 0, 0);
                            }
                            NEWLINE.Color = COR;
                            NEWLINE.Layer = LAYER;
                            if (ESPE > 0)
                            {
                                NEWLINE.ConstantWidth = ESPE;
                            }
                            // Assigned whether true or false, so a caller that passes a ring with
                            // repeated end points and FECHADA true gets a zero-length closing
                            // segment.
                            NEWLINE.Closed = FECHADA;
                            BLOCKTABLEREC.AppendEntity(NEWLINE);
                            OBJTRAN.AddNewlyCreatedDBObject(NEWLINE, true);
                            OBJTRAN.Commit();
                            return NEWLINE.ObjectId;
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

        /// <summary>
        /// Metodo que cria polilinha
        /// </summary>
        public static ObjectId CriaPlineLayer(List<Coordinate> Lpts, String LAYER, double WIDTH, bool fechada, double ELEV = 0)
        {


            var CurDoc = Environment.DocumentManager.MdiActiveDocument;
            var CurDwg = CurDoc.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (Transaction OBJTRAN = CurDwg.TransactionManager.StartTransaction())
                    {
                        var BLOCKTABLE = OBJTRAN.GetObject(CurDwg.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var BLOCKTABLEREC = OBJTRAN.GetObject(BLOCKTABLE[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        using (var NEWLINE = new Polyline())
                        {
                            for (int i = 0; i < Lpts.Count; i++)
                            {
                                var TempPt = new Point2d(Lpts[i].X, Lpts[i].Y);
                                NEWLINE.AddVertexAt(i, TempPt, 0, 0, 0);
                            }
                            NEWLINE.Layer = LAYER;
                            NEWLINE.Elevation = ELEV;
                            // Unlike the color builders, WIDTH is always assigned, so 0 sets a
                            // zero constant width.
                            NEWLINE.ConstantWidth = WIDTH;
                            if (fechada)
                            {
                                NEWLINE.Closed = true;
                            }
                            BLOCKTABLEREC.AppendEntity(NEWLINE);
                            OBJTRAN.AddNewlyCreatedDBObject(NEWLINE, true);
                            OBJTRAN.Commit();
                            return NEWLINE.ObjectId;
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

        /// <summary>
        /// Metodo que cria polilinha
        /// </summary>
        public static ObjectId CriaPlineLayerLWT(List<Coordinate> Lpts, String LAYER, double WIDTH, bool fechada, bool LWT, bool MATA, double ELEV = 0)
        {


            var CurDoc = Environment.DocumentManager.MdiActiveDocument;
            var CurDwg = CurDoc.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (Transaction OBJTRAN = CurDwg.TransactionManager.StartTransaction())
                    {
                        var BLOCKTABLE = OBJTRAN.GetObject(CurDwg.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var BLOCKTABLEREC = OBJTRAN.GetObject(BLOCKTABLE[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        using (var NEWLINE = new Polyline())
                        {
                            for (int i = 0; i < Lpts.Count; i++)
                            {
                                var TempPt = new Point2d(Lpts[i].X, Lpts[i].Y);
                                NEWLINE.AddVertexAt(i, TempPt, 0, 0, 0);
                            }
                            NEWLINE.Layer = LAYER;
                            NEWLINE.Elevation = ELEV;
                            NEWLINE.ConstantWidth = WIDTH;
                            // LWT picks lineweight 0.50 mm; otherwise lineweight 0 is set
                            // explicitly rather than left at the default.
                            if (LWT)
                            {
                                NEWLINE.LineWeight = LineWeight.LineWeight050;
                            }
                            else
                            {
                                NEWLINE.LineWeight = LineWeight.LineWeight000;
                            }

                            // MATA sets the fixed color index 240; without it, the color keeps the
                            // default of a new Polyline.
                            if (MATA)
                            {
                                NEWLINE.ColorIndex = 240;
                            }
                            if (fechada)
                            {
                                NEWLINE.Closed = true;
                            }
                            BLOCKTABLEREC.AppendEntity(NEWLINE);
                            OBJTRAN.AddNewlyCreatedDBObject(NEWLINE, true);
                            OBJTRAN.Commit();
                            return NEWLINE.ObjectId;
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



        /// <summary>
        /// Builds one object data field per attribute, named after it, in list order, with index as
        /// its position. The field type is chosen from the runtime type of that attribute's current
        /// value, then the table is registered in the active Map project under TableName.
        /// </summary>
        public static void CriaODTable(List<Teltano.GeoAPI.Attribute> ATTS, String TableName)
        {

            MapApplication Application = HostMapApplicationServices.Application;
            FieldDefinitions Deffi;
            Deffi = Application.ActiveProject.MapUtility.NewODFieldDefinitions();
            int index = 0;
            foreach (var ATT in ATTS)
            {
                // With a null Value, each ?. comparison is false, so the attribute falls through
                // to the final else and becomes a character field.
                if (ATT.Value?.GetType() == typeof(String))
                {
                    Deffi.Add(ATT.Name, ATT.Name, DataType.Character, index);
                }
                else if (ATT.Value?.GetType() == typeof(double))
                {
                    Deffi.Add(ATT.Name, ATT.Name, DataType.Real, index);
                }
                else if (ATT.Value?.GetType() == typeof(Int32) || ATT.Value?.GetType() == typeof(Int64) || ATT.Value?.GetType() == typeof(Int16) || ATT.Value?.GetType() == typeof(byte))
                {
                    // An Int64 above Int32.MaxValue becomes a character field. The test uses only
                    // this one value: Int64 5000000000 gives Character, while Int64 42 gives
                    // Integer even if larger values come later.
                    if (ATT.Value?.GetType() == typeof(Int64) && (Int64)ATT.Value > Int32.MaxValue)
                    {
                        Deffi.Add(ATT.Name, ATT.Name, DataType.Character, index);
                    }
                    else
                    {
                        Deffi.Add(ATT.Name, ATT.Name, DataType.Integer, index);
                    }
                }
                else
                {
                    Deffi.Add(ATT.Name, ATT.Name, DataType.Character, index);
                }
                // The position grows by one per attribute, whichever branch ran, so field order
                // always matches the list order.
                index = index + 1;
            }
            Application.ActiveProject.ODTables.Add(TableName, Deffi, "AgroCAD Data", true);
        }

        /// <summary>
        /// Cria linha no autocad
        /// </summary>
        public static ObjectId CriaPL(List<List<double>> Lpts, string LAYER, bool fechada)
        {
            var CurDoc = Environment.DocumentManager.MdiActiveDocument;
            var CurDwg = CurDoc.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (Transaction OBJTRAN = CurDwg.TransactionManager.StartTransaction())
                    {
                        var BLOCKTABLE = OBJTRAN.GetObject(CurDwg.BlockTableId, OpenMode.ForRead) as BlockTable;
                        var BLOCKTABLEREC = OBJTRAN.GetObject(BLOCKTABLE[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        using (var NEWLINE = new Polyline())
                        {
                            for (int i = 0; i < Lpts.Count; i++)
                            {
                                var TempPt = new Point2d(Lpts[i][0], Lpts[i][1]);
                                NEWLINE.AddVertexAt(i, TempPt, 0, 0, 0);
                            }
                            // Elevation comes only from the first point, when it has exactly three
                            // values and a positive Z; otherwise it is 0. [[1,2,5],[3,4,7]] gives
                            // elevation 5, while [[1,2,-3],...] or two-value points give 0. Z
                            // values of later points are never read.
                            double ELEV = 0.0d;
                            if (Lpts[0].Count == 3)
                            {
                                if (Lpts[0][2] > 0)
                                {
                                    ELEV = Lpts[0][2];
                                }
                            }
                            NEWLINE.Elevation = ELEV;
                            NEWLINE.Layer = LAYER;
                            if (fechada)
                            {
                                NEWLINE.Closed = true;
                            }
                            BLOCKTABLEREC.AppendEntity(NEWLINE);
                            OBJTRAN.AddNewlyCreatedDBObject(NEWLINE, true);
                            OBJTRAN.Commit();
                            return NEWLINE.ObjectId;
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
    }
}
