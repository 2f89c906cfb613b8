/*
 * Adds AutoCAD commands: SMC copies elevations from reference outlines in a side drawing onto
 * picked polylines and hatches those it cannot match, SME opens a converter dialog, GOBGI and
 * GOBGR start and stop a view-change feed and purge raster definitions, JOTOL joins polyline
 * pieces, and GOTRK/ZCOR turn open polylines into closed outlines carrying extended data. Geometry
 * tests use NetTopologySuite types and AGENGINE helpers, and all drawing changes go through
 * transactions on a database. Every command except JOTOL returns at once when the license check
 * fails. GOBGI and GOBGR work as a pair: the first subscribes Doc_ViewChanged, which reruns
 * Le_stream on each view change, and the second removes that subscription and calls
 * DetachRasterImages. Two data classes hold table layout and text colour settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

using NetTopologySuite.Geometries;
using System.Drawing;
using System.IO;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Shared value passed to the converter dialog in SME and to the area manager field below;
        /// it is static so both static and instance code can reach it.
        /// </summary>
        internal static string secret = "<SECRET>";

        /// <summary>
        /// Plain record pairing two integer positions, LIN and COL, with a System.Drawing colour.
        /// </summary>
        public class CORES_TEXTOS
        {
            public int LIN;
            public int COL;
            public System.Drawing.Color COR;
        }

        /// <summary>
        /// Describes a table: a title, header texts, header column widths, body rows as lists of
        /// cell strings, and footer texts. It also holds a line colour and, for each section, a
        /// text colour, a text height and a row height.
        /// </summary>
        public class DESCRITIVO_TABELA
        {
            public string TIT_STEXTO;
            public List<string> CAB_STEXTOS;
            public List<double> CAB_WCOLUNAS;
            public List<List<string>> BDY_STEXTOS;
            public List<string> ROD_STEXTOS;
            /// <summary>
            /// Every colour default is RGB (0, 255, 255), so the lines and all four text sections
            /// start out cyan unless they are set.
            /// </summary>
            public System.Drawing.Color COR_LINHAS = System.Drawing.Color.FromArgb(0, 255, 255);
            /// <summary>
            /// In each section the row height is larger than the text height: title 5 in 25, header
            /// 5 in 20, body 2.5 in 10, footer 5 in 15.
            /// </summary>
            public double TIT_HTEXTO = 5;
            public double TIT_HLINHA = 25;
            public System.Drawing.Color TIT_CTEXTO = System.Drawing.Color.FromArgb(0, 255, 255);

            public System.Drawing.Color CAB_CTEXTO = System.Drawing.Color.FromArgb(0, 255, 255);
            public double CAB_HTEXTO = 5;
            public double CAB_HLINHA = 20;

            public System.Drawing.Color BDY_CTEXTO = System.Drawing.Color.FromArgb(0, 255, 255);
            public double BDY_HTEXTO = 2.5;
            public double BDY_HLINHA = 10;

            public System.Drawing.Color ROD_CTEXTO = System.Drawing.Color.FromArgb(0, 255, 255);
            public double ROD_HTEXTO = 5;
            public double ROD_HLINHA = 15;
        }

        /// <summary>
        /// The user picks LWPOLYLINE outlines on layer TALHÕES. Their combined bounding box selects
        /// closed QUADRA outlines from a side drawing. Each picked outline takes the elevation of
        /// the first remaining reference outline it intersects, and an outline left at zero
        /// elevation gets a red solid hatch.
        /// </summary>
        [CommandMethod("SMC")]
        public static void Chaveamento_TalriMex()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;
            var db = doc.Database;

            // Running extent of every vertex of every picked polyline. Starting at the opposite
            // extremes lets the first vertex set all four values. Example: vertices (0,0),(10,5)
            // and (20,-3),(30,8) give x from 0 to 30 and y from -3 to 8.
            double _xmin = double.MaxValue, _ymin = double.MaxValue;
            double _xmax = double.MinValue, _ymax = double.MinValue;

            // objId and listCoords are parallel lists: index i of each refers to the same picked
            // polyline, and the third pass walks them together.
            var objId = new List<ObjectId>();
            var listCoords = new List<List<Coordinate>>();

            // Parallel lists for the reference outlines: listCentroid[k] holds the X, Y and
            // elevation of the outline stored in listPolygon[k].
            var listCentroid = new List<List<double>>();
            var listPolygon = new List<Polygon>();

            ed.WriteMessage("\nSelecione as quadras: ");

            // Cria o filtro de seleção
            var Values = new TypedValue[2];
            // Only lightweight polylines on layer TALHÕES can be picked.
            Values.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            Values.SetValue(new TypedValue((int)DxfCode.LayerName, "TALHÕES"), 1);
            var tvs = new SelectionFilter(Values);
            var selRes = ed.GetSelection(tvs);
            if (selRes.Status == PromptStatus.OK)
            {
                var ssetObj = selRes.Value;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                var coordEnvVar = new List<Coordinate>();


                // leitura dos OBJETOS SELECIONADOS
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        for (int i = 0; i < ssetObj.Count; i++)
                        {
                            ObjectId objid = ssetObj.GetObjectIds()[i];

                            // Entities that are not a Polyline are skipped, so objId lines up with
                            // listCoords and not with the selection set.
                            if (trans.GetObject(objid, OpenMode.ForWrite) is Polyline poly)
                            {
                                coordEnvVar = new List<Coordinate>();
                                for (int j = 0; j < poly.NumberOfVertices; j++)
                                {
                                    coordEnvVar.Add(new Coordinate(poly.GetPoint2dAt(j).X, poly.GetPoint2dAt(j).Y));

                                    if (poly.GetPoint2dAt(j).X > _xmax) { _xmax = poly.GetPoint2dAt(j).X; }
                                    if (poly.GetPoint2dAt(j).X < _xmin) { _xmin = poly.GetPoint2dAt(j).X; }
                                    if (poly.GetPoint2dAt(j).Y > _ymax) { _ymax = poly.GetPoint2dAt(j).Y; }
                                    if (poly.GetPoint2dAt(j).Y < _ymin) { _ymin = poly.GetPoint2dAt(j).Y; }
                                }

                                // A closed polyline repeats its first vertex at the end so the
                                // list forms a ring. An open one is kept as it is and fails the
                                // ring test in the third pass.
                                if (poly.Closed) { coordEnvVar.Add(coordEnvVar[0]); }

                                objId.Add(poly.ObjectId);
                                listCoords.Add(coordEnvVar);
                            }
                        }

                        trans.Commit();

                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // On an AutoCAD error this pass stops, but the steps below still run with
                        // whatever was collected.
                        MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }

                // ENVOLVIDO POLIGONO DE SELEÇÃO
                Polygon Polygon_SEL = new Polygon(
                    new LinearRing(
                        new List<Coordinate>
                        {
                            new Coordinate( _xmin, _ymin),
                            new Coordinate( _xmin, _ymax),
                            new Coordinate( _xmax, _ymax),
                            new Coordinate( _xmax, _ymin),
                            new Coordinate( _xmin, _ymin)
                        }.ToArray()
                        )
                    );

                // A new database that is not tied to any open document, created without a default
                // drawing, receives the side file. The bounding-box polygon built just above
                // filters what is taken from it.
                db = new Database(false, true);

                // Disposing this database at the end of the block releases the side file; the
                // active document's database is taken up again afterwards.
                using (db)
                {
                    try
                    {
                        // The file is opened with read sharing and no password. Any failure ends
                        // the command before anything in the current drawing changes.
                        db.ReadDwgFile(@"C:\Teltano\TALRIMEX\GERAL.dwg", FileShare.Read, false, "");
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show("\nNão foi possível acessar o arquivo GERAL.dwg para leitura.");
                        return;
                    }

                    using (var trans = db.TransactionManager.StartTransaction())
                    {
                        BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);
                        // Walks every entity in the side drawing's model space.
                        foreach (var objid in (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                        {
                            Entity ent = (Entity)trans.GetObject(objid, OpenMode.ForRead);

                            // The namespace is stripped from the runtime type name, so only exact
                            // Polyline objects pass and Polyline2d, Polyline3d and other types do
                            // not.
                            string ent_type = ent.GetType().ToString();
                            if (ent_type.Contains("Autodesk.AutoCAD.DatabaseServices."))
                                ent_type = ent_type.Substring("Autodesk.AutoCAD.DatabaseServices.".Length);

                            // The layer test ignores case, so a layer named quadra also qualifies.
                            if (ent_type == "Polyline" && ent.Layer.ToUpper() == "QUADRA")
                            {

                                Polyline poly = trans.GetObject(ent.ObjectId, OpenMode.ForRead) as Polyline;
                                if (poly != null)
                                {
                                    coordEnvVar = new List<Coordinate>();
                                    for (int j = 0; j < poly.NumberOfVertices; j++)
                                    {
                                        coordEnvVar.Add(new Coordinate(poly.GetPoint2dAt(j).X, poly.GetPoint2dAt(j).Y));
                                    }
                                    if (poly.Closed) { coordEnvVar.Add(coordEnvVar[0]); }

                                    // A closed triangle already gives four coordinates here, so
                                    // a ring of more than three whose ends meet is at least a real shape.
                                    if (coordEnvVar.Count > 3 && coordEnvVar[0].Equals2D(coordEnvVar[coordEnvVar.Count - 1]))
                                    {

                                        // The centroid decides which outlines are kept: an outline
                                        // counts only when its centroid lies strictly inside the
                                        // selection box, even if part of the outline lies outside
                                        // it. A centroid exactly on the box edge is not contained.
                                        Coordinate centroid_POLY = AGENGINE.AGE_CENTROID(coordEnvVar);
                                        var elevation_POLY = poly.Elevation;
                                        if (Polygon_SEL.Contains(new NetTopologySuite.Geometries.Point(centroid_POLY)))
                                        {
                                            listCentroid.Add(new List<double>() { centroid_POLY.X, centroid_POLY.Y, elevation_POLY });

                                            Polygon PolygonAux = new Polygon(
                                                new LinearRing(
                                                    coordEnvVar.ToArray()
                                                    )
                                                );

                                            listPolygon.Add(PolygonAux);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                // RETORNANDO BANCO DO SELECIONADO 
                db = doc.Database;
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {

                        // For each picked outline, the remaining reference outlines are searched
                        // in list order. Only outlines with more than three coordinates whose ends
                        // meet are processed; all others are left untouched.
                        for (int i = 0; i < objId.Count; i++)
                        {
                            // objeto da quadra
                            ObjectId objid = objId[i];
                            Polyline poly = trans.GetObject(objid, OpenMode.ForWrite) as Polyline;
                            if (poly != null && listCoords[i].Count > 3 && listCoords[i][0].Equals2D(listCoords[i][listCoords[i].Count - 1]))
                            {

                                Polygon PolygonAux = new Polygon(
                                    new LinearRing(
                                        listCoords[i].ToArray()
                                        )
                                    );


                                // These lists are rebuilt to hold every reference except the one
                                // matched here, so each reference lends its elevation to at most
                                // one picked outline. Example: with references A, B and C and a
                                // match on B, the next picked outline searches only A and C.
                                List<List<double>> listCentroidAux = new List<List<double>>();
                                List<Polygon> listPolygonAux = new List<Polygon>();

                                // Once a match is found, the remaining entries are only copied
                                // across.
                                bool done = false;
                                for (int j = 0; j < listPolygon.Count; j++)
                                {
                                    if (!done)
                                    {
                                        // Intersects is true for any shared point, including edges
                                        // that only touch. A neighbour that shares a border can
                                        // therefore match if it comes earlier in the list.
                                        if (PolygonAux.Intersects(listPolygon[j]))
                                        {
                                            poly.Elevation = listCentroid[j][2];
                                            done = true;
                                        }
                                        else
                                        {
                                            listCentroidAux.Add(listCentroid[j]);
                                            listPolygonAux.Add(listPolygon[j]);
                                        }
                                    }
                                    else
                                    {
                                        listCentroidAux.Add(listCentroid[j]);
                                        listPolygonAux.Add(listPolygon[j]);
                                    }
                                }

                                // A zero elevation after the search is taken to mean that no
                                // reference outline matched.
                                if (poly.Elevation == 0) // NAO ACHOU MATCH COM NENHUM POLIGONO
                                {
                                    ObjectId btrId = SymbolUtilityServices.GetBlockModelSpaceId(db);
                                    BlockTableRecord btr = trans.GetObject(btrId, OpenMode.ForWrite) as BlockTableRecord;

                                    // The hatch is added to model space first and then given its
                                    // outer loop from the outline. It uses the SOLID pattern,
                                    // colour index 1 and a transparency setting. Because it is
                                    // associative, it follows later edits to the outline.
                                    using (Hatch hatch = new Hatch())
                                    {

                                        btr.AppendEntity(hatch);
                                        trans.AddNewlyCreatedDBObject(hatch, true);
                                        hatch.Associative = true;

                                        hatch.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 1);
                                        hatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                                        hatch.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection() { poly.ObjectId });
                                        hatch.Transparency = new Autodesk.AutoCAD.Colors.Transparency(90);
                                        hatch.EvaluateHatch(true);
                                    }
                                }
                                else
                                {
                                    // Matched outlines are reset to colour ByLayer (index 256) and
                                    // zero width.
                                    poly.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 256);
                                    poly.ConstantWidth = 0;
                                }

                                // The shrunken lists replace the originals, so the next picked
                                // outline cannot reuse the reference that was just matched.
                                listCentroid = listCentroidAux;
                                listPolygon = listPolygonAux;
                            }
                        }
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // An AutoCAD error aborts the whole pass, so no elevation, colour or hatch
                        // from this run is kept.
                        MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the converter dialog modally, passing the shared value and 4326; nothing is drawn
        /// here.
        /// </summary>
        [CommandMethod("SME")]
        public static void Conersor_TalriMex()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            var converter = new AGInterfaces.CONVERTERS.SM_Converter(AUTOCAD.secret, 4326);
            converter.ShowDialog();
        }

        /// <summary>
        /// Hooks Doc_ViewChanged to the active document's ViewChanged event and calls Le_stream
        /// once right away, so the current view is handled before any change. Each run adds another
        /// subscription.
        /// </summary>
        [CommandMethod("GOBGI")]
        public void Initialize_ViewEvent()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                doc.ViewChanged += new EventHandler(Doc_ViewChanged);
                Le_stream();
            }
        }

        /// <summary>
        /// Removes one subscription and then purges raster definitions through DetachRasterImages.
        /// The removal relies on delegate equality, so it matches only a handler that was added on
        /// this same object.
        /// </summary>
        [CommandMethod("GOBGR")]
        public void Terminate_ViewEvent()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                doc.ViewChanged -= new EventHandler(Doc_ViewChanged);
                DetachRasterImages();
            }
        }

        /// <summary>
        /// Calls Le_stream on every view change of the document that raised the event; a sender
        /// that is not a Document is ignored.
        /// </summary>
        private void Doc_ViewChanged(object sender, EventArgs e)
        {
            var doc = sender as Autodesk.AutoCAD.ApplicationServices.Document;
            if (doc != null)
            {
                Le_stream();
            }
        }

        /// <summary>
        /// Removes raster image definitions from the drawing's image dictionary. A definition is
        /// removed when its active file name starts with BGI, when the name is empty, or when the
        /// name check throws.
        /// </summary>
        public static void DetachRasterImages()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;
            var db = doc.Database;

            using (var trans = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // Entries are gathered first and removed afterwards because the dictionary
                    // cannot be changed while it is being enumerated.
                    var rdictToPurge = new Dictionary<ObjectId, RasterImageDef>();

                    var dict = (DBDictionary)trans.GetObject(RasterImageDef.GetImageDictionary(db), OpenMode.ForWrite);
                    foreach (DBDictionaryEntry entry in dict)
                    {
                        ObjectId objId = entry.Value;
                        RasterImageDef rDef = trans.GetObject(objId, OpenMode.ForWrite) as RasterImageDef;
                        string fileName = Path.GetFileName(rDef.LocateActivePath());
                        try
                        {
                            if (fileName.Length > 0)
                            {
                                // Substring(0, 3) throws on a name of one or two characters, and
                                // the catch below then purges that definition too. Example:
                                // BGI_12.png is purged, map.png is kept, and ab is purged.
                                if (fileName.Substring(0, 3).ToString() == "BGI") { rdictToPurge.Add(objId, rDef); }
                            }
                            else
                            {
                                rdictToPurge.Add(objId, rDef);
                            }
                        }
                        catch
                        {
                            rdictToPurge.Add(objId, rDef);
                        }

                    }

                    foreach (KeyValuePair<ObjectId, RasterImageDef> entry in rdictToPurge)
                    {
                        // The entry leaves the dictionary before the definition itself is erased.
                        dict.Remove(entry.Key);
                        entry.Value.Erase();
                    }

                    trans.Commit();
                }
                catch
                {
                    // Any failure in this outer block, including a null definition, rolls back
                    // every removal made in this run.
                    trans.Abort();
                    return;
                }
            }
        }

        /// <summary>
        /// Collects the vertex lists of the picked polylines, passes them to AGENGINE.AGK_JOIN_TOL
        /// with the value 10, and draws each returned list as a new polyline on layer 0. The
        /// original polylines stay in place. Unlike the other commands, this one runs without the
        /// license check.
        /// </summary>
        [CommandMethod("JOTOL")]
        public void join_tol()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;
            var db = doc.Database;

            ed.WriteMessage("\nSelecione os segmentos: ");

            // Cria o filtro de seleção
            var Values = new TypedValue[1];
            Values.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

            var tvs = new SelectionFilter(Values);
            var selRes = ed.GetSelection();
            if (selRes.Status == PromptStatus.OK)
            {
                var ssetObj = selRes.Value;
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                        // Holds one vertex list per picked Polyline, open or closed. Closing
                        // vertices are not repeated here, unlike in SMC.
                        List<List<Coordinate>> cloC = new List<List<Coordinate>>();

                        for (int i = 0; i < ssetObj.Count; i++)
                        {
                            ObjectId objid = ssetObj.GetObjectIds()[i];

                            if (trans.GetObject(objid, OpenMode.ForRead) is Polyline poly)
                            {
                                List<Coordinate> cloCAux = new List<Coordinate>();
                                for (int j = 0; j < poly.NumberOfVertices; j++)
                                {
                                    cloCAux.Add(new Coordinate(poly.GetPoint2dAt(j).X, poly.GetPoint2dAt(j).Y));
                                }

                                cloC.Add(cloCAux);
                            }
                        }


                        List<List<Coordinate>> resultado = AGENGINE.AGK_JOIN_TOL(cloC, 10);
                        foreach (List<Coordinate> cloC_R in resultado)
                        {
                            CriaPlineLayerLWT(cloC_R, "0", 0);
                        }

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Builds track outlines. For each picked open LWPOLYLINE, AGENGINE.AGE_COLOR_TRACK turns
        /// its vertices and a width entered by the user into an outline. The outline is drawn on
        /// layer COLOR TRACKS, closed, and tagged with extended data.
        /// </summary>
        [CommandMethod("GOTRK")]
        [CommandMethod("ZCOR")]
        public static void Colore_Linhas_Display()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;

            if (!Teltano.LicenseSystem.CheckLogin()) return;

            // Cria o filtro de seleção
            var Values = new TypedValue[5];
            Values.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            // Group 70 holds the polyline flags. Requiring exactly 0 or 128 keeps only polylines
            // without the closed bit (1), with or without linetype generation (128).
            Values.SetValue(new TypedValue(-4, "<or"), 1);
            Values.SetValue(new TypedValue(70, 0), 2);
            Values.SetValue(new TypedValue(70, 128), 3);
            Values.SetValue(new TypedValue(-4, "or>"), 4);

            var tvs = new SelectionFilter(Values);
            var selRes = ed.GetSelection(tvs);
            if (selRes.Status == PromptStatus.OK)
            {
                // display em valor de MAPA
                PromptDistanceOptions pDisOpts = new PromptDistanceOptions("\nLargura da Faixa de Cores no Monitor (m): ");
                pDisOpts.AllowNegative = false;
                pDisOpts.AllowNone = true;
                pDisOpts.AllowZero = false;
                pDisOpts.AllowArbitraryInput = true; // permite inserir com texto
                pDisOpts.DefaultValue = 1.0; // 1 metro de padrão

                PromptDoubleResult pDisRes = doc.Editor.GetDistance(pDisOpts);
                if (pDisRes.Status == PromptStatus.OK)
                {
                    // Largura do Poly p/ pintar em Metros, ou seja
                    // no display de MAPA, então

                    double DisH = (double)(pDisRes.Value); // tam do SEGMENTO DE RETA EM METROS REAIS
                    System.Drawing.Color Cor_CORD = System.Drawing.Color.FromArgb(200, 200, 200);

                    Cria_Layer("COLOR TRACKS", Cor_CORD);

                    var ssetObj = selRes.Value;
                    using (var trans = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // An application name must be in the registered application table
                            // before extended data can use it, so each of the two names is added
                            // once if it is missing.
                            RegAppTable regTable = (RegAppTable)trans.GetObject(db.RegAppTableId, OpenMode.ForRead, false);
                            if (!regTable.Has("AGKDATA"))
                            {
                                regTable.UpgradeOpen(); //Abre em modo de escrita
                                RegAppTableRecord regAppTblRec = new RegAppTableRecord();
                                regAppTblRec.Name = "AGKDATA";
                                regTable.Add(regAppTblRec);
                                trans.AddNewlyCreatedDBObject(regAppTblRec, true);
                            }
                            // The table is reopened for write here because the first branch may
                            // not have run, leaving the table open for read only.
                            if (!regTable.Has("AGKFXR"))
                            {
                                regTable = (RegAppTable)trans.GetObject(db.RegAppTableId, OpenMode.ForWrite, false); //Abre em modo de escrita
                                RegAppTableRecord regAppTblRec = new RegAppTableRecord();
                                regAppTblRec.Name = "AGKFXR";
                                regTable.Add(regAppTblRec);
                                trans.AddNewlyCreatedDBObject(regAppTblRec, true);
                            }

                            // leitura dos OBJETOS SELECIONADOS
                            for (int i = 0; i < ssetObj.Count; i++)
                            {
                                ObjectId objid = ssetObj[i].ObjectId;

                                if (trans.GetObject(objid, OpenMode.ForWrite) is Polyline poly)
                                {
                                    // MONTAGEM DA REFERENCIA EM DATUM, CLO
                                    // pontos de referência da linha original
                                    List<Coordinate> cloC = new List<Coordinate>();

                                    for (int j = 0; j < poly.NumberOfVertices; j++)
                                    {
                                        Point3d p = poly.GetPoint3dAt(j);
                                        cloC.Add(new Coordinate(p.X, p.Y));
                                    }

                                    // a linha tem que ter pontos!
                                    if (cloC.Count > 1)
                                    {
                                        // transformada para larg estipulada
                                        List<Coordinate> resultado = AGENGINE.AGE_COLOR_TRACK(cloC, DisH);
                                        // A result of fewer than three points cannot form a closed
                                        // outline, so it is skipped.
                                        if (resultado.Count > 2)
                                        {
                                            // CriaPlineLayerLWT returns the new polyline's id,
                                            // which is reopened in this transaction so data can be
                                            // attached to it.
                                            ObjectId objPolylinenewId1 = CriaPlineLayerLWT(resultado, "COLOR TRACKS", 0, true);
                                            if (trans.GetObject(objPolylinenewId1, OpenMode.ForWrite) is Polyline polynew1)
                                            {
                                                // chaveamento dos dados XDATA Trilha
                                                ResultBuffer rb = new ResultBuffer(
                                                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                    new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0#S#-501#TRACKS")
                                                    );
                                                // The first record stores a fixed string under
                                                // AGKDATA.
                                                polynew1.XData = rb;
                                                rb.Dispose();

                                                // chaveamento dos dados XDATA Distancia Horizontal
                                                rb = new ResultBuffer(
                                                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFXR"),
                                                    new TypedValue((int)DxfCode.ExtendedDataReal, poly.Length)
                                                    );
                                                // Assigning again with a different application name
                                                // adds AGKFXR data next to the AGKDATA record. It
                                                // stores the full length of the source polyline, not
                                                // the length of the outline.
                                                polynew1.XData = rb;
                                                rb.Dispose();

                                                // Closing the polyline joins the last outline point
                                                // back to the first.
                                                polynew1.Closed = true;
                                            }
                                        }
                                    }
                                }
                            }

                            trans.Commit();
                        }
                        catch
                        {
                            // Any error rolls back every outline and every application
                            // registration made in this run.
                            trans.Abort();
                        }
                    }
                    // Redraws the screen so the new outlines show at once.
                    ed.UpdateScreen();
                }
            }
        }

        /// <summary>
        /// Dialog objects created with each AUTOCAD instance; TELA_REG receives the shared value
        /// and the string ha.
        /// </summary>
        private FURROWS tela_furrows = new FURROWS();
        private ROADS tela_roads = new ROADS();
        private AGAreaManager.AREAS TELA_REG = new AGAreaManager.AREAS(AUTOCAD.secret, "ha");

        public System.Collections.Generic.List<string> LAYERSISO = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Tag numbers from the GeoTIFF standard for the model pixel scale (33550) and the model
        /// tie point (33922), which together place a raster's pixels in map coordinates.
        /// </summary>
        private readonly int GEOTIFF_MODELPIXELSCALETAG = 33550; // 0x830E
        private readonly int GEOTIFF_MODELTIEPOINTTAG = 33922; // 0x8482

    }
}
