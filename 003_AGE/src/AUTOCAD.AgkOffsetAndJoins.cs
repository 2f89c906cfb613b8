/*
 * Takes lightweight polylines from the active AutoCAD drawing and turns their vertices into
 * NetTopologySuite coordinates. It passes them to AGENGINE routines that connect lines, build
 * offsets, cut furrows or merge fields, and draws each result back as a polyline through
 * CriaPlineLayer. lig_agk and join_fields first read layer names and colours from LISP symbols
 * into static AGENGINE fields, unless the product description symbol equals "AGKEZ", and those
 * values stay set for later calls. Both then create the target layer, let the user pick polylines
 * and do their erasing and drawing in one transaction. AGK-OFF is interactive: repeated clicks
 * preview an offset of one curve, closed polylines crossing the last preview are collected, then
 * each click inside an area draws furrows and the preview is erased.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

[assembly: ExtensionApplication(typeof(AGE.InitializationTest))]
namespace AGE
{
    public partial class AUTOCAD
    {

        /// <summary>
        /// MAXDIS goes unchanged to AGE_CONNECT, and MINANG is in degrees and is turned into
        /// radians for it. APAGAR decides three things: whether the user's source polylines are
        /// erased, whether output goes to the guidelines layer or the optimized layer, and whether
        /// the unpicked guidelines are copied onto the optimized layer.
        /// </summary>
        public void lig_agk(double MAXDIS, double MINANG, bool APAGAR)
        {

            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = (doc.Editor);
            Database db = doc.Database;
            // If reading the symbol or calling ToString on it throws, as ToString on a null result
            // would, the symbol is set to "AGKEZ" so the comparison below can run without
            // throwing.
            try {
                doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            } catch {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // Only when the product is not "AGKEZ" are the three layer names and colours replaced
            // from LISP symbols. With "AGKEZ" the values already held in AGENGINE are kept.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_GUIDELINES = doc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_PLANTIO").ToString());
                AGENGINE.LAY_OPTIMIZED_GUIDELINES = doc.GetLispSymbol("NOM_LAY_MANOBRAS").ToString();
                AGENGINE.RGB_OPTIMIZED_GUIDELINES = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_MANOBRAS").ToString());
                AGENGINE.LAY_CROPLINES = doc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
                AGENGINE.RGB_CROPLINES = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_COLHEITA").ToString());
            }
            // Cria LAY manobras linhas otimizadas
            Cria_Layer(AGENGINE.LAY_OPTIMIZED_GUIDELINES, AGENGINE.RGB_OPTIMIZED_GUIDELINES);

            // Seleciona as linhas no layer de plantio
            PromptSelectionOptions optletselecionados = new PromptSelectionOptions();
            {
                // The prompt text comes from the translation loader. The filter below limits what
                // the user can pick to guideline polylines.
                optletselecionados.MessageForAdding = AGK_Translation_Loader.I18n.TXT("@GOFARM_string3");
            }
            // The filter keeps LWPOLYLINE entities on the guidelines layer. These are the lines
            // the user will connect.
            TypedValue[] valletselecionados = new TypedValue[2] {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_GUIDELINES)
            };
            SelectionFilter fltletselecionados = new SelectionFilter(valletselecionados);
            // executa a selecao
            PromptSelectionResult resletselecionados = ed.GetSelection(optletselecionados, fltletselecionados);
            // Seleciiona as linhas otimizadas prévias do layer atual
            PromptSelectionOptions optletsotimizadasorigem = new PromptSelectionOptions();
            // This filter targets the optimized layer. Every match there is erased before new
            // output is drawn, so earlier runs do not pile up.
            TypedValue[] valletsotimizadasorigem = new TypedValue[2] {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_OPTIMIZED_GUIDELINES)
            };
            SelectionFilter fltletsotimizadasorigem = new SelectionFilter(valletsotimizadasorigem);
            // executa a selecao
            PromptSelectionResult resletsotimizadasorigem = ed.SelectAll(fltletsotimizadasorigem);            // Seleciona todas as linhas do layer de plantio
            PromptSelectionOptions optcultivos = new PromptSelectionOptions();
            TypedValue[] valcultivos = new TypedValue[2] {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_GUIDELINES)
            };
            // This is the same filter as the user selection, but applied to the whole drawing. It
            // lets the code find the guidelines the user did not pick.
            SelectionFilter fltcultivos = new SelectionFilter(valcultivos);
            // executa a selecao
            PromptSelectionResult rescultivos = ed.SelectAll(fltcultivos);

            // se selecionou
            if (resletselecionados.Status == PromptStatus.OK)
            {
                // obtem os objetos da selecao
                SelectionSet acSSetletselecionados = resletselecionados.Value;

                // Erasing old lines, reading coordinates and drawing new ones all happen in this
                // one transaction. Nothing is saved until Commit.
                Transaction tr = (db.TransactionManager.StartTransaction());
                using (tr)
                {
                    // Only AutoCAD runtime exceptions are caught here. Any other exception leaves
                    // the using block without a commit, so the transaction's changes are
                    // discarded.
                    try
                    {
                        // delete otimizadas anteriores
                        if (resletsotimizadasorigem.Status == PromptStatus.OK)
                        {
                            // obtem os objetos da selecao
                            SelectionSet acSSetlet = resletsotimizadasorigem.Value;

                            // Elements amount of selection
                            for (int s = 0; s < acSSetlet.Count; s++)
                            {
                                ObjectId acObjIdlet = acSSetlet.GetObjectIds()[s];
                                // The entity is opened for write because Erase needs write access.
                                Polyline pl = tr.GetObject(acObjIdlet, OpenMode.ForWrite) as Polyline;
                                if (pl != null)
                                {
                                    // delete selecionadas anteriores
                                    pl.Erase();
                                }
                            }
                        }
                        // Pega as linhas selecionadas
                        List<List<Coordinate>> ori_lines = new List<List<Coordinate>>();

                        // obtem o tamanho da selecao

                        for (int s = 0; s < acSSetletselecionados.Count; s++)
                        {
                            ObjectId acObjId = acSSetletselecionados.GetObjectIds()[s];
                            // Only X and Y of each vertex are copied. Bulges are not read, so arc
                            // segments reach AGE_CONNECT as straight segments between vertices.
                            Polyline pl = tr.GetObject(acObjId, OpenMode.ForRead) as Polyline;

                            if (pl != null)
                            {
                                List<Coordinate> list = new List<Coordinate>();
                                for (int v = 0; v < pl.NumberOfVertices; v++)
                                {
                                    list.Add(new Coordinate(pl.GetPoint2dAt(v).X, pl.GetPoint2dAt(v).Y));
                                }
                                ori_lines.Add(list);
                            }
                        }
                        // pega as linhas do layer de plantio nao selecionadas
                        List<List<Coordinate>> otimizadas_origem = new List<List<Coordinate>>();
                        // Guidelines the user picked are skipped here because AGE_CONNECT rebuilds
                        // them. The rest are kept as coordinate lists so they can be redrawn
                        // later.
                        if (rescultivos.Status == PromptStatus.OK)
                        {
                            // obtem os objetos da selecao
                            ObjectId[] acids = acSSetletselecionados.GetObjectIds();
                            var acSSetlet = rescultivos.Value;

                            // Elements amount of selection
                            for (int s = 0; s < acSSetlet.Count; s++)
                            {
                                ObjectId acObjId = acSSetlet.GetObjectIds()[s];
                                // The polyline is opened for write because a picked line may be
                                // erased in the else branch below.
                                Polyline pl = tr.GetObject(acObjId, OpenMode.ForWrite) as Polyline;

                                if (pl != null)
                                {
                                    // The membership test uses the id array taken from the user's
                                    // selection. Its cost grows with selection size times drawing
                                    // size.
                                    if (!acids.Contains(acObjId))
                                    {
                                        List<Coordinate> list = new List<Coordinate>();
                                        for (int v = 0; v < pl.NumberOfVertices; v++)
                                        {
                                            list.Add(new Coordinate(pl.GetPoint2dAt(v).X, pl.GetPoint2dAt(v).Y));
                                        }
                                        otimizadas_origem.Add(list);
                                    }
                                    else
                                    {

                                        // With APAGAR set, the picked originals are erased and
                                        // their connected versions are drawn back onto the
                                        // guidelines layer.
                                        if (APAGAR)
                                        {
                                            pl.Erase();
                                        }
                                    }

                                }
                            }
                        }
                        // A MINANG of 30 becomes 30 / 180 * π ≈ 0.5236 rad before it reaches
                        // AGE_CONNECT.
                        List<List<Coordinate>> newlines = AGENGINE.AGE_CONNECT(ori_lines, MAXDIS, MINANG / 180 * Math.PI);
                        string lay2 = AGENGINE.LAY_OPTIMIZED_GUIDELINES;
                        // By default results go to the optimized layer. APAGAR redirects them to
                        // the guidelines layer, where they replace the erased originals.
                        if (APAGAR)
                        {
                            lay2 = AGENGINE.LAY_GUIDELINES;
                        }
                        // escreve linhas no layer escolhido
                        foreach (List<Coordinate> list in newlines)
                        {

                            // Each result is copied into new Coordinate objects before drawing, so
                            // CriaPlineLayer gets its own list.
                            List<Coordinate> list2 = new List<Coordinate>();

                            foreach (Coordinate c in list)
                            {
                                list2.Add(new Coordinate(c.X, c.Y));
                            }
                            CriaPlineLayer(list2, lay2, 0, false, 0);
                        }
                        // Without APAGAR, the optimized layer was emptied above. The unpicked
                        // guidelines are now copied onto it too, so it holds the connected lines
                        // plus copies of every other guideline.
                        if (!APAGAR)
                        {
                            // reescreve otimizdas anteriores
                            foreach (List<Coordinate> list in otimizadas_origem)
                            {

                                List<Coordinate> list2 = new List<Coordinate>();

                                foreach (Coordinate c in list)
                                {
                                    list2.Add(new Coordinate(c.X, c.Y));
                                }
                                CriaPlineLayer(list2, lay2, 0, false, 0);
                            }
                        }

                        // Commit makes the erasures and all new polylines take effect together.
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception x)
                    {
                        // The error message is shown before Abort, which discards every erase and
                        // draw in this run.
                        MessageBox.Show(x.Message.ToString());
                        tr.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// The command asks for one polyline, then loops on clicks to preview an offset toward each
        /// point. It then collects closed polylines crossing the last preview and loops on clicks
        /// to draw furrows. The preview is erased at the end.
        /// </summary>
        [CommandMethod("AGK-OFF")]
        // Traça offset
        public void agk_offset()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage("Selecioone a curva: ");

            // seleciona linha
            TypedValue[] valbase = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
            //selecao unica
            PromptSelectionOptions optbase = new PromptSelectionOptions()
            {
                SingleOnly = true,
            };

            // SingleOnly means only the first picked object is used as the base curve.
            SelectionFilter fltbase = new SelectionFilter(valbase);
            // executa a selecao
            PromptSelectionResult resbase = ed.GetSelection(optbase, fltbase);
            // These variables are declared outside the click loop because the second phase uses
            // the last offset. The offset coordinates are reused for furrows and as the polygon
            // for the crossing selection.
            List<NetTopologySuite.Geometries.Coordinate> positivos = new List<NetTopologySuite.Geometries.Coordinate>();
            List<NetTopologySuite.Geometries.Coordinate> offset = new List<NetTopologySuite.Geometries.Coordinate>();
            NetTopologySuite.Geometries.CoordinateList basecoord = new NetTopologySuite.Geometries.CoordinateList();
            Point3dCollection point3dCol = new Point3dCollection();
            // se selecionou
            if (resbase.Status == PromptStatus.OK)
            {
                SelectionSet acSSetbase = resbase.Value;
                //Seleciona o ponto de destino
                PromptPointOptions optdest = new PromptPointOptions("");

                // solicita ao usuário o ponto de destino
                optdest.Message = "\nClique no destino: ";
                // With AllowNone, pressing Enter returns status None instead of OK, which ends the
                // loop below.
                optdest.AllowNone = true;
                PromptPointResult resultdest = doc.Editor.GetPoint(optdest);
                // acObjIdpos keeps the id of the current preview polyline across clicks, so each
                // new click can erase the previous preview.
                ObjectId acObjIdbase = ObjectId.Null;
                ObjectId acObjIdpos = ObjectId.Null;
                // Each click recomputes the offset from the unchanged base curve toward the new
                // point and replaces the preview.
                while (resultdest.Status == PromptStatus.OK)
                {
                    Point3d destdouble = resultdest.Value;

                    NetTopologySuite.Geometries.Coordinate destcoord = new NetTopologySuite.Geometries.Coordinate(destdouble.X, destdouble.Y);
                    System.Windows.Forms.Cursor.Current = Cursors.Default;

                    Transaction tr = null;
                    //obtem a curva base
                    acObjIdbase = acSSetbase.GetObjectIds()[0];

                    using (tr = (db.TransactionManager.StartTransaction()))
                    {
                        try
                        {
                            // The base curve is re-read every click, and its vertices are rebuilt
                            // into basecoord each time.
                            Polyline pl = tr.GetObject(acObjIdbase, OpenMode.ForRead) as Polyline;
                            if (pl != null)
                            {
                                // converte em coordinate list
                                basecoord = new NetTopologySuite.Geometries.CoordinateList();
                                for (int v = 0; v < pl.NumberOfVertices; v++)
                                {
                                    basecoord.Add(new NetTopologySuite.Geometries.Coordinate(pl.GetPoint2dAt(v).X, pl.GetPoint2dAt(v).Y));
                                }
                                //cria Geometria base
                                NetTopologySuite.Geometries.LineString linha = AGENGINE.AGE_LINESTRING(basecoord);
                                // Deleta o offset anterior se houver
                                if (acObjIdpos != ObjectId.Null)
                                {
                                    // Erasing the earlier preview keeps only one offset line in
                                    // the drawing at a time.
                                    Polyline plpos = tr.GetObject(acObjIdpos, OpenMode.ForWrite) as Polyline;
                                    plpos.Erase();
                                }
                                // cria buffer negativo e positivo
                                positivos = AGENGINE.AGK_CVR_SBUFFER(linha, destcoord);
                                // lista de pontos para offset
                                offset = new List<NetTopologySuite.Geometries.Coordinate>();
                                // lista de pontos para a selecao
                                point3dCol = new Point3dCollection();
                                foreach (NetTopologySuite.Geometries.Coordinate c in (positivos))
                                {
                                    offset.Add(new NetTopologySuite.Geometries.Coordinate(c.X, c.Y));
                                    point3dCol.Add(new Point3d(c.X, c.Y, 0));

                                }
                                // The preview is drawn on layer "0", and its id is stored so the
                                // next click or the final cleanup can erase it.
                                acObjIdpos = CriaPlineLayer(offset, "0", 0, false, 0);
                            }

                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception x)
                        {
                            MessageBox.Show(x.Message.ToString());
                            tr.Abort();
                        }
                    }

                    // Asking again keeps the loop going until the user presses Enter or cancels.
                    resultdest = ed.GetPoint(optdest);
                }
                // calcula buffer contendo linha de offset
                AGENGINE.AGK_COVER_OFFSET(basecoord, 3);

                //GUIALINHAS
                TypedValue[] valguia = new TypedValue[7] { new TypedValue((int)DxfCode.Operator, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Operator, "<OR"),new TypedValue((int)DxfCode.Int16, 1),new TypedValue((int)DxfCode.Int16, 129),new TypedValue((int)DxfCode.Operator, "OR>"), new TypedValue((int)DxfCode.Operator, "AND>") };

                // Under the AND, the filter requires LWPOLYLINE with group 70 equal to 1 or 129.
                // That means closed polylines, with or without linetype generation.
                SelectionFilter fltguia = new SelectionFilter(valguia);

                PromptSelectionResult resguia = null;

                // The polygon is the last preview's vertices. Closed polylines it crosses or
                // contains become the boundaries for furrows.
                resguia = ed.SelectCrossingPolygon(point3dCol, fltguia);
                if (resguia.Status == PromptStatus.OK)
                {
                    var acSSetguia = resguia.Value;
                    // filtra linhas que cruam o offset
                    List<List<Coordinate>> guias = new List<List<Coordinate>>();
                    // This transaction only reads and is never committed. If an exception occurs,
                    // the empty catch leaves guias holding only the rings read so far.
                    using (Transaction tr = (db.TransactionManager.StartTransaction()))
                    {
                        try
                        {
                            foreach (ObjectId guid in acSSetguia.GetObjectIds())
                            {
                                // The base curve and the preview are left out so they are not
                                // treated as boundaries.
                                if (guid != acObjIdbase && guid != acObjIdpos)
                                {
                                    Polyline pl = tr.GetObject(guid, OpenMode.ForRead) as Polyline;

                                    List<Coordinate> list = new List<Coordinate>();
                                    // fecha geometria
                                    for (int v = 0; v < pl.NumberOfVertices; v++)
                                    {
                                        list.Add(new Coordinate(pl.GetPoint2dAt(v).X, pl.GetPoint2dAt(v).Y));

                                    }
                                    // The first vertex is appended again so each boundary forms a
                                    // closed ring.
                                    list.Add(new Coordinate(pl.GetPoint2dAt(0).X, pl.GetPoint2dAt(0).Y));
                                    guias.Add(list);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // The second phase starts here. Each click inside an area produces furrows for
                    // that area.
                    optdest.Message = "\nClique dentro da área: ";
                    optdest.AllowNone = true;
                    resultdest = ed.GetPoint(optdest);

                    while (resultdest.Status == PromptStatus.OK)
                    {
                        Point3d selecao = resultdest.Value;

                        // AGK_FURROWS gets the last offset vertices, the closed boundary rings and
                        // the clicked point. Each returned line is drawn on layer "0".
                        List<List<Coordinate>> furrows = AGENGINE.AGK_FURROWS(positivos, guias, new Coordinate(selecao.X, selecao.Y));

                        foreach (List<Coordinate> guia in furrows)
                        {

                            List<Coordinate> list2 = new List<Coordinate>();

                            foreach (Coordinate c in guia)
                            {
                                list2.Add(new Coordinate(c.X, c.Y));
                            }
                            // Furrows from earlier clicks are not removed, so repeated clicks add
                            // more lines.
                            CriaPlineLayer(list2, "0", 0, false, 0);
                        }
                        optdest.Message = "\nClique dentro da área: ";
                        optdest.AllowNone = true;
                        resultdest = ed.GetPoint(optdest);
                    }
                    // deleta indicador de offset
                    using (Transaction tr = (db.TransactionManager.StartTransaction()))
                    {
                        try
                        {
                            // If the preview id is Null, GetObject throws and the catch aborts the
                            // transaction.
                            Polyline pl = tr.GetObject(acObjIdpos, OpenMode.ForWrite) as Polyline;
                            if (pl != null)
                            {
                                pl.Erase();
                            }
                            tr.Commit();
                        }
                        catch
                        {
                            tr.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// LG goes unchanged to AGE_UNION. When KEEPORI is true, merged outlines go to the layer
        /// that was current at the start and the picked fields stay. Otherwise outlines go to the
        /// fields layer and the picked fields are erased.
        /// </summary>
        public void join_fields(double LG, bool KEEPORI)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = (doc.Editor);
            Database db = doc.Database;
            // If the description symbol can't be read, it is set to "AGKEZ". That keeps the
            // current AGENGINE field layer and colour in place.
            try {
                doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            } catch {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_FIELDS = doc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
                AGENGINE.RGB_FIELDS = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_TALHOES").ToString());
            }
            // CLAYER is read before Cria_Layer runs, so it names the layer that was current when
            // the method was called.
            string original_lay = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CLAYER").ToString();

            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);
            ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@ROADS_string1"));
            // The conditions are ANDed implicitly: LWPOLYLINE, closed flag 1 or 129, on the fields
            // layer.
            TypedValue[] valtalhao = new TypedValue[6] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") , new TypedValue((int)DxfCode.Operator, "<OR"),new TypedValue((int)DxfCode.Int16, 1),new TypedValue((int)DxfCode.Int16, 129),new TypedValue((int)DxfCode.Operator, "OR>"),new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_FIELDS) };

            SelectionFilter flttalhao = new SelectionFilter(valtalhao);
            // executa a selecao
            PromptSelectionResult restalhao = ed.GetSelection(flttalhao);
            // lista que receberá os multipoligonos para o union
            List<MultiPolygon> lista = new List<MultiPolygon>();
            // se selecionou
            if (restalhao.Status == PromptStatus.OK)
            {
                // obtem os objetos da selecao
                SelectionSet acSSettalhao = restalhao.Value;

                // All new outlines and erasures happen in this one transaction and take effect
                // together at Commit.
                Transaction tr = (db.TransactionManager.StartTransaction());
                using (tr)
                {
                    try
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        // obtem o tamanho da selecao
                        for (int i = 0; i < acSSettalhao.Count; i++)
                        {
                            ObjectId acObjId = acSSettalhao.GetObjectIds()[i];
                            Polyline pl = tr.GetObject(acObjId, OpenMode.ForRead) as Polyline;
                            // inicializa um multipoligono a cada iteração
                            List<List<Coordinate>> geompol = new List<List<Coordinate>>();
                            if (pl != null)
                            {
                                // cria uma coordinatelist vazia
                                CoordinateList list = new CoordinateList();
                                // insere os vertices
                                for (int v = 0; v < pl.NumberOfVertices; v++)
                                {
                                    list.Add(new Coordinate(pl.GetPoint2dAt(v).X, pl.GetPoint2dAt(v).Y));

                                }
                                // fecha a lista com a primeira coordenada 
                                list.Add(new Coordinate(pl.GetPoint2dAt(0).X, pl.GetPoint2dAt(0).Y));
                                // The closing vertex counts toward this limit. A one-vertex
                                // polyline gives 2 coordinates and is skipped, while a two-vertex
                                // polyline gives 3 and is kept. A skipped polyline still adds a
                                // MultiPolygon built from an empty list.
                                if (list.Count > 2)
                                {
                                    geompol.Add(list);
                                }
                                // multipoligono
                                MultiPolygon mp = AGENGINE.AGE_MPOLYGON(geompol);
                                // adiciona no multipoligono geral para o uniom
                                lista.Add(mp);
                            }
                        }

                        // só executa union se houver polilinhas fechadas
                        if (lista.Count > 0)
                        {
                            (List<List<Coordinate>> geom1, List<List<Coordinate>> geom2) = AGENGINE.AGE_UNION(lista, LG);
                            // Executa o union
                            foreach (List<Coordinate> list in geom1)
                            {
                                // With KEEPORI, the merged outline goes to the starting current
                                // layer and the source fields are left alone.
                                if (KEEPORI)
                                {
                                    CriaPlineLayer(list, original_lay, 0, true, 0);
                                }
                                else
                                {
                                    CriaPlineLayer(list, AGENGINE.LAY_FIELDS, 0, true, 0);
                                    // deleta os talhões selecionados
                                    for (int i = 0; i < acSSettalhao.Count; i++)
                                    {
                                        ObjectId acObjId = acSSettalhao.GetObjectIds()[i];
                                        // The erase loop runs once per ring in geom1. From the
                                        // second ring on, the IsErased check skips polylines
                                        // erased in an earlier pass.
                                        if (acObjId.IsErased)
                                        {
                                            continue;
                                        }
                                        Polyline pl = tr.GetObject(acObjId, OpenMode.ForWrite) as Polyline;
                                        if (pl != null)
                                        {
                                            pl.Erase();
                                        }
                                    }
                                }
                            }
                            // geom2 rings are drawn on the starting current layer whatever the
                            // value of KEEPORI.
                            foreach (List<Coordinate> list in geom2)
                            {
                                CriaPlineLayer(list, original_lay, 0, true, 0);
                            }
                        }
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        // Commit applies the new outlines and any erasures together. An AutoCAD
                        // exception before this point aborts all of them.
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception x)
                    {
                        MessageBox.Show(x.Message.ToString());
                        tr.Abort();
                    }
                }
            }

        }
    }

}
