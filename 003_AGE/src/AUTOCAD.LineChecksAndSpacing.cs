/*
 * Provides AutoCAD commands that clean up, resample and trim lightweight polylines, and hands the
 * geometry work to AGENGINE routines that take and return NetTopologySuite coordinate lists. The
 * editing commands select LWPOLYLINE entities and copy their 2D vertices into Coordinate lists,
 * repeating the first vertex when an entity is closed. They pass these lists to an AGENGINE
 * routine and then, inside one transaction, draw the results with CriaPlineLayer and erase the
 * originals. GOHME and GOTRM first show a modal dialog and branch on the return fields it leaves
 * in AGENGINE._spacingRet or AGENGINE._trimRet, so the dialog must set those fields before the
 * switch reads them. GOCHK, GOHME and GOTRM stop at once unless the license login check passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using AGK_Translation_Loader;


namespace AGE
{
    public partial class AUTOCAD
    {

        /// <summary>
        /// Returns the name of every record in the drawing's layer table, in the order the table
        /// enumerates them. Each name is read through the SymbolTableRecord base type.
        /// </summary>
        public List<string> LayersToList(Database db)
        {
            List<string> vLayer = new List<string>();

            using (Transaction tr = db.TransactionManager.StartOpenCloseTransaction())
            {
                LayerTable lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                SymbolTableRecord sr;

                foreach (ObjectId layerId in lt)
                {
                    LayerTableRecord ltr = (LayerTableRecord)tr.GetObject(layerId, OpenMode.ForWrite);

                    sr = ltr;
                    vLayer.Add(sr.Name);
                }
            }

            return vLayer;

        }


        /// <summary>
        /// GOCHK erases the polylines on the COVERED layer that AGENGINE.AGE_INDEX_EMPTY_COVERED
        /// flags against sample points taken from the planting and marking lines. Both selections
        /// use SelectAll, so the whole drawing is searched without prompting the user.
        /// </summary>
        [CommandMethod("GOCHK")]
        public void aechk()
        {

            if (!Teltano.LicenseSystem.CheckLogin()) return;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Default layer names come from AGENGINE. LAY_implantacao stays empty unless the LISP
            // symbols below replace it.
            string LAY_fields = AGENGINE.LAY_FIELDS;
            string LAY_guidelines = AGENGINE.LAY_GUIDELINES;
            string LAY_implantacao = "";
            string LAY_cuttingbreak = AGENGINE.LAY_CROPLINES;
            string LAY_optimized = AGENGINE.LAY_OPTIMIZED_GUIDELINES;
            string LAY_terraces = AGENGINE.LAY_TERRACES;

            // If reading the product symbol as text throws, the symbol is set to "AGKEZ" so the
            // comparison below can read it. An "AGKEZ" product keeps the AGENGINE layer defaults.
            try
            { string aechkvb = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString(); }
            catch { doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ"); }


            // For any other product, the two layers used in the first filter are taken from the
            // NOM_LAY_PLANTIO and NOM_LAY_MATACAO LISP symbols.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                string LAY_Talhoes = doc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
                LAY_guidelines = doc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                LAY_implantacao = doc.GetLispSymbol("NOM_LAY_MATACAO").ToString();
                string LAY_Picada = doc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
                string LAY_Caminho = doc.GetLispSymbol("NOM_LAY_MANOBRAS").ToString();
                string LAY_Terraco = doc.GetLispSymbol("NOM_LAY_TERRACOS").ToString();
            }


            // Cria um TypedValue array longo e o preenche com valores de tipo e valor do DXF para os objetos selecionados.
            TypedValue[] filList1 = new TypedValue[7] { new TypedValue(-4, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue(-4, "<OR"), new TypedValue((int)DxfCode.LayerName, LAY_guidelines), new TypedValue((int)DxfCode.LayerName, LAY_implantacao), new TypedValue(-4, "OR>"), new TypedValue(-4, "AND>")
                };



            // Atribua o TypedValue array a filter list
            SelectionFilter filter = new SelectionFilter(filList1);

            // Solicitinento de seleção dos objetos no Editor
            PromptSelectionResult resultPlanting_and_Marking = ed.SelectAll(filter);




            // Matches only LWPOLYLINE entities on the layer named exactly COVERED.
            TypedValue[] filList2 = new TypedValue[4] {
                    new TypedValue(-4, "<AND")
                    ,new TypedValue((int)(DxfCode.Start), "LWPOLYLINE")
                    ,new TypedValue((int)DxfCode.LayerName, "COVERED")
                    ,new TypedValue(-4, "AND>")
                    };

            SelectionFilter filter2 = new SelectionFilter(filList2);
            // If no COVERED polyline exists, the status is not OK and the command goes straight to
            // the closing message without opening a transaction.
            PromptSelectionResult resultCOVERED = ed.SelectAll(filter2);


            if (resultCOVERED.Status == PromptStatus.OK)
            {
                SelectionSet ssCovered = resultCOVERED.Value;

                // Obtain a reference to the Transaction Manager
                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        // vCovered holds one sample point per planting or marking polyline. It
                        // stays empty when the first selection found nothing, and the empty list
                        // is still passed to the engine.
                        List<Coordinate> vCovered = new List<Coordinate>();

                        if (resultPlanting_and_Marking.Status == PromptStatus.OK)
                        {
                            SelectionSet ssPlanting_and_Marking = resultPlanting_and_Marking.Value;

                            //Monta uma lista de coordenadas com os pontos que serão utilizados para verificar quais linhas excluir
                            for (int i = 0; i < ssPlanting_and_Marking.Count; i++)
                            {
                                ObjectId objIdFilterStr = ssPlanting_and_Marking.GetObjectIds()[i];
                                Polyline entPolilinhaFixa = tr.GetObject(objIdFilterStr, OpenMode.ForRead) as Polyline;

                                if (entPolilinhaFixa != null)
                                {

                                    if (entPolilinhaFixa.NumberOfVertices > 2)// linha aberta, vamos pegar o segundo ponto
                                    {
                                        vCovered.Add(new Coordinate(entPolilinhaFixa.GetPoint2dAt(1).X, entPolilinhaFixa.GetPoint2dAt(1).Y));
                                    }
                                    else // é uma marca, devo pegar o centro da entidade
                                    {
                                        // A two-vertex mark contributes its midpoint; for example,
                                        // a mark from (0,0) to (2,4) gives (1,2).
                                        double X = (entPolilinhaFixa.GetPoint2dAt(0).X + entPolilinhaFixa.GetPoint2dAt(1).X) / 2;
                                        double Y = (entPolilinhaFixa.GetPoint2dAt(0).Y + entPolilinhaFixa.GetPoint2dAt(1).Y) / 2;

                                        vCovered.Add(new Coordinate(X, Y));
                                    }
                                }
                            }
                        }

                        // multipleArea and objIdList are filled in step, so index i of the
                        // engine's result refers to the polyline objIdList[i].
                        List<List<Coordinate>> multipleArea = new List<List<Coordinate>>();
                        List<ObjectId> objIdList = new List<ObjectId>();

                        for (int i = 0; i < ssCovered.Count; i++)
                        {
                            ObjectId objIdFilterStr = ssCovered.GetObjectIds()[i];
                            Polyline entConfined = tr.GetObject(objIdFilterStr, OpenMode.ForWrite) as Polyline;

                            if (entConfined != null)
                            {
                                bool isClosed = entConfined.Closed;

                                List<Coordinate> currentCoord = new List<Coordinate>();

                                for (int j = 0; j < entConfined.NumberOfVertices; j++)
                                {
                                    currentCoord.Add(new Coordinate(entConfined.GetPoint2dAt(j).X, entConfined.GetPoint2dAt(j).Y));
                                }

                                // A closed polyline gets its first vertex repeated at the end to
                                // form an explicit ring, so a closed triangle yields four
                                // coordinates.
                                if (isClosed) currentCoord.Add(currentCoord[0]);

                                // Only lists with at least three coordinates are kept, so a
                                // two-vertex open polyline on COVERED is neither sent to the
                                // engine nor erased.
                                if (currentCoord.Count > 2)
                                {
                                    multipleArea.Add(currentCoord);
                                    objIdList.Add(entConfined.ObjectId);
                                }
                            }
                        }

                        // result is read as one flag per entry of multipleArea. A true flag marks
                        // that COVERED polyline for erasure.
                        List<bool> result = AGENGINE.AGE_INDEX_EMPTY_COVERED(vCovered, multipleArea);


                        // The loop runs over result.Count and indexes objIdList with the same i,
                        // so it relies on the engine returning no more flags than the areas it was
                        // sent.
                        for (int i = 0; i < result.Count; i++)
                        {
                            if (result[i])
                            {
                                Polyline Pline = tr.GetObject(objIdList[i], OpenMode.ForWrite) as Polyline;
                                if (Pline != null) Pline.Erase();
                            }
                        }

                        // Deve-se chamar o commit para que todas as mudanças acima sejam salvas no database
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception) { tr.Abort(); }
                }
            }

            // This completion message is written whether or not anything was erased or the
            // transaction was aborted.
            ed.WriteMessage("\n" + I18n.TXT("@GOFARM_string20"));
        }

        /// <summary>
        /// GOHME shows the SPACING dialog and runs the operation whose code the dialog stored in
        /// AGENGINE._spacingRet.RETURN. Any value other than 1 to 4 does nothing.
        /// </summary>
        [CommandMethod("GOHME")]
        public void aeHaehme()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            try
            {

                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new SPACING());

                switch (AGENGINE._spacingRet.RETURN)
                {
                    case 1: // SPACING CONTROL
                        // Case 1 passes the minimum and maximum spacing that the dialog left in
                        // _spacingRet.
                        spacing_control(AGENGINE._spacingRet.SpacingMin, AGENGINE._spacingRet.SpacingMax);
                        break;
                    case 2: //Vertices Reduction
                        vertices_reduction();
                        break;
                    case 3: //Change Distances
                        // hme_distances ends by calling aeHaehme, so choosing option 3 reopens
                        // this dialog after the distances are entered.
                        hme_distances();
                        break;
                    case 4: //Report Vertices
                        aeNumberOfVertices();
                        break;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only AutoCAD runtime exceptions are caught here, and their full text is shown.
                // Other exception types propagate.
                MessageBox.Show(ex.ToString());
            }


        }


        /// <summary>
        /// Resamples each selected polyline. AGE_MINIMIZE_VERTICES first reduces its vertices, then
        /// AGE_CONTROL_SPACES adjusts them to the espMin–espMax spacing, and a new polyline on the
        /// same layer replaces the original. All selected polylines are processed in one
        /// transaction, so an AutoCAD runtime exception on any of them aborts the whole batch.
        /// </summary>
        public void spacing_control(double espMin, double espMax)
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage(I18n.TXT("@GOFARM_string3"));

            TypedValue[] filList = new TypedValue[1] { new TypedValue((int)(DxfCode.Start), "LWPOLYLINE") };
            SelectionFilter filter = new SelectionFilter(filList);
            // GetSelection prompts the user. A cancelled or failed selection returns before any
            // transaction starts.
            PromptSelectionResult result = ed.GetSelection(filter);

            if (result.Status != PromptStatus.OK) return;


            SelectionSet ss = result.Value;

            // Obtain a reference to the Transaction Manager
            Transaction tr = db.TransactionManager.StartTransaction();

            using (tr)
            {
                try
                {
                    // Loop through and update each of the polyline layers
                    for (int i = 0; i < ss.Count; i++)
                    {
                        ObjectId objIdFilterStr = ss.GetObjectIds()[i];
                        Polyline ent = tr.GetObject(objIdFilterStr, OpenMode.ForWrite) as Polyline;

                        //Get Datatable XDATA
                        if (ent != null)
                        {

                            // XData is read before the entity is erased so it can be copied onto
                            // the replacement polyline.
                            List<string> DataTableData = Get_AGKXData(objIdFilterStr);

                            string Layer = ent.Layer;

                            List<Coordinate> lstCoordinates = new List<Coordinate>();

                            for (int j = 0; j < ent.NumberOfVertices; j++)
                            {
                                lstCoordinates.Add(new Coordinate(ent.GetPoint2dAt(j).X, ent.GetPoint2dAt(j).Y));
                            }


                            // For a closed polyline the start point is appended, so the engine
                            // sees the closing segment as part of the path.
                            if (ent.Closed) lstCoordinates.Add(new Coordinate(ent.GetPoint2dAt(0).X, ent.GetPoint2dAt(0).Y));

                            lstCoordinates = AGENGINE.AGE_MINIMIZE_VERTICES(lstCoordinates);

                            List<Coordinate> lstPointSpacing = AGENGINE.AGE_CONTROL_SPACES(lstCoordinates, espMin, espMax);

                            // CriaPlineLayer's result is handed straight to Set_AGKXData, so the
                            // new polyline receives the same XData strings. The closed flag is
                            // taken from the original.
                            Set_AGKXData(CriaPlineLayer(lstPointSpacing, Layer, 0, ent.Closed, 0), DataTableData);

                            // The original is erased only after its replacement has been created
                            // in the same transaction, so an abort keeps both unchanged.
                            ent.Erase();

                        }

                    }

                    // Deve-se chamar o commit para que todas as mudanças acima sejam salvas no database
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception) { tr.Abort(); }
            }

        }

        /// <summary>
        /// Follows the same flow as spacing_control without the spacing step. Each selected
        /// polyline is replaced by one built from the AGE_MINIMIZE_VERTICES output, keeping its
        /// layer, closed flag and XData.
        /// </summary>
        public void vertices_reduction()
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage(I18n.TXT("@GOFARM_string3"));

            TypedValue[] filList = new TypedValue[1] { new TypedValue((int)(DxfCode.Start), "LWPOLYLINE") };
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult result = ed.GetSelection(filter);

            if (result.Status != PromptStatus.OK) return;


            SelectionSet ss = result.Value;

            // Obtain a reference to the Transaction Manager
            Transaction tr = db.TransactionManager.StartTransaction();

            using (tr)
            {
                try
                {
                    // Loop through and update each of the polyline layers
                    for (int i = 0; i < ss.Count; i++)
                    {
                        ObjectId objIdFilterStr = ss.GetObjectIds()[i];
                        Polyline ent = tr.GetObject(objIdFilterStr, OpenMode.ForWrite) as Polyline;

                        //Get Datatable XDATA
                        if (ent != null)
                        {

                            List<string> DataTableData = Get_AGKXData(objIdFilterStr);

                            string Layer = ent.Layer;

                            List<Coordinate> lstCoordinates = new List<Coordinate>();

                            for (int j = 0; j < ent.NumberOfVertices; j++)
                            {
                                lstCoordinates.Add(new Coordinate(ent.GetPoint2dAt(j).X, ent.GetPoint2dAt(j).Y));
                            }


                            // The closing point is appended for closed polylines, as in
                            // spacing_control.
                            if (ent.Closed) lstCoordinates.Add(new Coordinate(ent.GetPoint2dAt(0).X, ent.GetPoint2dAt(0).Y));

                            Set_AGKXData(CriaPlineLayer(AGENGINE.AGE_MINIMIZE_VERTICES(lstCoordinates), Layer, 0, ent.Closed, 0), DataTableData);
                            ent.Erase();

                        }

                    }

                    // Deve-se chamar o commit para que todas as mudanças acima sejam salvas no database
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception) { tr.Abort(); }
            }

        }

        /// <summary>
        /// Asks for two positive distances, A then B, and stores them as SPC_01 and SPC_02 only
        /// when B is not smaller than A. It then reopens the GOHME dialog.
        /// </summary>
        public void hme_distances()
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;


            try
            {               
                // The prompt rejects zero and negative input, so an accepted dA is always greater
                // than zero.
                PromptDistanceOptions pdistanceoptions = new PromptDistanceOptions(I18n.TXT("@SPACING_string1"))
                {
                    DefaultValue = 1.5,
                    UseDefaultValue = true,
                    AllowZero = false,
                    AllowNegative = false
                };

                PromptDoubleResult pdistanceResultA = ed.GetDistance(pdistanceoptions);

                if (pdistanceResultA.Status == PromptStatus.OK)
                {
                    double dA = pdistanceResultA.Value;
                    double dB = 0;

                    // dB starts at 0, so the loop always runs at least once after a valid A. It
                    // repeats only after a B smaller than A, in which case a message is shown and
                    // B is asked for again.
                    while (dA > dB)
                    {
                        // The second prompt defaults to A, so pressing Enter accepts a B equal to
                        // A.
                        PromptDistanceOptions pdistanceoptionsB = new PromptDistanceOptions(I18n.TXT("@SPACING_string2"))
                        {
                            DefaultValue = dA,
                            UseDefaultValue = true,
                            AllowZero = false,
                            AllowNegative = false
                        };

                        PromptDoubleResult pdistanceResultB = ed.GetDistance(pdistanceoptionsB);

                        // Cancelling the second prompt leaves the loop without storing either key.
                        if (pdistanceResultB.Status != PromptStatus.OK) break;

                        dB = pdistanceResultB.Value;


                        if (dB < dA)
                        {
                            MessageBox.Show(I18n.TXT("@SPACING_string3"), I18n.TXT("@SPACING_string4"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // Values are written with two decimals in the invariant culture, so A
                            // = 1.5 and B = 2 are stored as "1.50" and "2.00" whatever the
                            // system's decimal separator is.
                            AGENGINE.AGE_SETKEY("SPC_02", dB.ToString("0.00", AGENGINE.INVARIANT));
                            AGENGINE.AGE_SETKEY("SPC_01", dA.ToString("0.00", AGENGINE.INVARIANT));
                            break;
                        }

                    }//ENd WHILE

                }//FIM OK

                // This call runs even when the first prompt was cancelled, so the dialog always
                // comes back.
                aeHaehme();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }


        }



        /// <summary>
        /// AETST loops on AGE_PROMPT while it returns "VOLTAR". Each round lets the user pick a
        /// distance on screen, which becomes the next default, and any other return value is shown
        /// in a message box. There is no license check.
        /// </summary>
        [CommandMethod("AETST")]
        public void aeTST()
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;


            try
            {

                string ret = "VOLTAR";

                // This is the value offered on the first prompt; later rounds offer the last
                // picked distance.
                double distance = 300;

                while (ret == "VOLTAR")
                {
                    ret = AGENGINE.AGE_PROMPT("N", "Esoaçamento entre Vértices", "Por favor, informe o valor do espaçamento mínimo entre os vértices das curvas selecionadas", 2, 0, 100000000, distance, true);

                    if (ret == "VOLTAR")
                    {
                        PromptDistanceOptions pdistanceoptions = new PromptDistanceOptions("\nClique para indicar a distância: ");
                        pdistanceoptions.DefaultValue = 1.5;
                        pdistanceoptions.UseDefaultValue = true;

                        PromptDoubleResult pdistanceResult = ed.GetDistance(pdistanceoptions);

                        // Cancelling the on-screen pick ends the command without showing any
                        // message.
                        if (pdistanceResult.Status != PromptStatus.OK) return;

                        distance = pdistanceResult.Value;

                    }
                }

                MessageBox.Show(ret);

            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }


        }
        /// <summary>
        /// GOTRM trims polylines against boundary areas. The user picks closed boundaries, then the
        /// lines to cut. Those lines are erased, and the AGE_TRIM results are drawn as new open
        /// polylines on the layer most used among the cut lines.
        /// </summary>
        [CommandMethod("GOTRM")]
        public static void cortar_linhas_internas()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            try
            {
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new TRIM());

                // Return values 1 and 2 run the same code, and _trimRet.TIPO, read below, sets the
                // Manter flag. Any other return value ends the command.
                switch (AGENGINE._trimRet.RETURN)
                {
                    case 1:
                    case 2:

                        //Seleciona a área principal onde a trim deve acontecer
                        ed.WriteMessage(I18n.TXT("@TRIM_string1"));

                        // The boundary filter accepts LWPOLYLINE entities whose group 70 flags
                        // equal 1 (closed) or 129 (closed with linetype generation), so only
                        // closed polylines can be chosen as boundaries.
                        TypedValue[] filList1 = new TypedValue[5] {
                        new TypedValue((int)(DxfCode.Start), "LWPOLYLINE")
                        ,new TypedValue(-4, "<OR")
                        ,new TypedValue(70, 1)
                        ,new TypedValue(70, 129)
                        ,new TypedValue(-4, "OR>")
                        };

                        SelectionFilter filter1 = new SelectionFilter(filList1);
                        PromptSelectionResult result1 = ed.GetSelection(filter1);


                        if (result1.Status == PromptStatus.OK)
                        {

                            SelectionSet ss1 = result1.Value;

                            //Seleciona as áreas que serão recortadas
                            ed.WriteMessage(I18n.TXT("@TRIM_string2"));

                            TypedValue[] filList2 = new TypedValue[1] { new TypedValue((int)(DxfCode.Start), "LWPOLYLINE") };
                            SelectionFilter filter2 = new SelectionFilter(filList2);
                            PromptSelectionResult result2 = ed.GetSelection(filter2);

                            // Cancelling the second selection breaks out of the switch before
                            // anything has been changed.
                            if (result2.Status != PromptStatus.OK) break;


                            SelectionSet ss2 = result2.Value;


                            // multipleAreaOutside collects the boundary rings and
                            // multipleAreaInside the lines to cut. lstLayers and lstLayerCount are
                            // parallel lists that count how many cut lines come from each layer.
                            List<List<Coordinate>> multipleAreaInside = new List<List<Coordinate>>();
                            List<List<Coordinate>> multipleAreaOutside = new List<List<Coordinate>>();
                            List<string> iDHandles = new List<string>();
                            List<string> lstLayers = new List<string>();
                            List<int> lstLayerCount = new List<int>();

                            // Obtain a reference to the Transaction Manager
                            Transaction tr = db.TransactionManager.StartTransaction();

                            using (tr)
                            {
                                try
                                {


                                    for (int i = 0; i < ss1.Count; i++)
                                    {
                                        ObjectId objIdFilterStr = ss1.GetObjectIds()[i];

                                        Polyline entLayer = tr.GetObject(objIdFilterStr, OpenMode.ForRead) as Polyline;

                                        List<Coordinate> lstPolyline = new List<Coordinate>();

                                        if (entLayer != null)
                                        {
                                            for (int j = 0; j < entLayer.NumberOfVertices; j += 1)
                                            {
                                                lstPolyline.Add(new Coordinate(entLayer.GetPoint2dAt(j).X, entLayer.GetPoint2dAt(j).Y));
                                            }

                                            // The first vertex is appended so each boundary
                                            // becomes an explicit closed ring.
                                            lstPolyline.Add(lstPolyline[0]);
                                            multipleAreaOutside.Add(lstPolyline);


                                            // Handles are kept so that a boundary also picked in
                                            // the second selection can be recognised and left
                                            // alone.
                                            iDHandles.Add(entLayer.Handle.ToString());
                                        }
                                    }

                                    for (int i = 0; i < ss2.Count; i++)
                                    {
                                        ObjectId objIdFilterStr = ss2.GetObjectIds()[i];
                                        Polyline entPolilinhaFixa = tr.GetObject(objIdFilterStr, OpenMode.ForWrite) as Polyline;
                                        List<Coordinate> lstPolyline = new List<Coordinate>();

                                        if (entPolilinhaFixa != null)
                                        {
                                            if (!iDHandles.Contains(entPolilinhaFixa.Handle.ToString()))//Se ela não é da lista da área principal, ela deve ser cortada
                                            {
                                                if (!lstLayers.Contains(entPolilinhaFixa.Layer))
                                                {
                                                    lstLayers.Add(entPolilinhaFixa.Layer);
                                                    lstLayerCount.Add(1);
                                                }
                                                else
                                                {
                                                    lstLayerCount[lstLayers.IndexOf(entPolilinhaFixa.Layer)]++;
                                                }

                                                for (int j = 0; j < entPolilinhaFixa.NumberOfVertices; j++)
                                                {
                                                    lstPolyline.Add(new Coordinate(entPolilinhaFixa.GetPoint2dAt(j).X, entPolilinhaFixa.GetPoint2dAt(j).Y));
                                                }

                                                if (entPolilinhaFixa.Closed) lstPolyline.Add(lstPolyline[0]);

                                                // The line is erased in the same transaction that
                                                // draws the results, so an abort restores it.
                                                entPolilinhaFixa.Erase();
                                            }

                                            // A boundary picked again keeps an empty coordinate
                                            // list and is dropped here.
                                            if (lstPolyline.Count > 0) multipleAreaInside.Add(lstPolyline);
                                        }
                                    }

                                    // Layer mais frequente entre as linhas cortadas
                                    int indexLayer = 0;
                                    int maxCount = 0;
                                    // The strict comparison keeps the first layer on ties; for
                                    // example, counts [2,3,3] give index 1.
                                    for (int i = 0; i < lstLayerCount.Count; i++)
                                    {
                                        if (lstLayerCount[i] > maxCount)
                                        {
                                            maxCount = lstLayerCount[i];
                                            indexLayer = i;
                                        }
                                    }

                                    //----------------------CRIAREAS-----------------

                                    bool Manter = true;
                                    // A TIPO of 1 sets Manter to false, and any other value leaves
                                    // it true. The flag goes to AGE_TRIM as its third argument.
                                    if (AGENGINE._trimRet.TIPO == 1) Manter = false;

                                    List<List<Coordinate>> Lst_multipleAreaRet = AGENGINE.AGE_TRIM(multipleAreaOutside, multipleAreaInside, Manter);

                                    if (Lst_multipleAreaRet.Count > 0)
                                    {                                    
                                        foreach (List<Coordinate> lstCoordinates in Lst_multipleAreaRet)
                                        {
                                            // Every result is drawn as an open polyline (closed
                                            // flag false) on the most frequent layer.
                                            CriaPlineLayer(lstCoordinates, lstLayers[indexLayer], 0, false, 0);
                                        }
                                    }

                                    tr.Commit();
                                }//Catch do Início 
                                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                                {
                                    // Only the exception message is shown, then the abort undoes
                                    // the erasures.
                                    MessageBox.Show(ex.Message.ToString());
                                    tr.Abort();
                                }

                            }

                        }
                        break;

                    default: break;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }


            // Restores the default cursor after every path through the command.
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// aeGET makes sure the fields layer exists, then repeatedly asks for a point inside an
        /// area. Each coordinate list that AGE_GET_FIELD returns for that point is drawn as a
        /// closed polyline on the fields layer. There is no license check.
        /// </summary>
        [CommandMethod("aeGET")]
        public void aeGET()
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);

            PromptPointOptions pPtOpts = new PromptPointOptions("");
            // AllowNone lets Enter answer the prompt with status None, which ends the loop instead
            // of raising an error.
            pPtOpts.AllowNone = true;
            pPtOpts.Message = "\nClique dentro da área: ";

            // Pede ao usuário para selecionar um ponto
            PromptPointResult pPtRes;

            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d ptSelect = pPtRes.Value;

            while (pPtRes.Status == PromptStatus.OK)
            {
                // Only the X and Y of the picked point are passed; Z is ignored.
                List<List<Coordinate>> multipleArea = AGENGINE.AGE_GET_FIELD(ptSelect.X, ptSelect.Y);

                foreach (List<Coordinate> lstCoordinates in multipleArea)
                {
                    CriaPlineLayer(lstCoordinates, AGENGINE.LAY_FIELDS,0, true, 0);                   
                }

                // The options are rebuilt each round with the same message and AllowNone, so Enter
                // or cancel ends the loop.
                pPtOpts = new PromptPointOptions("");
                pPtOpts.Message = "\nClique dentro da área: ";
                pPtOpts.AllowNone = true;

                pPtRes = doc.Editor.GetPoint(pPtOpts);
                ptSelect = pPtRes.Value;

            }
        }
    }
}
