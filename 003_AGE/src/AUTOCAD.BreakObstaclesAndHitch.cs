/*
 * Registers six AutoCAD commands on the partial AUTOCAD class: GOBRX splits polylines into pieces
 * returned by AGENGINE, GOOBT draws obstacle results along a path, GOXAT exports block attributes
 * to CSV, GOAGX dispatches a manager dialog, GOHIT draws one AGE_HINGED_PATH result per polyline,
 * and GOMAT applies dialog settings to a preselection. Each command checks
 * LicenseSystem.CheckLogin and stops when it fails. The geometry commands copy LWPOLYLINE vertices
 * into NetTopologySuite Coordinate lists, pass them to AGENGINE, and draw the results inside one
 * transaction. Dialog-driven commands read the user's choice from a static AGENGINE result object
 * after ShowModalDialog returns.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using System.IO;
using AGENGINE_UTILS;
using AGK_Translation_Loader;
using Teltano;

namespace AGE
{
    public partial class AUTOCAD
    {
        //------------ GI_BREAX ------------------
        [CommandMethod("GOBRX")]
        public void break_and_extend()
        {
            // Returns without any prompt when CheckLogin reports false; every command in this
            // class begins with this same check.
            if (!LicenseSystem.CheckLogin())
            {
                return;
            }
            // The modal dialog must close before the next line, because the mode and parameters
            // are then read from the static AGENGINE._breaxtendRet; any RETURN other than 1 or 2
            // leaves the command with nothing to do.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new BREAXTEND());
            int message = AGENGINE._breaxtendRet.RETURN;
            if (message == 1)  // opção comprimento e ângulo
            {
                // These three values are passed unchanged, in this order, to AGE_EXTEND_HEADLANDS
                // below.
                double minang = AGENGINE._breaxtendRet.MINANG;
                double minlen = AGENGINE._breaxtendRet.MINLEN;
                double medExt = AGENGINE._breaxtendRet.MEDEXT;

                Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Editor acEditor = acDoc.Editor;
                Database acCurDb = acDoc.Database;

                try
                {
                    acEditor.WriteMessage(I18n.TXT("@BREAXTEND_string1"));

                    // Filtering on DXF entity type LWPOLYLINE means only lightweight polylines can
                    // be picked, and in this mode any number of them can be picked.
                    TypedValue[] acTypValAr = new TypedValue[1];
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                    SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                    PromptSelectionResult acSSPrompt = acEditor.GetSelection(acSelFtr);
                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        SelectionSet acSSet;
                        acSSet = acSSPrompt.Value;
                        // One transaction covers all selected polylines, so the new pieces and
                        // erasures for all of them are committed together, or all rolled back by
                        // Abort if an AutoCAD exception is raised.
                        Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                        using (acTrans)
                        {
                            try
                            {
                                List < List<NetTopologySuite.Geometries.Coordinate>> allClusters = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                                List<string> allLayers = new List<string>();
                                for (int i = 0; i < acSSet.Count; i++)
                                {
                                    ObjectId objId = acSSet.GetObjectIds()[i];
                                    // The as-cast relies on the LWPOLYLINE filter so that every
                                    // picked object opens as a Polyline.
                                    Autodesk.AutoCAD.DatabaseServices.Polyline polyln = acTrans.GetObject(objId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                    List<NetTopologySuite.Geometries.Coordinate> coords = new List<NetTopologySuite.Geometries.Coordinate>();
                                    // Only the 2D vertex positions are copied; bulges and
                                    // elevation are not carried over, and no closing vertex is
                                    // appended even for closed polylines, unlike GOHIT.
                                    for (int v = 0; v < polyln.NumberOfVertices; ++v)
                                    {
                                        coords.Add(new NetTopologySuite.Geometries.Coordinate(polyln.GetPoint2dAt(v).X, polyln.GetPoint2dAt(v).Y));
                                    }
                                    List<List<NetTopologySuite.Geometries.Coordinate>> clusters = AGENGINE.AGE_EXTEND_HEADLANDS(coords, minang, minlen, medExt);
                                    // The original is replaced only when it splits into two or
                                    // more clusters; with zero or one cluster it is left as it
                                    // was. For example, clusters of 5, 1 and 4 points give two new
                                    // polylines, the 1-point cluster is dropped, and the original
                                    // is erased.
                                    if (clusters.Count > 1)
                                    {
                                        foreach (List<NetTopologySuite.Geometries.Coordinate> cluster in clusters)
                                        {
                                            if (cluster.Count > 1)
                                            {
                                                // Each new polyline takes the original's layer; the
                                                // remaining arguments are fixed constants.
                                                CriaPlineLayerLWT(cluster, polyln.Layer, 0.0, false, false, false, 0.0);
                                            }
                                        }
                                        polyln.Erase(); // apaga o contorna
                                    }
                                }
                                // Save the new object to the database.
                                acTrans.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                // Shows the AutoCAD exception text and rolls back everything done
                                // in this transaction; other exception types are not caught here.
                                MessageBox.Show(ex.Message.ToString());
                                acTrans.Abort();
                            }                            
                        }
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception) { }
            }

            // Interactive mode uses one polyline plus points picked by the user instead of the
            // angle and length thresholds.
            if (message == 2)  // opção interativo
            {
                double medExt = AGENGINE._breaxtendRet.MEDEXT; // medida de extensão

                Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.EditorInput.Editor acEditor = acDoc.Editor;
                Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;

                try
                {
                    acEditor.WriteMessage(I18n.TXT("@0095_$001"));

                    TypedValue[] acTypValAr = new TypedValue[1];
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                    SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                    PromptSelectionOptions acPSNoption = new PromptSelectionOptions();
                    // SingleOnly ends selection after the first pick, which matches the
                    // transaction below reading only element 0.
                    acPSNoption.SingleOnly = true;
                    PromptSelectionResult acSSPrompt = acEditor.GetSelection(acPSNoption, acSelFtr);

                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        SelectionSet acSSet;
                        acSSet = acSSPrompt.Value;
                        //ponto de inserção para eixo de impacto
                        List<NetTopologySuite.Geometries.Coordinate> ErPoint = new List<NetTopologySuite.Geometries.Coordinate>();
                        List<ObjectId> ErPointID = new List<ObjectId>();  // ler interativo os pontos do Erro de circunferência e os descarta
                        // Collects points until GetPoint returns any status other than OK; because
                        // AllowNone is set, pressing Enter ends the loop, and Esc ends it as well.
                        // Each accepted point is stored in ErPoint and also drawn as a marker
                        // point, whose id is kept so the marker can be erased later.
                        while (true)
                        {
                            NetTopologySuite.Geometries.Coordinate ponto = new NetTopologySuite.Geometries.Coordinate(0, 0);

                            PromptPointResult PPoint;
                            PromptPointOptions pPtOpts = new PromptPointOptions("");
                            pPtOpts.Message = I18n.TXT("@AGENGINE_041");//"\nTaskline - Ponto de Inserção: ";
                            pPtOpts.AllowNone = true;

                            PPoint = acDoc.Editor.GetPoint(pPtOpts);
                            if (PPoint.Status != PromptStatus.OK)
                            {
                                break;
                            }
                            ponto = new NetTopologySuite.Geometries.Coordinate(PPoint.Value.X, PPoint.Value.Y);
                            ErPoint.Add(ponto);
                            ObjectId objId = CriaPonto(new Autodesk.AutoCAD.Geometry.Point3d(ponto.X, ponto.Y, 0.0));
                            // CriaPonto can hand back ObjectId.Null; such markers are not tracked,
                            // so they are not erased below.
                            if (objId != ObjectId.Null)
                            {
                                ErPointID.Add(objId);
                            }
                        };

                        // When no points were picked, nothing is opened or changed and the
                        // selected polyline stays as it was.
                        if (ErPoint.Count > 0)
                        {
                            Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                            using (acTrans)
                            {
                                try
                                {
                                    ObjectId objId = acSSet.GetObjectIds()[0];
                                    Autodesk.AutoCAD.DatabaseServices.Polyline polyln = acTrans.GetObject(objId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                    List<NetTopologySuite.Geometries.Coordinate> coords = new List<NetTopologySuite.Geometries.Coordinate>();
                                    for (int v = 0; v < polyln.NumberOfVertices; ++v)
                                    {
                                        coords.Add(new NetTopologySuite.Geometries.Coordinate(polyln.GetPoint2dAt(v).X, polyln.GetPoint2dAt(v).Y));
                                    }
                                    // Passes the full list of picked points together with the
                                    // extension measure; the minimum angle and length from the
                                    // dialog are not used in this mode.
                                    List<List<NetTopologySuite.Geometries.Coordinate>> clusters = AGENGINE.AGE_EXTEND_HEADLANDS_AT_POINTS(coords, ErPoint, medExt);
                                    // Unlike option 1, a single returned cluster is enough to
                                    // replace the original, and only an empty result keeps it;
                                    // clusters with fewer than two points are still skipped.
                                    if (clusters.Count > 0)
                                    {
                                        foreach (List<NetTopologySuite.Geometries.Coordinate> cluster in clusters)
                                        {
                                            if (cluster.Count > 1)
                                            {
                                                CriaPlineLayerLWT(cluster, polyln.Layer, 0.0, false, false, false, 0.0);
                                            }
                                        }
                                        polyln.Erase(); // apaga o contorna
                                    }

                                    // apaga pontos acessórios
                                    foreach (ObjectId id in ErPointID)
                                    {                                        
                                        // Marker cleanup shares the transaction with the
                                        // replacement, so both are committed together; the as-cast
                                        // with its null check skips any id that does not open as a
                                        // DBPoint.
                                        DBPoint pt = acTrans.GetObject(id, OpenMode.ForWrite) as DBPoint;
                                        if (pt != null) pt.Erase();
                                    }
                                    // Save the new object to the database.
                                    acTrans.Commit();
                                }
                                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                                {
                                    MessageBox.Show(ex.Message.ToString());
                                    acTrans.Abort();
                                }
                                
                            }
                        }
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception) { }
            }
        }         
        //------------ AEOBT --- teste ----------------
        [CommandMethod("GOOBT")]
        public void obstacles_temp()
        {
            if (!LicenseSystem.CheckLogin())
            {
                return;
            }
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor acEditor = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            try
            {
                // Construct the first selection filter
                acEditor.WriteMessage("\nSelecione as polilinhas dos obstáculos: ");
                // Obstacles and path are picked in two separate selections with the same
                // LWPOLYLINE filter, and the obstacle set may hold many polylines.
                TypedValue[] acTypValAr = new TypedValue[1];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                PromptSelectionResult acSSPrompt = acEditor.GetSelection(acSelFtr);
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    // Construct the second selection filter
                    SelectionSet acSSet = acSSPrompt.Value;
                    acEditor.WriteMessage("\nSelecione a polilinha do caminho: ");
                    TypedValue[] filterlist2 = new TypedValue[1];
                    filterlist2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                    SelectionFilter filter2 = new SelectionFilter(filterlist2);
                    // This second selection is not limited to one object; only its first id is
                    // used below.
                    PromptSelectionResult PathSS = acEditor.GetSelection(filter2);
                    if (PathSS.Status == PromptStatus.OK)
                    {
                        // Convert the second selection set
                        SelectionSet Path = PathSS.Value;
                        //receptor
                        PromptPointResult result;
                        PromptPointOptions opts = new PromptPointOptions("");
                        opts.Message = "\nClique no lado desejado: ";
                        opts.AllowNone = false;

                        // The clicked side point is converted to a Coordinate and passed as it is
                        // to AGE_OBSTACLES_EXTRA, together with the radius.
                        result = acDoc.Editor.GetPoint(opts);
                        if (result.Status == PromptStatus.OK)
                        {
                            Autodesk.AutoCAD.Geometry.Point3d pt = result.Value;
                            NetTopologySuite.Geometries.Coordinate ponto = new NetTopologySuite.Geometries.Coordinate(pt.X, pt.Y);

                            // The radius defaults to 1.5 when the user presses Enter, and zero and
                            // negative values are rejected.
                            PromptDistanceOptions DistOpts = new PromptDistanceOptions("Raio: ");
                            DistOpts.DefaultValue = 1.5;
                            DistOpts.UseDefaultValue = true;
                            DistOpts.AllowZero = false;
                            DistOpts.AllowNegative = false;

                            PromptDoubleResult RaioAreaInsert = acEditor.GetDistance(DistOpts);
                            if (RaioAreaInsert.Status == PromptStatus.OK)
                            {
                                double raio = RaioAreaInsert.Value;

                                // Start a transaction
                                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                                using (acTrans)
                                {
                                    // processa o recorrido efetivo
                                    try
                                    {
                                        // The path is read once and reused for every obstacle; its
                                        // vertices are taken as an open line, with no closing
                                        // point added.
                                        ObjectId objId = Path.GetObjectIds()[0];
                                        Autodesk.AutoCAD.DatabaseServices.Polyline path = acTrans.GetObject(objId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                        List<NetTopologySuite.Geometries.Coordinate> pathCoords = new List<NetTopologySuite.Geometries.Coordinate>();
                                        for (int v = 0; v < path.NumberOfVertices; ++v)
                                        {
                                            pathCoords.Add(new NetTopologySuite.Geometries.Coordinate(path.GetPoint2dAt(v).X, path.GetPoint2dAt(v).Y));
                                        }

                                        // processa os obstáculos
                                        for (int i = 0; i < acSSet.Count; i++)
                                        {
                                            ObjectId objId2 = acSSet.GetObjectIds()[i];
                                            Autodesk.AutoCAD.DatabaseServices.Polyline obstacle = acTrans.GetObject(objId2, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                            List<NetTopologySuite.Geometries.Coordinate> obstacleCoords = new List<NetTopologySuite.Geometries.Coordinate>();
                                            for (int v = 0; v < obstacle.NumberOfVertices; ++v)
                                            {
                                                obstacleCoords.Add(new NetTopologySuite.Geometries.Coordinate(obstacle.GetPoint2dAt(v).X, obstacle.GetPoint2dAt(v).Y));
                                            }
                                            // Repeats the first vertex so the ring ends where it
                                            // starts, as closed NetTopologySuite rings require: a
                                            // square with corners (0,0),(1,0),(1,1),(0,1) becomes
                                            // five coordinates ending at (0,0). A polyline whose
                                            // last vertex already equals its first gets a repeated
                                            // point.
                                            obstacleCoords.Add(obstacleCoords[0]); // o primeiro ponto tem que fechar

                                            // The result is a tuple: Item1 holds multi-part lines
                                            // and Item2 holds single points, and both are drawn
                                            // for each obstacle in turn.
                                            var results = AGENGINE.AGE_OBSTACLES_EXTRA(obstacleCoords, pathCoords, raio, ponto);

                                            List<List<NetTopologySuite.Geometries.Coordinate>> intersectionsAccess = results.Item1;
                                            List<NetTopologySuite.Geometries.Coordinate> intersectionsAccessOpen = results.Item2;
                                            //desenha os eixos de impacto
                                            foreach (List<NetTopologySuite.Geometries.Coordinate> InsPath in intersectionsAccess)
                                            { // laço nas multi-partes
                                                if (InsPath.Count > 1)
                                                {
                                                    // Lines are drawn on layer "0" in ACI colour 1
                                                    // (red), whatever the obstacle's layer; parts with a
                                                    // single point are skipped.
                                                    CriaPolyLayCor(InsPath, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1), 0);
                                                }
                                            }
                                            //desenha os pontos de impacto
                                            foreach (NetTopologySuite.Geometries.Coordinate PT in intersectionsAccessOpen)
                                            {
                                                // The id returned by CriaPonto is not kept, so these
                                                // points remain in the drawing after the command.
                                                CriaPonto(new Autodesk.AutoCAD.Geometry.Point3d(PT.X, PT.Y, 0));
                                            }
                                        }
                                        // "Abort" aborta quaisquer operações que tenham sido realizadas desde o instante em que a transação foi iniciada
                                        // para isto, cada operação deve ser capaz de gravar suas ações na memória para que possam ser desfeitas posteriormente
                                        acTrans.Commit();// grava as alterações feitas no banco de dados
                                    }

                                    // Se um Exception for alançada, então a trnasação abortará todas as ações que compõem o bloco 
                                    // "try" no trecho de codigo corrente
                                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                                    {
                                        // Only AutoCAD exceptions are shown and rolled back here;
                                        // the outer catch silently absorbs those raised by the
                                        // prompts before the transaction.
                                        MessageBox.Show(ex.Message.ToString());
                                        acTrans.Abort();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception) { }
        }        

        //------------ AEXAT ---exportar atributos bloco----------------
        [CommandMethod("GOXAT")]
        public void aeGOXAT()
        {
            if (!LicenseSystem.CheckLogin())
            {
                return;
            }
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            // The transaction is started on the working database before any prompt, and the
            // finally block disposes it on every exit path, including the early return when the
            // selection is cancelled.
            Transaction tr = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            try
            {
                // Only allow block references in the selection set
                SelectionFilter acSelFtr = new SelectionFilter(
                    new TypedValue[] { new TypedValue((int)DxfCode.Start, "INSERT") });
                // Request for objects to be selected in the drawing area
                PromptSelectionOptions pOpts = new PromptSelectionOptions();
                // Only INSERT entities (block references) pass the filter, and any number of them
                // may be picked.
                pOpts.MessageForAdding = "Select block references: ";
                PromptSelectionResult acSSPrompt = acEd.GetSelection(pOpts, acSelFtr);

                if (acSSPrompt.Status != PromptStatus.OK) return;
                List<List<string>> exportar = new List<List<string>>();
                ObjectId[] objIds = acSSPrompt.Value.GetObjectIds();
                // The header starts with X, Y and Z, followed by one column per attribute tag of
                // the first selected block only. Later blocks are written under this header in
                // their own attribute order, so the columns line up only when all blocks share the
                // same attribute layout.
                List<string> head = new List<string>() { "X", "Y", "Z" };
                //let's find all attribute tags
                BlockReference blockRef = (BlockReference)tr.GetObject(objIds[0], OpenMode.ForWrite);
                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(blockRef.BlockTableRecord, OpenMode.ForWrite);
                AttributeCollection attCol = blockRef.AttributeCollection;
                for (int i = 0; i < attCol.Count; i++)
                {
                    AttributeReference attRef = (AttributeReference)tr.GetObject(attCol[i], OpenMode.ForRead);
                    try
                    {
                        // If reading the tag throws, a literal Null column keeps the header width
                        // in step with the row values.
                        head.Add(attRef.Tag);
                    }
                    catch
                    {
                        head.Add("Null");
                    }
                }
                exportar.Add(head);
                foreach (ObjectId btrId in objIds)
                {
                    blockRef = (BlockReference)tr.GetObject(btrId, OpenMode.ForWrite);
                    btr = (BlockTableRecord)tr.GetObject(blockRef.BlockTableRecord, OpenMode.ForWrite);
                    attCol = blockRef.AttributeCollection;
                    List<string> subExport = new List<string>();
                    // The insertion point is written with ten decimals in the current culture's
                    // number format, so 12.5 becomes 12.5000000000, or uses a comma where that
                    // culture does.
                    subExport.Add(blockRef.Position.X.ToString("0.0000000000"));
                    subExport.Add(blockRef.Position.Y.ToString("0.0000000000"));
                    subExport.Add(blockRef.Position.Z.ToString("0.0000000000"));
                    for (int i = 0; i < attCol.Count; i++)
                    {
                        AttributeReference attRef = (AttributeReference)tr.GetObject(attCol[i], OpenMode.ForRead);
                        try
                        {
                            // A failed read becomes Null, so every row keeps one value per
                            // attribute.
                            subExport.Add(attRef.TextString);
                        }
                        catch
                        {
                            subExport.Add("Null");
                        }
                    }
                    exportar.Add(subExport);
                    btr.Dispose();
                }
                // The commit happens before the file dialog opens; the collected rows are plain
                // strings, so they outlive the transaction.
                tr.Commit();
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "CSV Files (*.CSV)|*.CSV";
                saveFileDialog.FilterIndex = 2;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.InitialDirectory = @"c:\teltano\agrocad\data\";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Writes all rows, header first, to the chosen file; cancelling the dialog
                    // discards the export without touching the drawing.
                    AGENGINE.AGE_SAVE_CSV(exportar, saveFileDialog.FileName);
                }
                // This return still runs the finally block that disposes the transaction.
                return;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only AutoCAD exceptions are reported, on the command line rather than in a
                // message box.
                acEd.WriteMessage("Exception: " + ex.Message);
            }
            finally
            {
                tr.Dispose();
            }
        }//Ends GOXAT

        //--------- GOAGX ------ Manager ------------
        [CommandMethod("GOAGX")]
        public void aeManager()
        {
            if (!LicenseSystem.CheckLogin())
            {
                return;
            }
            try
            {
                // MANAGER runs modally, and its choice is then read from AGENGINE._managerRet:
                // RETURN 1 saves, 2 imports, and any other value does nothing.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new MANAGER());

                switch (AGENGINE._managerRet.RETURN)
                {
                    case 1: // salva no banco consumo
                        // SAFRA from the dialog result and the static MANAGER.RAIZ are handed to
                        // aeSaveLines as they stand.
                        aeSaveLines(AGENGINE._managerRet.SAFRA, MANAGER.RAIZ);
                        break;

                    case 2:// importar linha do banco consumo                  
                        // FILES from the dialog result is passed on to aeImportLines.
                        aeImportLines(AGENGINE._managerRet.FILES);//retrato
                        break;

                    default:
                        break;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Shows the full exception text, stack trace included, for AutoCAD exceptions
                // raised by the dialog or by either worker.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        //--------- HING -- Calcular hinged path  ------------
        [CommandMethod("GOHIT")]
        public void hitchPath()
        {
            if (!LicenseSystem.CheckLogin())
            {
                return;
            }

            // Get the active document, database and editor
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor editor = doc.Editor;
            Database db = doc.Database;            

            // Prompt the user for selection
            editor.WriteMessage(I18n.TXT("@GOFARM_string3")); // aguardando seleção
            TypedValue[] filterlist = new TypedValue[1];
            filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(filterlist);
            // A multi-pick LWPOLYLINE selection; any status other than OK ends the command before
            // the distance prompt appears.
            PromptSelectionResult PS = editor.GetSelection(filter);
            if (PS.Status != PromptStatus.OK)
            {
                return;
            }
            SelectionSet SS = PS.Value;

            PromptDistanceOptions tArgs = new PromptDistanceOptions("\nDistância do receptor até o engate: ");
            // The distance defaults to 10.0 on Enter and becomes the second argument to
            // AGE_HINGED_PATH for every selected polyline.
            tArgs.DefaultValue = 10.0;
            tArgs.UseDefaultValue = true;
            PromptDoubleResult rDouble = editor.GetDistance(tArgs);
            if (rDouble.Status != PromptStatus.OK) return;
            double distance = rDouble.Value;

            Transaction acTrans = db.TransactionManager.StartTransaction();
            using (acTrans)
            {
                try
                {
                    List<List<NetTopologySuite.Geometries.Coordinate>> inputs = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                    // All outputs go to one layer: the layer of the first selected object when it
                    // opens as a Polyline, and layer "0" otherwise.
                    string outputLayer = "0";
                    for (int i = 0; i < SS.Count; i++)// processa as polilinhas
                    {
                        ObjectId oid = SS.GetObjectIds()[i];
                        Autodesk.AutoCAD.DatabaseServices.Polyline acBlkRef = acTrans.GetObject(oid, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                        if (acBlkRef != null)
                        {
                            if (i == 0) outputLayer = acBlkRef.Layer;
                            List<NetTopologySuite.Geometries.Coordinate> coords = new List<NetTopologySuite.Geometries.Coordinate>();
                            for (int v = 0; v < acBlkRef.NumberOfVertices; ++v)
                            {
                                coords.Add(new NetTopologySuite.Geometries.Coordinate(acBlkRef.GetPoint2dAt(v).X, acBlkRef.GetPoint2dAt(v).Y));
                            }
                            // Closed polylines get their first vertex repeated at the end so that
                            // the closing segment is part of the input: a closed triangle of three
                            // vertices becomes four coordinates. Open polylines are passed as they
                            // are.
                            if (acBlkRef.Closed)
                            { // é pra ser fechada
                                coords.Add(new NetTopologySuite.Geometries.Coordinate(acBlkRef.GetPoint2dAt(0).X, acBlkRef.GetPoint2dAt(0).Y));
                            }
                            // Lists with fewer than two coordinates are dropped, so a degenerate
                            // polyline never reaches AGE_HINGED_PATH.
                            if (coords.Count > 1)
                            {
                                inputs.Add(coords);
                            }
                        }
                    }
                    foreach ( List<NetTopologySuite.Geometries.Coordinate> il in inputs)
                    {
                        // Each input is processed on its own with the entered distance and a fixed
                        // third argument of 0.25; the source polylines are left in place, and each
                        // result is added alongside them.
                        List<NetTopologySuite.Geometries.Coordinate> intersection = AGENGINE.AGE_HINGED_PATH(il, distance, 0.25);
                        if (intersection.Count > 1)
                        {
                            // Results are drawn in ACI colour 2 (yellow) and skipped when they
                            // have fewer than two points.
                            CriaPolyLayCor(intersection, outputLayer, Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0);
                        }
                    }
                    acTrans.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                    // Rolls back silently: this command shows no message for an AutoCAD exception.
                    acTrans.Abort();
                }
            }
        }        

        // -------------- GOMAT -- modifica combo para se igualar as linhas selecionadas ------------
        [CommandMethod("GOMAT", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void aeMatchProperties()
        { // usa a seleção existete, se existir
            // With UsePickSet, SelectImplied returns the objects selected before the command
            // started. The result is read once, before the license check, and the same selection
            // is reused on every pass of the loop below; if nothing was preselected, its status is
            // not OK and aeMatchProps receives it as it is.
            PromptSelectionResult SSprompt = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied();

            if (!LicenseSystem.CheckLogin())
            {
                return;
            }

            // Reopens the CUSTOM_BRUSH dialog after each pass until it reports 0; a RETURN of 1
            // applies the settings, and any other value just shows the dialog again.
            while (true)
            {
                try
                {
                    Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new CUSTOM_BRUSH());
                    int RET = AGENGINE._brushesRet.RETURN;
                    if (RET == 1)
                    { //CONFIRMA        
                        // NAME, COLOR and CLOSEDONLY from the dialog are passed with the captured
                        // selection, and all of the applying is done inside aeMatchProps.
                        aeMatchProps(SSprompt, AGENGINE._brushesRet.NAME, AGENGINE._brushesRet.COLOR, AGENGINE._brushesRet.CLOSEDONLY); // coração do programa
                    }
                    if (RET == 0) break; // CANCEL
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    // AutoCAD exceptions are shown and the loop continues, so the dialog reappears
                    // instead of the command ending.
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
            }
        }

    }
}//ends namespace
