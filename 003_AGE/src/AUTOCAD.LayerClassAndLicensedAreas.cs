/*
 * Provides AutoCAD commands that read entities the user picks in the active drawing and hand their
 * geometry to the AGENGINE and AGAreaManager helpers. The commands move entities onto a layer,
 * export one polygon to coordinates and a thumbnail, register and check allowed work boundaries,
 * colour polylines by how they compare with a chosen boundary, and start publishing. Most commands
 * follow the same path: build a DXF selection filter, prompt, open a transaction, read each
 * polyline's 2D vertices with GetPoint2dAt, then pass the point lists on. The allowed limits are
 * shared state: GOREG and GOUNL copy them from TELA_REG into AGENGINE.AGE_ALLOWED_LIMITS.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Map.Platform;
using NetTopologySuite.Geometries;
using Teltano.FieldData;
using OSGeo.MapGuide;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// GOLAY asks for a type name, uppercases it, and uses that text as the target layer name.
        /// The name also decides which entities may be picked. Names in the first list allow closed
        /// polylines, names in the second list allow open polylines, and any other text allows
        /// points. For example, typing "terraces" becomes "TERRACES": open LWPOLYLINEs are
        /// selected, and each one is moved to layer TERRACES with its colour set to ByLayer.
        /// </summary>
        [CommandMethod("GOLAY")]
        public void classifica_por_layer()
        {
            // Returns before any prompt when the license login check fails, so nothing in the
            // drawing is touched.
            if (!Teltano.LicenseSystem.CheckLogin()) return;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            PromptStringOptions pStrOpts = new PromptStringOptions("\nType: ");
            // With AllowSpaces off, a space ends the input just like Enter, so the answer is
            // always a single word.
            pStrOpts.AllowSpaces = false; // don't allow spaces
            PromptResult pStrRes = doc.Editor.GetString(pStrOpts);
            if (pStrRes != null)
            {
                // Uppercasing makes the comparisons below case-insensitive, and it also makes the
                // assigned layer name uppercase.
                string lay = pStrRes.StringResult.ToUpper();
                bool status = false;
                PromptSelectionResult psr;

                // These three names need closed outlines.
                if (lay == "FIELDS" || lay == "COVERED" || lay == "FIELD_POLYGONS") //POLYGONS
                {
                    ed.WriteMessage("\nSelecione os objetos (POLÍGONOS FECHADOS): ");
                    //Criar o vetor com os tipos de objetos que podemos selecionar
                    TypedValue[] acTypValAr = new TypedValue[7];

                    // The -4 operator codes bracket the conditions: entity type LWPOLYLINE AND the
                    // flag (DXF group 70) equal to 129 OR 1. Bit 1 marks a closed polyline and bit
                    // 128 marks linetype generation, so closed polylines are accepted with or
                    // without linetype generation. The flag is compared as an exact value.
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 129), 3);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 4);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);

                    SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

                    psr = ed.GetSelection(acSelFtr);
                    if (psr.Status == PromptStatus.OK)
                    {
                        status = true;
                    }
                }
                else
                if (lay == "GUIDELINES" || lay == "CROPLINES" || lay == "OPTIMIZED_GUIDELINES" || lay == "TERRACES" || lay == "CONTOURS" || lay == "FIELD_LINES") //POLYLINE
                {
                    ed.WriteMessage("\nSelecione os objetos: ");
                    //Criar o vetor com os tipos de objetos que podemos selecionar
                    TypedValue[] acTypValAr = new TypedValue[7];

                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
                    // Flag values 128 and 0 are the same two cases as above without the closed
                    // bit, so only open LWPOLYLINEs pass.
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 128), 3);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 0), 4);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);

                    SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

                    psr = ed.GetSelection(acSelFtr);
                    if (psr.Status == PromptStatus.OK)
                    {
                        status = true;
                    }
                }
                else //POINTS
                {
                    // Any text not in either list ends up here. A name such as "FIELD_POINTS", or
                    // any other word, therefore selects POINT entities and moves them to a layer
                    // with that name.
                    ed.WriteMessage("\nSelecione os objetos (PONTOS): ");
                    //Criar o vetor com os tipos de objetos que podemos selecionar
                    TypedValue[] acTypValAr = new TypedValue[1];

                    acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0);

                    SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

                    psr = ed.GetSelection(acSelFtr);
                    if (psr.Status == PromptStatus.OK)
                    {
                        status = true;
                    }
                }

                // status is set only when the selection prompt returned OK, so cancelling or
                // picking nothing leaves the drawing unchanged.
                if (status)
                {
                    // Each AGENGINE layer name is passed with its matching RGB constant to
                    // Cria_Layer before any entity's Layer property is assigned.
                    Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);
                    Cria_Layer(AGENGINE.LAY_GUIDELINES, AGENGINE.RGB_GUIDELINES);
                    Cria_Layer(AGENGINE.LAY_CROPLINES, AGENGINE.RGB_CROPLINES);
                    Cria_Layer(AGENGINE.LAY_OPTIMIZED_GUIDELINES, AGENGINE.RGB_OPTIMIZED_GUIDELINES);
                    Cria_Layer(AGENGINE.LAY_TERRACES, AGENGINE.RGB_TERRACES);
                    Cria_Layer(AGENGINE.LAY_COVERED, AGENGINE.RGB_COVERED);
                    Cria_Layer(AGENGINE.LAY_CONTOURS, AGENGINE.RGB_CONTOURS);
                    Cria_Layer(AGENGINE.LAY_FIELD_POINTS, AGENGINE.RGB_FIELD_POINTS);
                    Cria_Layer(AGENGINE.LAY_FIELD_LINES, AGENGINE.RGB_FIELD_LINES);
                    Cria_Layer(AGENGINE.LAY_FIELD_POLYGONS, AGENGINE.RGB_FIELD_POLYGONS);

                    SelectionSet selSet = psr.Value;

                    // All picked entities are changed in one transaction. An AutoCAD exception on
                    // any entity aborts the whole batch, so either every entity moves or none
                    // does.
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            for (int i = 0; i < selSet.Count; i++)
                            {
                                ObjectId OID = selSet.GetObjectIds()[i];
                                //Abre o poligono/polilinha selecionada
                                DBObject dbObj = trans.GetObject(OID, OpenMode.ForWrite);
                                // The exact runtime type name is compared, so only lightweight
                                // Polyline objects take this branch. Anything else is tried as a
                                // DBPoint, and objects of other types are skipped.
                                if (dbObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    Autodesk.AutoCAD.DatabaseServices.Polyline border = dbObj as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                    if (border != null)
                                    {
                                        border.Layer = lay;
                                        // Colour index 256 with ColorMethod.ByLayer makes the
                                        // entity display in its new layer's colour instead of
                                        // keeping a colour of its own.
                                        border.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
                                    } 
                                }
                                else
                                {
                                    DBPoint point = dbObj as DBPoint;
                                    if (point != null)
                                    {
                                        point.Layer = lay;
                                        point.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
                                    }
                                }
                            }
                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // Only AutoCAD runtime exceptions are caught here. Any other exception
                            // leaves the command while the using block disposes the uncommitted
                            // transaction.
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                        }
                    }
                }
            }
        }

        //============= CBMP =============
        //Cria BMP
        [CommandMethod("CBMP")]
        public void cria_bmp()
        {
            // CBMP reads one closed polyline as a ring of vertices. It writes the ring through
            // AGE_WRITE_COORDS and renders it with AGE_BITMAP to a PNG file.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage("\nSelecione os limites permitidos: ");
            //Seleciona o poligono (direcionar somente para as
            //feicoes definidas como "campo" ou "cobertura") que delimita a topologia do mapa
            PromptSelectionOptions selOPTS = new PromptSelectionOptions();
            // SingleOnly ends the prompt after a single pick operation. A window pick can still
            // return several polylines, and each one is then written and saved in turn.
            selOPTS.SingleOnly = true; //DEFAULT "limite permitido" é UNICO

            //Criar o vetor com os tipos de objetos que podemos selecionar
            TypedValue[] acTypValAr = new TypedValue[7];

            //Monta o filtro para selecionar objetos "LWPOLYLINE" que representam UM polígono de campo.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
            // This is the same closed-polyline filter as GOLAY, with flag 1 (closed) or 129
            // (closed plus linetype generation).
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 3);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 129), 4);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            //Array dos pontos que definem o poligono de campo
            List<List<Coordinate>> partes = new List<List<Coordinate>>();

            // The options and the filter are passed together, so the single-pick rule and the
            // closed-polyline rule both apply.
            PromptSelectionResult psr = ed.GetSelection(selOPTS, acSelFtr);
            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet selSet = psr.Value;

                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Resets the mouse cursor to the default arrow before the loop runs.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        //Encontra informacoes da selecao
                        for (int i = 0; i < selSet.Count; i++)
                        {
                            //Pega o ID do objeto geometrico (poligono/linha)
                            ObjectId OID = selSet.GetObjectIds()[i];
                            //Abre o poligono/polilinha selecionada
                            Autodesk.AutoCAD.DatabaseServices.Polyline poly = trans.GetObject(OID, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                            if (poly != null)
                            {
                                List<Coordinate> parte = new List<Coordinate>();
                                //Armazena todos os vertices da linha no array (polilinha)
                                for (int h = 0; h < poly.NumberOfVertices; h++)
                                {
                                    parte.Add(new Coordinate(poly.GetPoint2dAt(h).X, poly.GetPoint2dAt(h).Y));
                                }
                                // A closed LWPOLYLINE does not store its first vertex again at the
                                // end, so it is appended here to close the ring explicitly. For
                                // example, a square with 4 vertices becomes 5 coordinates, and the
                                // last one equals the first.
                                parte.Add(parte[0]);

                                // The same closed ring is copied into Teltano points in the same
                                // order, because AGE_WRITE_COORDS takes that point type.
                                var coords = new List<Teltano.FieldData.Point>();
                                foreach (var item in parte)
                                {
                                    coords.Add(new Teltano.FieldData.Point(item.X, item.Y));
                                }

                                AGENGINE.AGE_WRITE_COORDS(coords);

                                // The PNG is written to the same fixed path on every call. Each
                                // new thumbnail replaces the previous one, including within one
                                // run when several polylines were picked.
                                AGENGINE.AGE_BITMAP(parte, 66, 200, 246, 10, true).Save(@"c:\teltano\AgroCAD\Data\THUMB.png");
                            }

                        }
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                        return;
                    }
                }
            }
        }


        #region GERENCIAMENTO DE ÁREAS
        //============= aeRegistry ============= GERENCIAMENTO DE ÁREAS
        [CommandMethod("GOREG")]
        public void aeRegistry()
        {
            try
            {
                Application.ShowModalDialog(TELA_REG);
                // The return code is read before GetAreasFromServer runs, so the branch below
                // depends on what the dialog left in _areaRet.RETURN.
                int ret_val = TELA_REG._areaRet.RETURN;
                TELA_REG.GetAreasFromServer();
                // The allowed limits are replaced after every dialog close, whatever the return
                // code is.
                AGENGINE.AGE_ALLOWED_LIMITS = TELA_REG._areaRet.LBoundaries;
                if (ret_val == 1)
                {
                    AGENGINE.AGE_ALLOWED_LIMITS = TELA_REG._areaRet.LBoundaries;
                    AGENGINE.AGE_ALLOWED_DESCRIPTIONS = TELA_REG._areaRet.LDescriptions;
                    // This branch runs only for return code 1, after the boundaries and
                    // descriptions have been copied into AGENGINE.
                    adiciona_limites();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // This handler shows ex.ToString(), which includes the stack trace; the other
                // handlers in this file show only the message.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        // FUNÇÃO USADA PELO GERENCIAMENTO DE ÁREAS
        //Adiciona carga de trabalho
        public void adiciona_limites()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // The loop flag is cleared only in the else branch below, so pressing Escape or
            // picking nothing at the selection prompt is the way out.
            bool status = true;
            while (status)
            {
                ed.WriteMessage("\nSelecione o limite a ser adicionado: ");
                //Seleciona o poligono (direcionar somente para as
                //feicoes definidas como "campo" ou "cobertura") que delimita a topologia do mapa
                PromptSelectionOptions selOPTS = new PromptSelectionOptions();

                //Criar o vetor com os tipos de objetos que podemos selecionar
                TypedValue[] acTypValAr = new TypedValue[7];

                //Monta o filtro para selecionar objetos "LWPOLYLINE" que representam UM polígono de campo.
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 3);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 129), 4);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);

                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                //Array dos pontos que definem o poligono de campo
                List<List<Coordinate>> partes = new List<List<Coordinate>>();

                PromptSelectionResult psr = ed.GetSelection(selOPTS, acSelFtr);
                if (psr.Status == PromptStatus.OK)
                {
                    SelectionSet selSet = psr.Value;

                using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            // The description is asked for after the selection, while the
                            // transaction is already open. Spaces are allowed so the description
                            // can be several words.
                            PromptStringOptions pStrOpts = new PromptStringOptions("\nDescrição do limite: ");
                            pStrOpts.AllowSpaces = true;
                            PromptResult pStrRes = doc.Editor.GetString(pStrOpts);
                            // When the description prompt is cancelled, no area is added, but the
                            // transaction still commits and the loop asks for the next limit.
                            if (pStrRes.Status == PromptStatus.OK)
                            {
                                //Retorna as coordenadas do polígono/limite
                                var coords = new List<List<Teltano.FieldData.Point>>();

                                //Encontra informacoes da selecao
                                for (int i = 0; i < selSet.Count; i++)
                                {
                                    //Pega o ID do objeto geometrico (poligono/linha)
                                    ObjectId OID = selSet.GetObjectIds()[i];
                                    //Abre o poligono/polilinha selecionada
                                    Autodesk.AutoCAD.DatabaseServices.Polyline poly = trans.GetObject(OID, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                    if (poly != null)
                                    {
                                        //Coordenadas Geográficas
                                        var xy_GCS = new List<Teltano.FieldData.Point>();
                                        //Armazena todos os vertices da linha no array (polilinha)
                                        for (int h = 0; h < poly.NumberOfVertices; h++)
                                        {
                                            // Pontos convertidos
                                            xy_GCS.Add(new Teltano.FieldData.Point(poly.GetPoint2dAt(h).X, poly.GetPoint2dAt(h).Y));
                                        }

                                        // Each polyline becomes one ring of the area, in selection
                                        // order.
                                        coords.Add(xy_GCS);
                                    }
                                }

                                string desc = pStrRes.StringResult;
                                // The raw drawing coordinates are sent together with the integer
                                // value of COORDINATES.AE_EPSG_CODE.
                                AGAreaManager.AREAS.AddNewArea(coords, desc, Convert.ToInt32(COORDINATES.AE_EPSG_CODE));
                            }

                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                        }
                    }
                }
                else
                {
                    // This is the only place the loop ends.
                    status = false;
                }
            }
        }
        #endregion

        //CHECAGEM DE LIMITES AUTORIZADOS
        [CommandMethod("GOUNL")]
        public void working_limits()
        {
            // The server refresh and the copy into AGENGINE.AGE_ALLOWED_LIMITS happen before the
            // user is prompted, so the stored limits are current when the check runs.
            TELA_REG.GetAreasFromServer();
            AGENGINE.AGE_ALLOWED_LIMITS = TELA_REG._areaRet.LBoundaries;

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage("\nSelecione os limites de trabalho: ");
            //Seleciona o poligono (direcionar somente para as
            //feicoes definidas como "campo" ou "cobertura") que delimita a topologia do mapa
            PromptSelectionOptions selOPTS = new PromptSelectionOptions();

            //Criar o vetor com os tipos de objetos que podemos selecionar
            TypedValue[] acTypValAr = new TypedValue[7];

            //Monta o filtro para selecionar objetos "LWPOLYLINE" que representam UM polígono de campo.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 3);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 129), 4);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            //Array dos pontos que definem o poligono de campo
            List<List<Teltano.FieldData.Point>> testadas = new List<List<Teltano.FieldData.Point>>();

            // No SingleOnly is set here, so several work boundaries can be checked in one run.
            PromptSelectionResult psr = ed.GetSelection(selOPTS, acSelFtr);
            //Encontra informacoes da selecao
            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet selSet = psr.Value;



                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        for (int i = 0; i < selSet.Count; i++)
                        {
                            //Pega o ID do objeto geometrico (poligono/linha)
                            ObjectId OID = selSet.GetObjectIds()[i];
                            //Abre o poligono/polilinha selecionada
                            Autodesk.AutoCAD.DatabaseServices.Polyline poly = trans.GetObject(OID, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                            if (poly != null)
                            {
                                var xy_GCS = new List<Teltano.FieldData.Point>();
                                //Armazena todos os vertices da linha no array (polilinha)
                                for (int h = 0; h < poly.NumberOfVertices; h++)
                                {
                                    //Pontos convertidos
                                    xy_GCS.Add(new Teltano.FieldData.Point(poly.GetPoint2dAt(h).X, poly.GetPoint2dAt(h).Y));
                                }
                                // Closes each ring by repeating the first vertex; for example, a
                                // triangle becomes 4 points.
                                xy_GCS.Add(xy_GCS[0]);
                                testadas.Add(xy_GCS);
                            }
                        }

                        // A true result is reported as some limits not being authorized, and a
                        // false result as all of them being authorized.
                        if (AGENGINE.AGE_FILTER_CANDIDATES(testadas, 1.0, 0.2, true, true))
                            System.Windows.Forms.MessageBox.Show("Alguns limites não foram autorizados");
                        else
                            System.Windows.Forms.MessageBox.Show("Todos os limites foram autorizados com sucesso");

                        // The commit runs after the message box is closed.
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                        return;
                    }
                }
            }
        }

        //============= check_coords =============
        //Checa o âmbito da coordenada no limite liberado
        [CommandMethod("CCX")]
        public void check_coords()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            //############################## SELEÇÃO DAS COORDENADAS ##############################
            // INICIA A SELEÇÃO
            ed.WriteMessage("\nSelecione os limites permitidos: ");
            //Seleciona o poligono (direcionar somente para as
            //feicoes definidas como "campo" ou "cobertura") que delimita a topologia do mapa
            PromptSelectionOptions selOPTS = new PromptSelectionOptions();
            // Same single-pick rule as CBMP; a window pick can still return more than one polygon.
            selOPTS.SingleOnly = true; //DEFAULT "limite permitido" é UNICO

            //Criar o vetor com os tipos de objetos que podemos selecionar
            TypedValue[] acTypValAr = new TypedValue[7];
            //Monta o filtro para selecionar objetos "LWPOLYLINE" que representam UM polígono de campo.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 3);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 129), 4);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            //Array dos pontos que definem o poligono de campo
            List<List<Coordinate>> partes = new List<List<Coordinate>>();

            PromptSelectionResult psr = ed.GetSelection(selOPTS, acSelFtr);
            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet selSet = psr.Value;

                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        //Encontra informacoes da selecao
                        for (int i = 0; i < selSet.Count; i++)
                        {
                            //Pega o ID do objeto geometrico (poligono/linha)
                            ObjectId OID = selSet.GetObjectIds()[i];
                            //Abre o poligono/polilinha selecionada
                            Autodesk.AutoCAD.DatabaseServices.Polyline poly = trans.GetObject(OID, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                            if (poly != null)
                            {
                                List<Coordinate> parte = new List<Coordinate>();
                                //Armazena todos os vertices da linha no array (polilinha)
                                for (int h = 0; h < poly.NumberOfVertices; h++)
                                {
                                    parte.Add(new Coordinate(poly.GetPoint2dAt(h).X, poly.GetPoint2dAt(h).Y));
                                }
                                // The boundary ring is closed by repeating its first vertex before
                                // it is stored.
                                parte.Add(parte[0]);
                                partes.Add(parte);
                            }
                        }
                        // This first transaction only collects the boundary, and it ends before
                        // the second prompt opens its own transaction.
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }
            }

            // partes stays empty when the boundary selection was cancelled or failed, so the
            // second prompt is never shown.
            if (partes.Count > 0)
            {
                //COMPARAR COM AS COORDENADAS DO LIMITE
                List<Coordinate> limite = partes[0];
                //############################## SELEÇÃO DAS COORDENADAS ##############################
                // INICIA A SELEÇÃO
                ed.WriteMessage("\nSelecione os objetos a serem testados: ");

                //Criar o vetor com os tipos de objetos que podemos selecionar
                TypedValue[] acTypValArt = new TypedValue[1];
                //Monta o filtro para selecionar objetos "LWPOLYLINE"
                acTypValArt.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

                SelectionFilter acSelFtrt = new SelectionFilter(acTypValArt);

                PromptSelectionResult psrt = ed.GetSelection(acSelFtrt);
                if (psrt.Status == PromptStatus.OK)
                {
                    SelectionSet selSet = psrt.Value;

                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            //Encontra informacoes da selecao
                            for (int i = 0; i < selSet.Count; i++)
                            {
                                //Pega o ID do objeto geometrico (poligono/linha)
                                ObjectId OID = selSet.GetObjectIds()[i];
                                //Abre o poligono/polilinha selecionada
                                Autodesk.AutoCAD.DatabaseServices.Polyline poly = trans.GetObject(OID, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;

                                bool iscc = false;
                                // A polyline counts as closed when its Closed flag is set or when
                                // its first and last vertices are less than 0.1 drawing units
                                // apart. For example, with endpoints (0,0) and (0,0.05) the
                                // distance is 0.05, so iscc becomes true. This flag is passed to
                                // AGE_CHECK.
                                if (poly.Closed || poly.GetPoint2dAt(0).GetDistanceTo(poly.GetPoint2dAt(poly.NumberOfVertices - 1)) < 0.1)
                                    iscc = true;
                                if (poly != null)
                                {
                                    // The tested vertex list is passed as stored; the first vertex
                                    // is not appended even when iscc is true.
                                    List<Coordinate> parte = new List<Coordinate>();
                                    //Armazena todos os vertices da linha no array (polilinha)
                                    for (int h = 0; h < poly.NumberOfVertices; h++)
                                    {
                                        parte.Add(new Coordinate(poly.GetPoint2dAt(h).X, poly.GetPoint2dAt(h).Y));
                                    }
                                    //####################################################################
                                    //################## - VERIFICA SE PERTENCE AO LIMITE ################
                                    if (AGENGINE.AGE_CHECK(limite, parte, 1.0, 0.8, iscc, true)) //SE 80% CONTIDO
                                    {
                                        // ByAci sets an explicit colour that overrides the layer
                                        // colour. The commit below saves it in the drawing, so the
                                        // result of the test stays visible.
                                        poly.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 3);
                                    }
                                    else
                                    {
                                        poly.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1);
                                    }
                                }
                            }
                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // When an AutoCAD exception occurs, the whole batch of colour changes
                            // is aborted.
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                            return;
                        }
                    }
                }
            }
        }

        //############################## ( PUBLICAÇÃO ) ##############################
        //Publicar para os Dispositivos [ Telas ]
        [CommandMethod("K60PUB")]
        public void aeMaps()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;
            try
            {
                //Converte coordenadas do AGAP_GMD no CAD
                COORDS_A2G();
                // COORDS_A2G has already run before the dialog opens, so it runs even when the
                // user cancels.
                Application.ShowModalDialog(new PUBLISH());
                // Code 1 calls maps_publish, 2 calls aePublishGoogle and 3 calls aePublishCFT. Any
                // other code publishes nothing, and only one of the three branches can match a
                // given code.
                int ret_val = AGENGINE._publishRet.RETURN;
                if (ret_val == 1)
                {
                    maps_publish(AGENGINE._publishRet.SIMPLIFICAR);
                }
                if (ret_val == 2)
                {
                    aePublishGoogle(AGENGINE._publishRet.SIMPLIFICAR);
                }
                if (ret_val == 3)
                {
                    aePublishCFT(AGENGINE._publishRet.SIMPLIFICAR);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only AutoCAD runtime exceptions reach this message box; the full exception text
                // is shown.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        //############################## ( PUBLICAÇÃO ) ##############################
    }
}
