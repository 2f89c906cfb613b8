/*
 * Provides AutoCAD commands and helpers that work on the active drawing's polylines, lines, solids
 * and points. maps_publish gathers the selected entities into parallel lists of ids, XY
 * coordinates and CSS-style colors, resolving by-layer colors through LayerColors, and hands them
 * to AGENGINE.AE_MAPS_PUBLISH. The jtal command turns selected polylines into NetTopologySuite
 * polygons and joins them with conecta_talhoes, which uses DistaGeom to link the nearest pieces
 * one at a time, then draws each resulting part. The k60DEL command repeatedly asks for a point,
 * erases the picked polyline on the AGENGINE.LAY_COVERED layer, and erases the route polylines
 * that AGENGINE.AGE_COVERED_CONTAINS matches against it. aei and aeu share the LAYERSISO
 * collection: aei records the layers it passes to Congelar_Layer, and aeu later works through
 * those names and removes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Distance;

namespace AGE
{
    /// <summary>
    /// !!! <c>class</c> AUTOCAD para funções exlusivas do Autocad
    /// 
    /// FUNÇÕES PRESENTES NESTE ARQUIVO:
    /// 
    /// 1. maps_publish
    /// 
    ///       
    /// </summary>
    public partial class AUTOCAD
    {
        #region METODOS

        /// <summary>
        /// Runs as a single pass: it prompts for a filtered selection, reads every picked entity
        /// inside one transaction, sorts each one into closed outlines, lines or points, and then
        /// publishes. If the user cancels the selection, nothing else happens. The method is async
        /// void, so the caller regains control at the await near the end while the notice window is
        /// still shown.
        /// </summary>
        public static async void maps_publish(bool SIMPLIFICAR)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            (List<string> layerList, List<int> colorList) tulpleLayerColors = LayerColors(db);
            List<string> layerList = tulpleLayerColors.layerList;
            List<int> colorList = tulpleLayerColors.colorList;

            // Builds an OR group of four entity types, so the selection prompt only accepts
            // polylines, points, lines and 2D solids; the opening and closing operator entries
            // bracket the four type codes and must stay at the first and last slots.
            TypedValue[] acTypValAr = new TypedValue[6];
            acTypValAr.SetValue(new TypedValue(Convert.ToInt32(DxfCode.Operator), "<OR"), 0);  // OU
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(Polyline)).DxfName), 1);   // polilinha
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(DBPoint)).DxfName), 2); // ponto (de GPS normalmente)
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(Line)).DxfName), 3);    // reta simples (sempre duas pontas)
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(Solid)).DxfName), 4);    // solido (triangulo ou quadrilatero)
            acTypValAr.SetValue(new TypedValue(Convert.ToInt32(DxfCode.Operator), "OR>"), 5);    // fim do OU

            SelectionFilter acSelFtrCrvs = new SelectionFilter(acTypValAr);

            PromptSelectionResult selRes = ed.GetSelection(acSelFtrCrvs);

            if (selRes.Status == PromptStatus.OK)
            {
                // Entities are only opened for reading here, and the transaction is committed
                // after the publish call returns.
                Transaction tr = doc.TransactionManager.StartTransaction();
                using (tr)
                {
                    //==== percorrendo a LISTA de objetos SELECIONADOS !!
                    SelectionSet selSet = selRes.Value;

                    //==== LISTAS que armazenam os OBJETOS COLETADOS do MAPA
                    List<string> ltal_lines = new List<string>();
                    // Each kind of output has three parallel lists: the entry at index i of the
                    // id, coordinate and color lists describes the same entity, so every branch
                    // below adds to all three lists of one group together. The ltal group receives
                    // closed polylines; lines, 2D solids and open polylines go to the lines group;
                    // points go to their own group with one coordinate each.
                    List<string> lines = new List<string>();
                    List<string> Points = new List<string>();

                    List<List<Coordinate>> ltal_coords = new List<List<Coordinate>>();
                    List<List<Coordinate>> lines_coords = new List<List<Coordinate>>();
                    List<Coordinate> points_coords = new List<Coordinate>();

                    List<string> ltal_colors = new List<string>();
                    List<string> lines_colors = new List<string>();
                    List<string> points_colors = new List<string>();

                    for (int i = 0; i < selSet.Count; i++)
                    {
                        ObjectId acQhxv = selSet.GetObjectIds()[i];
                        // Each branch below tests the exact runtime type name, so an object is
                        // handled by at most one branch, and any other type in the set is skipped.
                        DBObject acQhx = tr.GetObject(acQhxv, OpenMode.ForRead);

                        //==== LINHAS
                        if (acQhx.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Line")
                        {
                            Line line = acQhx as Line;
                            List<Coordinate> Coords = new List<Coordinate>();

                            if (line != null)
                            {
                                // Only X and Y are kept; the Z of both end points is dropped.
                                Coords.Add(new Coordinate(line.StartPoint.X, line.StartPoint.Y));
                                Coords.Add(new Coordinate(line.EndPoint.X, line.EndPoint.Y));

                                // The entity's own color is taken first and replaced by its
                                // layer's color when the entity is set to ByLayer.
                                int color = line.Color.ColorValue.ToArgb();

                                if (line.Color.IsByLayer)
                                {
                                    // The layer is found by name in the lists from LayerColors,
                                    // and its color sits at the same index.
                                    color = colorList[layerList.IndexOf(line.Layer)];
                                }

                                var colour = System.Drawing.Color.FromArgb(color);
                                // Converts ARGB to a CSS string and drops alpha; for example, an
                                // ARGB of 0xFF00FF00 gives R=0, G=255, B=0 and the string
                                // rgb(0,255,0).
                                string colourJavaScriptCss = "rgb(" + colour.R.ToString("0") + "," + colour.G.ToString("0") + "," + colour.B.ToString("0") + ")";
                                // The id is the prefix AGK followed by the entity's handle, which
                                // is unique within the drawing, so ids do not collide between
                                // entities in one publish.
                                string Id = "AGK" + acQhx.Handle.ToString();

                                lines.Add(Id);
                                lines_coords.Add(Coords);
                                lines_colors.Add(colourJavaScriptCss);

                            }
                        }

                        //==== SOLIDs
                        if (acQhx.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Solid")
                        {
                            Solid solid = acQhx as Solid;
                            List<Coordinate> Coords = new List<Coordinate>();

                            if (solid != null)
                            {
                                // Uses corners 0, 1, 3 and 2 (a solid's corners run in Z order, as
                                // Add2DSolid is given them) and repeats corner 0 to close the shape,
                                // giving five coordinates. The solid is sent with the lines, not
                                // the outlines.
                                Coords.Add(new Coordinate(solid.GetPointAt(0).X, solid.GetPointAt(0).Y));
                                Coords.Add(new Coordinate(solid.GetPointAt(1).X, solid.GetPointAt(1).Y));
                                Coords.Add(new Coordinate(solid.GetPointAt(3).X, solid.GetPointAt(3).Y));
                                Coords.Add(new Coordinate(solid.GetPointAt(2).X, solid.GetPointAt(2).Y));
                                Coords.Add(new Coordinate(solid.GetPointAt(0).X, solid.GetPointAt(0).Y));

                                int color = solid.Color.ColorValue.ToArgb();

                                if (solid.Color.IsByLayer)
                                {
                                    color = colorList[layerList.IndexOf(solid.Layer)];
                                }

                                var colour = System.Drawing.Color.FromArgb(color);
                                string colourJavaScriptCss = "rgb(" + colour.R.ToString("0") + "," + colour.G.ToString("0") + "," + colour.B.ToString("0") + ")";
                                string Id = "AGK" + acQhx.Handle.ToString();

                                lines.Add(Id);
                                lines_coords.Add(Coords);
                                lines_colors.Add(colourJavaScriptCss);

                            }
                        }

                        //==== polilinhas
                        if (acQhx.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                        {
                            Polyline plin2d = acQhx as Polyline;
                            List<Coordinate> Coords = new List<Coordinate>();

                            if (plin2d != null)
                            {
                                // Only vertex positions are read and bulge values are not, so an
                                // arc segment reaches the output as the straight chord between its
                                // two vertices.
                                for (int j = 0; j < plin2d.NumberOfVertices; j++)
                                {
                                    var Point2d = plin2d.GetPoint2dAt(j);
                                    Coords.Add(new Coordinate(Point2d.X, Point2d.Y));
                                }

                                int color = plin2d.Color.ColorValue.ToArgb();

                                if (plin2d.Color.IsByLayer)
                                {
                                    color = colorList[layerList.IndexOf(plin2d.Layer)];
                                }

                                var colour = System.Drawing.Color.FromArgb(color);
                                string colourJavaScriptCss = "rgb(" + colour.R.ToString("0") + "," + colour.G.ToString("0") + "," + colour.B.ToString("0") + ")";
                                string Id = "AGK" + acQhx.Handle.ToString();

                                // Closed polylines are sent as outlines without the first vertex
                                // repeated at the end; open ones travel with the lines.
                                if (plin2d.Closed)
                                {
                                    ltal_lines.Add(Id);
                                    ltal_coords.Add(Coords);
                                    ltal_colors.Add(colourJavaScriptCss);
                                }
                                else
                                {
                                    lines.Add(Id);
                                    lines_coords.Add(Coords);
                                    lines_colors.Add(colourJavaScriptCss);
                                }
                            }
                        }


                        //==== pontos
                        if (acQhx.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.DBPoint")
                        {
                            DBPoint point = acQhx as DBPoint;

                            if (point != null)
                            {
                                // Points take the red, green and blue channels of their
                                // EntityColor directly, with no ByLayer lookup as in the other
                                // branches.
                                string colourJavaScriptCss = "rgb(" + point.EntityColor.Red.ToString("0") + "," + point.EntityColor.Green.ToString("0") + "," + point.EntityColor.Blue.ToString("0") + ")";
                                Point3d location = point.Position;
                                string Id = "AGK" + acQhx.Handle.ToString();

                                Points.Add(Id);
                                points_coords.Add(new Coordinate(location.X, location.Y));
                                points_colors.Add(colourJavaScriptCss);

                            }
                        }

                    }

                    //==== ENVIANDO INFORMAÇÕES PARA PUBLICAÇÃO
                    bool response = AGENGINE.AE_MAPS_PUBLISH(ltal_coords, lines_coords, points_coords, ltal_lines, lines, Points, ltal_colors, lines_colors, points_colors, Convert.ToInt32(COORDINATES.AE_EPSG_CODE), SIMPLIFICAR);
                    // The publish call receives the three groups, the EPSG code from COORDINATES
                    // converted to an integer, and the SIMPLIFICAR flag given to this method; its
                    // boolean result decides whether the notice window is shown.
                    tr.Commit();

                    if (response)
                    {
                        // On success a COPYCLIP window is shown for 5000 milliseconds and then
                        // closed; because the delay is awaited, AutoCAD is not blocked while it
                        // runs.
                        COPYCLIP copyclip = new COPYCLIP();

                        copyclip.Show();
                        //pause para a notificação/copie do Link ser visto pelo usuário
                        await Task.Delay(5000);
                        copyclip.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Walks the layer table and records each layer's name and ARGB color at matching indices,
        /// so colorList[k] belongs to layerList[k], in the table's enumeration order.
        /// </summary>
        public static (List<string>, List<int>) LayerColors(Database db)
        {
            List<string> layerList = new System.Collections.Generic.List<string>();
            List<int> colorList = new System.Collections.Generic.List<int>();

            // An open-close transaction is started on the database and disposed without a commit;
            // only the values read from the records are kept.
            using (Transaction acTrans = db.TransactionManager.StartOpenCloseTransaction())
            {
                foreach (ObjectId acObjId in (acTrans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable))
                {
                    LayerTableRecord lay = acTrans.GetObject(acObjId, OpenMode.ForWrite) as LayerTableRecord;
                    layerList.Add(lay.Name);
                    colorList.Add(lay.Color.ColorValue.ToArgb());
                }
            }

            return (layerList, colorList);
        }

        /// <summary>
        /// Command jtal: the user selects polylines, and each becomes a one-polygon MultiPolygon.
        /// When there are at least two, they are merged into connected shapes that are drawn as new
        /// polylines.
        /// </summary>
        [CommandMethod("jtal")]
        public static void monta_ltal()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            TypedValue[] acTypValAr = new TypedValue[1];

            // Only polylines can be picked, so the as-cast below yields a Polyline for each
            // selected object.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(Polyline)).DxfName), 0);

            SelectionFilter acSelFtrCrvs = new SelectionFilter(acTypValAr);

            PromptSelectionResult selRes = ed.GetSelection(acSelFtrCrvs);

            if (selRes.Status == PromptStatus.OK)
            {
                Transaction tr = doc.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        SelectionSet selSet = selRes.Value;
                        // Collects one MultiPolygon per usable polyline, in selection order; the
                        // first entry becomes the seed that conecta_talhoes grows from.
                        List<MultiPolygon> LTAL = new List<MultiPolygon>();

                        //percorrendo objetos SELECIONADOS
                        for (int i = 0; i < selSet.Count; i++)
                        {
                            ObjectId acQhxv = selSet.GetObjectIds()[i];
                            Polyline acQhx = tr.GetObject(acQhxv, OpenMode.ForRead) as Polyline;
                            List<Coordinate> Coords = new List<Coordinate>();

                            if (acQhx != null)
                            {
                                for (int j = 0; j < acQhx.NumberOfVertices; j++)
                                {
                                    var Point2d = acQhx.GetPoint2dAt(j);
                                    Coords.Add(new Coordinate(Point2d.X, Point2d.Y));
                                }
                                // The first coordinate is appended to close the ring whether or
                                // not the polyline is flagged Closed. A triangle with three
                                // vertices becomes four coordinates and passes the check below; a
                                // two-vertex polyline gives three coordinates and is skipped.
                                Coords.Add(Coords[0]);

                                // Only rings with more than three coordinates become plots.
                                if (Coords.Count > 3)
                                {
                                    // A NetTopologySuite LinearRing must be closed, which the
                                    // appended first point provides.
                                    LinearRing linearRing = new LinearRing(Coords.ToArray());
                                    Polygon polygon = new Polygon(linearRing);
                                    Polygon[] polygons = { polygon };
                                    LTAL.Add(new MultiPolygon(polygons));
                                }

                            }
                        }

                        // With a single polygon nothing is drawn, since there is nothing to join.
                        if (LTAL.Count > 1)
                        {
                            // conecta_talhoes removes items from LTAL as it merges them, so the
                            // list is emptied by this call.
                            Geometry contiguos = conecta_talhoes(LTAL);

                            for (int i = 0; i < contiguos.NumGeometries; i++)
                            {
                                // Each part of the merged geometry is handed separately to
                                // CriaPlineLayer as its full coordinate sequence, along with the
                                // fixed arguments shown.
                                CriaPlineLayer(contiguos.GetGeometryN(i).Coordinates.ToList(), "0", 0, true, 0);
                            }
                        }

                        tr.Commit();
                    }
                    catch
                    {
                        // Any exception, whether from the geometry operations or from drawing,
                        // aborts the transaction, and the command ends without a message.
                        tr.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Greedy merge: it starts from the first polygon, then on each round measures every
        /// remaining polygon against the growing result, takes the nearest, and unions the result
        /// with that polygon and with a thin buffered segment between their nearest points. For
        /// polygons A, B and C, where C is 2 units from A and B is 10 units from A but 1 unit from
        /// C, round one adds C through a 2-unit link and round two adds B through its 1-unit link
        /// to C. The input list is consumed: the first item is removed at once and each merged item
        /// afterwards.
        /// </summary>
        public static Geometry conecta_talhoes(List<MultiPolygon> LTAL)
        {
            Geometry current = LTAL[0];
            LTAL.RemoveAt(0);

            while (LTAL.Count > 0)
            {
                // Reset on each round so the first distance below double.MaxValue becomes the
                // candidate.
                double distanceFromLinks = double.MaxValue;
                int key = -1;
                Coordinate[] coordFroSnap = new Coordinate[2];

                //percorrendo LTAL fixo
                for (int i = 0; i < LTAL.Count; i++)
                {
                    //percorrendo Talhoes
                    MultiPolygon talhao = LTAL[i];
                    // Distance is measured to the whole current union, so a polygon already
                    // touching any merged part has distance 0 and is linked by a zero-length
                    // segment.
                    var (distancia, coordSrc, coordDst) = DistaGeom(current, talhao);

                    if (distancia < distanceFromLinks)
                    {
                        key = i;
                        coordFroSnap = new Coordinate[2] { coordSrc, coordDst };
                        distanceFromLinks = distancia;
                    }
                }

                if (key > -1)
                {
                    LineString line = new LineString(coordFroSnap);
                    // Buffering by 0.00001 drawing units gives the link line an area, so the union
                    // joins the pieces into one polygon; the polygon itself is buffered by the
                    // same amount before its union.
                    current = current.Union(line.Buffer(0.00001)).Union(LTAL[key].Buffer(0.00001));
                    LTAL.RemoveAt(key);
                }
            }

            return current;
        }

        /// <summary>
        /// Returns the shortest distance between the two geometries, followed by the point on geo1
        /// and the point on geo2 that realize it, in that order.
        /// </summary>
        public static (double, Coordinate, Coordinate) DistaGeom(Geometry geo1, Geometry geo2)
        {
            double distance = geo1.Distance(geo2);
            Coordinate[] coords = DistanceOp.NearestPoints(geo1, geo2);
            return (distance, coords[0], coords[1]);
        }

        /// <summary>
        /// Command k60DEL: after a login check, it repeats a pick-and-erase cycle until the point
        /// prompt is answered with anything other than a point or no covered polylines remain. Each
        /// cycle runs in its own transaction, so erasures from earlier clicks are committed before
        /// the next prompt.
        /// </summary>
        [CommandMethod("k60DEL")]
        public void aedel()
        {
            // The command does nothing unless Teltano.LicenseSystem.CheckLogin returns true.
            if (!Teltano.LicenseSystem.CheckLogin())
                return;

            //--------------------------------------------------
            //----------------Variaveis do AutoCAD---------------
            //--------------------------------------------------
            // VARIAVÉIS DO AUTOCAD 
            Autodesk.AutoCAD.ApplicationServices.Document curDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor editor = curDoc.Editor;
            Database database = curDoc.Database;

            //--------------------------------------------------
            //---------- CARREGANDO VARIAVEIS LISP -------------
            //--------------------------------------------------
            // Puxar variaveis lisp definidas pelo usuario

            // verifica AGK_PRODUCT_DESCRIPTION
            try
            {
                // The symbol is read only to see whether reading throws; when it does, the symbol
                // is created with the value AGKEZ.
                string product = curDoc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                curDoc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }
            // For any product value other than AGKEZ, the route layer names and colors in AGENGINE
            // are replaced by six Lisp variables set by the user; with AGKEZ the existing AGENGINE
            // values are kept.
            if (curDoc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_GUIDELINES = curDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(curDoc.GetLispSymbol("COR_LAY_PLANTIO").ToString());
                AGENGINE.LAY_OPTIMIZED_GUIDELINES = curDoc.GetLispSymbol("NOM_LAY_MANOBRAS").ToString();
                AGENGINE.RGB_OPTIMIZED_GUIDELINES = AGENGINE.AGE_STR2COLOR(curDoc.GetLispSymbol("COR_LAY_MANOBRAS").ToString());
                AGENGINE.LAY_CROPLINES = curDoc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
                AGENGINE.RGB_CROPLINES = AGENGINE.AGE_STR2COLOR(curDoc.GetLispSymbol("COR_LAY_COLHEITA").ToString());
            }

            // o loop principal!!
            bool looop = true;
            // Each pass reselects the covered polylines, because the previous pass may have erased
            // one of them.
            while (looop)
            {
                //--------------------------------------------------
                //-------- VARREDURA DA GEOMETRIA COLHIDO ----------
                //--------------------------------------------------
                TypedValue[] acTypValAr = new TypedValue[4];
                // Matches only polylines that lie on the AGENGINE.LAY_COVERED layer.
                acTypValAr.SetValue(new TypedValue(Convert.ToInt32(DxfCode.Operator), "<AND"), 0);  // AND
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(Polyline)).DxfName), 1);   // tipo polilinha
                acTypValAr.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_COVERED), 2);
                acTypValAr.SetValue(new TypedValue(Convert.ToInt32(DxfCode.Operator), "AND>"), 3);    // fim do AND

                SelectionFilter acSelFtrCrvs = new SelectionFilter(acTypValAr);

                // SelectAll searches the whole drawing without prompting; when no polyline
                // matches, the loop ends.
                var selAed_cola = editor.SelectAll(acSelFtrCrvs);

                if (selAed_cola.Status == PromptStatus.OK)
                {
                    //--------------------------------------------------
                    //------------- LOOP SELEÇÃO DE BORDAS -------------
                    //--------------------------------------------------
                    //objetos para iconizar AED (bordas colhidas)
                    SelectionSet selSet_cola = selAed_cola.Value;
                    //abre transaçao
                    Transaction tr = database.TransactionManager.StartTransaction();
                    // OSMODE is read before the try block so that the catch below can put the same
                    // value back.
                    using (tr)
                    {
                        // armazena OSMODE
                        var ui = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("OSMODE");
                        // OSMODE holds the object snap bits as a 16-bit integer, hence the cast to
                        // short.
                        short osmode = (short)ui;

                        try
                        {
                            //------- sistemas de camadas ---------
                            // FREEZE vinhas colhidas
                            Congelar_Layer(AGENGINE.LAY_COVERED, false);

                            //*TospnapOFF
                            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", 0);

                            //-------------------------------------------
                            //-------------- SETANDO PONTO --------------
                            //-------------------------------------------
                            // referencia clicada pelo usuario
                            PromptPointResult PPR;
                            // Object snap is set to 0 while the point is requested, so the click
                            // lands where the cursor is rather than on a snapped feature; the
                            // original value is restored straight after the prompt. Congelar_Layer
                            // is called for the covered layer with false before the prompt and
                            // with true after it.
                            PromptPointOptions PPO = new PromptPointOptions("");
                            PPO.Message = AGK_Translation_Loader.I18n.TXT("@GOFARM_string19");   //"\nAponte o MOUSE para os TALHÕES que irão remover PLANTIO, COLHEITA e MANOBRAS desta área (PRESSIONE ESC PARA FINALIZAR): ";
                            // AllowNone lets Enter end the command: the status is then not OK and
                            // the loop flag is cleared, as it is for Esc.
                            PPO.AllowNone = true;
                            PPR = curDoc.Editor.GetPoint(PPO);



                            //*TospnapON
                            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", osmode);

                            //------- sistemas de camadas ---------
                            // UNFREEZE (congela) camada colhido
                            Congelar_Layer(AGENGINE.LAY_COVERED, true);

                            //-------------------------------------------
                            //------------ SETANDO COORDENADA -----------
                            //-------------------------------------------
                            if (PPR.Status == PromptStatus.OK)
                            {
                                // pega click do usuario
                                Point3d P = PPR.Value;
                                // Only X and Y of the picked point are used.
                                Coordinate referCoor = new Coordinate(P.X, P.Y);

                                // variaveis da busca no loop de cola
                                List<List<Coordinate>> CoordsPols = new List<List<Coordinate>>();  // todas as vertices dos talhoes
                                List<Coordinate> Coords = new List<Coordinate>();                  // as vertices de cada talhao
                                int KeyFind = 0;                                                   // chave de posição de todas as vertices dos talhoes
                                List<Coordinate> CoordRanking = new List<Coordinate>();            // vertices resultado

                                //--------------------------------------------
                                //----- LOOP DE SELEÇÃO TALHÃO E COORDENADA
                                //--------------------------------------------
                                //percorrendo objetos SELECIONADOS (Talhões)
                                for (int i = 0; i < selSet_cola.Count; i++)
                                {
                                    ObjectId acQhxv = selSet_cola.GetObjectIds()[i];
                                    Polyline acQhx = tr.GetObject(acQhxv, OpenMode.ForWrite) as Polyline;

                                    Coords = new List<Coordinate>();

                                    // Closed polylines get their first vertex repeated at the end
                                    // so their vertex list forms a closed ring; open ones are left
                                    // as they are.
                                    bool close = acQhx.Closed;

                                    if (acQhx != null)
                                    {

                                        //percorrendo cada vertice do talhão
                                        for (int j = 0; j < acQhx.NumberOfVertices; j++)
                                        {
                                            // captura os X e Y do vertice
                                            Coords.Add(new Coordinate(acQhx.GetPoint2dAt(j).X, acQhx.GetPoint2dAt(j).Y));
                                        }

                                        // adiciona vertices do talhão no array de todas vertices de todos talhões
                                        if (close)
                                        {   // QDO FOR FECHADO, AJEITA A QUESTÃO DO PONTO COM COORD DUPLICADA
                                            Coords.Add(Coords[0]);
                                        }

                                        // CoordsPols gets one entry per selected polyline in
                                        // selection order, which is why the index returned by
                                        // AGE_SELECT_COVERED is used directly on selSet_cola
                                        // below.
                                        CoordsPols.Add(Coords);
                                    }
                                }

                                //acha o id da polyline clicada
                                (int, List<Coordinate>) tulpleFind = AGENGINE.AGE_SELECT_COVERED(CoordsPols, referCoor);

                                // pegando apenas o id para usar nos calculos do Covered_Contains(colhidos, coords)
                                KeyFind = tulpleFind.Item1;

                                // pegando apenas as coords do talhão
                                CoordRanking = tulpleFind.Item2;

                                //-------------------------------------------
                                //---ENCONTRA ID DO TALHÃO NA SELEÇÃO INICIAL
                                //-------------------------------------------
                                // APAGA AED

                                if (KeyFind > -1)
                                {
                                    // A KeyFind of -1 or less skips this erase, but the route
                                    // cleanup below still runs with the coordinates that
                                    // AGE_SELECT_COVERED returned.
                                    ObjectId acQhxv = selSet_cola.GetObjectIds()[KeyFind];
                                    Polyline acQhx = tr.GetObject(acQhxv, OpenMode.ForWrite) as Polyline;
                                    acQhx.Erase();
                                }

                                // PODA ROTAS - pega todas as polylines dentro do layer PLANTIO, COLHEITA E MANOBRAS
                                TypedValue[] TV_Guideline = new TypedValue[8];
                                // Selects all polylines on any of the three layers named by
                                // AGENGINE.LAY_GUIDELINES, LAY_CROPLINES and
                                // LAY_OPTIMIZED_GUIDELINES.
                                TV_Guideline.SetValue(new TypedValue(Convert.ToInt32(DxfCode.Operator), "<AND"), 0);  // AND
                                TV_Guideline.SetValue(new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(Polyline)).DxfName), 1);   // tipo polilinha
                                TV_Guideline.SetValue(new TypedValue(Convert.ToInt32(DxfCode.Operator), "<OR"), 2);  // OU
                                TV_Guideline.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_GUIDELINES), 3);
                                TV_Guideline.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_CROPLINES), 4);
                                TV_Guideline.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_OPTIMIZED_GUIDELINES), 5);
                                TV_Guideline.SetValue(new TypedValue(Convert.ToInt32(DxfCode.Operator), "OR>"), 6);    // fim do OU 
                                TV_Guideline.SetValue(new TypedValue(Convert.ToInt32(DxfCode.Operator), "AND>"), 7);    // fim do AND
                                acSelFtrCrvs = new SelectionFilter(TV_Guideline);
                                // selAed_cola and selSet_cola are reused for this second
                                // selection; the next pass of the loop fills them again with
                                // covered polylines.
                                selAed_cola = editor.SelectAll(acSelFtrCrvs);

                                //percorrendo Rotas de: PLANTIO, COLHEITA e MANOBRAS
                                if (selAed_cola.Status == PromptStatus.OK)
                                {
                                    selSet_cola = selAed_cola.Value;

                                    for (int i = 0; i < selSet_cola.Count; i++)
                                    {
                                        ObjectId acQhxv = selSet_cola.GetObjectIds()[i];
                                        Polyline acQhx = tr.GetObject(acQhxv, OpenMode.ForWrite) as Polyline;

                                        if (acQhx != null)
                                        {
                                            string LayerUP = acQhx.Layer.ToUpper();
                                            // The layer name and the AGENGINE names are both
                                            // upper-cased before they are compared.
                                            if (LayerUP == AGENGINE.LAY_GUIDELINES.ToUpper() || LayerUP == AGENGINE.LAY_CROPLINES.ToUpper() || LayerUP == AGENGINE.LAY_OPTIMIZED_GUIDELINES.ToUpper())
                                            {
                                                // Vertex lists are built the same way as for the
                                                // covered outlines, repeating the first vertex for
                                                // closed polylines, so both arguments to
                                                // AGE_COVERED_CONTAINS share one layout.
                                                bool close = acQhx.Closed;
                                                Coords = new List<Coordinate>();

                                                //percorrendo cada vertice do talhão
                                                for (int j = 0; j < acQhx.NumberOfVertices; j++)
                                                {
                                                    // captura os X e Y do vertice
                                                    Coords.Add(new Coordinate(acQhx.GetPoint2dAt(j).X, acQhx.GetPoint2dAt(j).Y));
                                                }

                                                //Criando um polígono
                                                if (close)
                                                {
                                                    Coords.Add(Coords[0]);
                                                }

                                                // A route polyline is erased when
                                                // AGE_COVERED_CONTAINS returns true for it against
                                                // the picked outline's coordinates; the others stay.
                                                if (AGENGINE.AGE_COVERED_CONTAINS(CoordRanking, Coords))
                                                {
                                                    acQhx.Erase();
                                                }

                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // A cancelled or empty point prompt ends the loop; the transaction
                                // is still committed, although nothing was changed in this pass.
                                looop = false;
                            }

                            // FINALIZA transação
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception e)
                        {
                            // Only AutoCAD runtime exceptions are caught here. The pass's erasures
                            // are discarded, OSMODE is put back because the failure may have
                            // happened while it was 0, and the loop carries on to the next pass.
                            tr.Abort();
                            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", osmode);
                        }
                    }
                }
                else
                {
                    // With no polylines left on the covered layer, the command ends.
                    looop = false;
                }
            }
        }


        /// <summary>
        /// Command aeu: goes through the layer names recorded in LAYERSISO and calls Congelar_Layer
        /// with false for each. A name is removed only when that call does not throw, so names that
        /// fail stay for a later run.
        /// </summary>
        [CommandMethod("aeu")]
        public void aeu()
        {
            //--------------------------------------------------
            //----------------Variaveis do AutoCAD---------------
            //--------------------------------------------------
            // VARIAVÉIS DO AUTOCAD 
            Autodesk.AutoCAD.ApplicationServices.Document curDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor editor = curDoc.Editor;
            Database database = curDoc.Database;

            // faz UNFREEZE dos layers  
            foreach (string layerName in LAYERSISO.ToList())
            {
                // The loop runs over a ToList copy because names are removed from LAYERSISO inside
                // it; removing from the collection being enumerated would throw.
                try
                {
                    Congelar_Layer(layerName, false);
                    LAYERSISO.Remove(layerName);
                }
                catch
                {

                }
            }

        }

        /// <summary>
        /// Command aei: the user selects entities, and every drawing layer that none of them lies
        /// on is passed to Congelar_Layer with true and recorded in LAYERSISO for aeu.
        /// </summary>
        [CommandMethod("aei")]
        public void aei()
        {
            //--------------------------------------------------
            //----------------Variaveis do AutoCAD---------------
            //--------------------------------------------------
            // VARIAVÉIS DO AUTOCAD 
            Autodesk.AutoCAD.ApplicationServices.Document curDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor editor = curDoc.Editor;
            Database database = curDoc.Database;
            // All layer names are read before the selection prompt.
            List<string> all_layers_name = LayersToList(database);

            // faz loop da seleção
            var selection = editor.GetSelection();
            // A cancelled or empty selection leaves all layers untouched.
            if (selection.Status != PromptStatus.OK)
                return;

            SelectionSet selSet = selection.Value;

            Transaction tr = database.TransactionManager.StartTransaction();
            using (tr)
            {

                try
                {
                    // Holds the distinct upper-cased layer names of the selected entities;
                    // selecting items on Roads and ROADS yields the single entry ROADS.
                    List<string> list_layers_selected = new List<string>();

                    //*SELECIONA as entidades
                    for (int i = 0; i < selSet.Count; i++)
                    {
                        ObjectId acQhxv = selSet.GetObjectIds()[i];
                        Entity acQhx = tr.GetObject(acQhxv, OpenMode.ForRead) as Entity;

                        if (acQhx != null)
                        {
                            string layerName = acQhx.Layer.ToUpper();

                            // verifica e adiciona o nome da layer caso não seja repetida
                            if (!list_layers_selected.Contains(layerName))
                            {
                                list_layers_selected.Add(layerName);
                            }
                        }
                    }

                    //fazer freeze nas layers que não estão aqui
                    foreach (string layerName in all_layers_name)
                    {
                        // The layer name is upper-cased to compare against the selected names.
                        if (!list_layers_selected.Contains(layerName.ToUpper()))
                        {
                            try
                            {
                                // A layer whose call throws is skipped and not recorded, so aeu
                                // will not handle it from this run.
                                Congelar_Layer(layerName, true);
                                // LAYERSISO keeps the name in its original case, which is what aeu
                                // later passes back to Congelar_Layer.
                                LAYERSISO.Add(layerName);
                            }
                            catch
                            {

                            }
                        }
                    }


                    // Faz o commite
                    tr.Commit();
                }
                catch
                {
                    // Any other exception aborts the transaction, and the command ends without a
                    // message.
                    tr.Abort();
                }
            }
        }

        #endregion
    }
}
