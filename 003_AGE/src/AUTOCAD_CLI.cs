/*
 * Adds four drawing commands to the AUTOCAD class. GOP2D replaces 3D polylines with flat copies,
 * and GOSAM samples terrain heights at polyline vertices. GOMEM runs a dialog loop that draws a
 * numbered, labelled perimeter. GOCOB overlays closed polygons from two layers and draws coverage
 * categories with an area table. The commands read and write shared static state:
 * AGENGINE._memorialRet, AGENGINE.AGE_TERRAIN_TRIANGLES and MEMORIAL.ORIGEM. The helpers CriaMText
 * and AddNode each start and commit their own transaction on the active document, so each call is
 * one separate database change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGE;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;


namespace AGE
{
   public partial class AUTOCAD
    {
        /// <summary>
        /// Runs only for a logged-in license, then flattens each selected 3D polyline into a 2D
        /// polyline on the same layer and deletes the original.
        /// </summary>
        [CommandMethod("GOP2D")]
        public void aeProjectTo2D()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false) { return; }
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database db = acDoc.Database;

            // The DXF start name "Polyline" matches old-style polylines, both 2D and 3D, so the
            // filter lets 2D ones through; the Polyline3d cast below skips them.
            TypedValue[] filterList = new TypedValue[1];
            filterList.SetValue(new TypedValue((int)DxfCode.Start, "Polyline"), 0);
            PromptSelectionOptions selOpts = new PromptSelectionOptions();
            SelectionFilter filter = new SelectionFilter(filterList);
            PromptSelectionResult selRes = ed.GetSelection(selOpts, filter);
            if (selRes.Status == PromptStatus.OK)
            {
                SelectionSet ss = selRes.Value;
                using (Transaction acTrans = db.TransactionManager.StartTransaction())
                {

                    try
                    {
                        // The loop covers the whole selection inside one transaction, so it is all
                        // or nothing: an AutoCAD error before Commit aborts every erase done so
                        // far.
                        for (int i = 0; i < ss.Count; i++)
                        {
                            ObjectId objectId = ss.GetObjectIds()[i];
                            Polyline3d objPoly = acTrans.GetObject(objectId, OpenMode.ForWrite) as Polyline3d;
                            if (objPoly != null)
                            {
                                string layer2d = objPoly.Layer;
                                Autodesk.AutoCAD.Colors.Color cor2D = objPoly.Color;
                                bool closed = false;
                                if (objPoly.Closed) { closed = true; }
                                List<NetTopologySuite.Geometries.Coordinate> vertices = new List<NetTopologySuite.Geometries.Coordinate>();
                                // Iterating a Polyline3d yields its vertex ids in order; only X
                                // and Y are kept, so a vertex at (10, 20, 35.7) becomes (10, 20)
                                // and the elevation is dropped.
                                foreach (ObjectId vertexId in objPoly)
                                {
                                    PolylineVertex3d vertex = acTrans.GetObject(vertexId, OpenMode.ForWrite) as PolylineVertex3d;
                                    vertices.Add(new NetTopologySuite.Geometries.Coordinate(vertex.Position.X, vertex.Position.Y));

                                }
                                // The new polyline keeps the original layer and its closed flag;
                                // the colour read into cor2D is not passed on.
                                CriaPlineLayer(vertices, layer2d, 0, closed, 0);
                                // The source entity is erased only after its 2D replacement has
                                // been requested, and the erase is undone if the transaction
                                // aborts.
                                objPoly.Erase();
                            }

                        }
                        acTrans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions are caught; any other exception leaves
                        // the using block, and disposing an uncommitted transaction discards its
                        // changes.
                        MessageBox.Show(ex.Message.ToString());
                        acTrans.Abort();
                    }

                }
            }

        }

        /// <summary>
        /// Samples terrain elevations at polyline vertices and places a point entity at each
        /// sampled 3D position.
        /// </summary>
        [CommandMethod("GOSAM")]
        public void surface_sampling()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database db = acDoc.Database;

            ed.WriteMessage("\nSelecione a linha: ");
            TypedValue[] filterList = new TypedValue[1];
            filterList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(filterList);
            // The selection prompt runs without the filter built above, so any entity can be
            // picked; non-lightweight polylines are skipped by the cast below.
            PromptSelectionResult selRes = ed.GetSelection();
            if (selRes.Status == PromptStatus.OK)
            {
                SelectionSet ss = selRes.Value;
                using (Transaction acTrans = db.TransactionManager.StartTransaction())
                {

                    try
                    {
                        // Primeiro pega os pontos

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                        // The vertices of all selected polylines go into one flat list in
                        // selection order, so two polylines with 3 and 4 vertices give 7
                        // coordinates with no break between them.
                        List<NetTopologySuite.Geometries.Coordinate> coordenadas = new List<NetTopologySuite.Geometries.Coordinate>();
                        for (int i = 0; i < ss.Count; i++)
                        {
                            ObjectId objectId = ss.GetObjectIds()[i];
                            Polyline objRot = acTrans.GetObject(objectId, OpenMode.ForRead) as Polyline;
                            if (objRot != null)
                            {
                                for (int j = 0; j < objRot.NumberOfVertices; j++)
                                {
                                    coordenadas.Add(new NetTopologySuite.Geometries.Coordinate(objRot.GetPoint2dAt(j).X, objRot.GetPoint2dAt(j).Y));
                                }

                            }
                        }

                        // The engine samples the stored terrain triangle set at each coordinate;
                        // each result is read by index as X, Y and elevation.
                        foreach (NetTopologySuite.Geometries.Coordinate coord in AGENGINE.AGE_DTM_SAMPLE_ELEVATIONS(AGENGINE.AGE_TERRAIN_TRIANGLES, coordenadas))
                        {
                            CriaPonto(new Point3d(coord[0], coord[1], coord[2]));
                        }
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        // Points are created through CriaPonto while this transaction is open, and
                        // this commit closes the command's own transaction.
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


        /// <summary>
        /// Opens the MEMORIAL dialog modally, then acts on the code the dialog leaves in
        /// AGENGINE._memorialRet.RETURN: 1 draws the perimeter and 2 asks for a new origin point.
        /// </summary>
        [CommandMethod("GOMEM")]
        public static void aeMemorial()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false) { return; }
            try
            {
                Application.ShowModalDialog(new MEMORIAL());
                if (AGENGINE._memorialRet.RETURN == 1)
                {
                    DesenharPerimetro(AGENGINE._memorialRet.DADOS, AGENGINE._memorialRet.ORIGEM);
                }
                // Any other return value, such as a cancelled dialog, ends the command without
                // drawing.
                if (AGENGINE._memorialRet.RETURN == 2)
                {
                    LeOrigemMemorial();
                }

            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Asks for an origin point, stores it in the static MEMORIAL.ORIGEM for the dialog to use,
        /// and reopens the dialog.
        /// </summary>
        public static void LeOrigemMemorial()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database db = acDoc.Database;
            //Obtém ponto no layout
            PromptPointResult PP;
            PromptPointOptions PPO = new PromptPointOptions("");
            PPO.Message = AGK_Translation_Loader.I18n.TXT("@GOMEM_string8");
            PPO.AllowNone = true;
            // AllowNone lets the user press Enter without a point; then ORIGEM keeps its previous
            // value, but the dialog is still reopened.
            PP = acDoc.Editor.GetPoint(PPO);
            if (PP.Status == PromptStatus.OK)
            {
                Point3d PK = PP.Value;
                // This method and aeMemorial call each other, so every origin pick adds one level
                // to the call stack until the dialog returns something other than 2.
                MEMORIAL.ORIGEM = new List<double> { PK.X, PK.Y };
            }
            //Chama memorial de novo
            aeMemorial();
        }

        /// <summary>
        /// Draws the perimeter computed from the memorial rows. It draws one open polyline and a
        /// yellow dot and index label at each vertex. It also places a label at the middle of each
        /// segment, rotated to match that segment.
        /// </summary>
        public static void DesenharPerimetro(List<List<String>> DADOS, List<double> ORIGEM)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database db = acDoc.Database;
            // The engine returns vertex coordinates, one index number per vertex, and a separate
            // label position per vertex; pcoords and indices must hold at least as many entries as
            // coords.
            var (coords, indices, pcoords) = AGENGINE.AGE_MEMORIAL_COORDS(DADOS, ORIGEM);
            //Passa os dados para uma lista de Coordinates e de ints (do aeMarco)
            if (coords.Count > 1)
            {
                // The polyline goes on layer "0" and is drawn open, even if the last vertex lands
                // on the first.
                CriaPlineLayer(coords, "0", 0, false, 0);
                // ACI 2 is yellow; the first vertex is handled before the loop because the loop
                // body also needs the previous vertex.
                AddNode(new Point2d(coords[0].X, coords[0].Y), 4, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2), "0");
                // The "0" format rounds the index to a whole number with no decimals, so 3.0 is
                // shown as "3".
                CriaMText(new Point3d(pcoords[0].X, pcoords[0].Y, 0), 0, 2, indices[0].ToString("0"));
                // Each pass draws vertex i and the segment from vertex i-1 to vertex i, so n
                // vertices give n-1 segment labels.
                for (int i = 1; i < coords.Count; i++)
                {
                    CriaMText(new Point3d(pcoords[i].X, pcoords[i].Y, 0), 0, 2, indices[i].ToString("0"));
                    AddNode(new Point2d(coords[i].X, coords[i].Y), 4, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2), "0");
                    //Posição para o txt situado no centro do segmento
                    Point3d meio = new Point3d((coords[i - 1].X + coords[i].X) / 2, (coords[i - 1].Y + coords[i].Y) / 2, 0);
                    //Rotação do segmento
                    double rad = AGENGINE.angpts(coords[i - 1], coords[i]);
                    // Segment i-1 takes columns 6 and 7 of row i-1 as its two label lines, so
                    // DADOS needs at least coords.Count-1 rows with at least 8 entries each.
                    string txtcomp = DADOS[i - 1][6] + "\n" + DADOS[i - 1][7];
                    // When the angle points leftward (cosine below zero), it is turned by π so the
                    // text never reads upside down; for example, 150° becomes 330°.
                    if (Math.Cos(rad) < 0)
                    {
                        rad = rad + Math.PI;
                    }
                    // The text height is fixed at 2 drawing units, and the midpoint anchor centres
                    // the label on the segment because of the middle-center attachment.
                    CriaMText(meio, rad, 2, txtcomp);
                }
            }
        }

        /// <summary>
        /// Adds one multiline text to model space in its own committed transaction. The anchor sits
        /// at the text's middle centre, so INS is the visual centre of the label.
        /// </summary>
        public static void CriaMText(Point3d INS, double ROT, double HEI, string LABEL)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                OpenMode.ForWrite) as BlockTableRecord;
                using (MText acMText = new MText())
                {
                    acMText.Location = INS;
                    acMText.Rotation = ROT;
                    acMText.Attachment = AttachmentPoint.MiddleCenter ;
                    // The wrap width grows with the text height: a height of 2 gives a width of 24
                    // units, so longer lines wrap.
                    acMText.Width = HEI * 12;
                    acMText.Contents = LABEL;
                    acMText.TextHeight = HEI;

                    // Add the new object to the block table record and the transaction
                    acBlkTblRec.AppendEntity(acMText);
                    acTrans.AddNewlyCreatedDBObject(acMText, true);
                }
                // Committing here makes the text persist on its own, even if the caller later
                // aborts a transaction of its own.
                acTrans.Commit();
            }
        }

        /// <summary>
        /// Draws a filled round dot of the given diameter as a closed two-vertex polyline and
        /// returns its id, or ObjectId.Null if an AutoCAD error aborted the transaction.
        /// </summary>
        private static ObjectId AddNode(Point2d center, double diameter, Autodesk.AutoCAD.Colors.Color COR, string LAYER)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            ObjectId obj = ObjectId.Null;
            // Start a transaction
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // Open the Block table for read
                    BlockTable blkTbl = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);

                    // Open the Block table record Model space for write
                    BlockTableRecord BTblrec = (BlockTableRecord)tr.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                    Autodesk.AutoCAD.DatabaseServices.Polyline pl = new Polyline(2);
                    // With a bulge of 1, each of the two segments is a half circle, so the centre
                    // line runs on a circle of radius diameter/4.
                    double rd = diameter / 4;
                    pl.AddVertexAt(0, new Point2d(center.X + rd, center.Y), 1, 0, 0);
                    pl.AddVertexAt(1, new Point2d(center.X - rd, center.Y), 1, 0, 0);
                    pl.Color = COR;
                    pl.Layer = LAYER;
                    pl.Closed = true;
                    // A width of diameter/2 spreads half of it to each side of that circle, which
                    // fills it to the centre: for a diameter of 4, rd is 1 and the width is 2, so
                    // the dot spans radius 0 to 2.
                    pl.ConstantWidth = diameter / 2;
                    BTblrec.AppendEntity(pl);
                    tr.AddNewlyCreatedDBObject(pl, true);
                    // The id is read before the commit; the catch leaves obj as ObjectId.Null,
                    // which callers can test.
                    obj = pl.ObjectId;
                    //Close the transaction.
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    //Abort the transaction due to error.
                    tr.Abort();
                }
            }
            //Return the object.
            return obj;
        }

        //***************************  ANÁLISE DE COBERTURAS  *************************
        //Módulo de análise de coberturas. Entrada de 2 polilinhas, um em cada layer. Após isso escolher os
        //objetos para calcular as áreas coberta (ou seja: algo deve estar de um lado da linha e do outro)

        [CommandMethod("GOCOB")]
        public void aeCoverage()
        {
            // First picks one polyline on each of two layers, then lets the user select closed
            // polygons on those layers only. The engine computes four coverage categories, which
            // are drawn on four coloured layers with an area table.
            if (Teltano.LicenseSystem.CheckLogin() == false) { return; }
            //Caixa de diálogo que escolhe duas linhas que estão em layers diferentes. Recolhe ambos os layers
            //Para servir de dados para a próxima etapa do comando.
                Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = acDoc.Editor;
                Database db = acDoc.Database;
                // Both layer names start empty; they stay empty if either prompt is cancelled or
                // the read fails, and the analysis step below is then skipped.
                string poly1Layer = "";
                string poly2Layer = "";

                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@GOCOB_string1"));
                TypedValue[] filterList = new TypedValue[1];
                filterList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter filter = new SelectionFilter(filterList);
                PromptSelectionOptions selOpts = new PromptSelectionOptions();
                // SingleOnly ends each of the two prompts after one pick, and only the first id of
                // each set is used.
                selOpts.SingleOnly = true;
                PromptSelectionResult selRes = ed.GetSelection(selOpts, filter);
                if (selRes.Status == PromptStatus.OK)
                {
                    SelectionSet ss = selRes.Value;
                    ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@GOCOB_string2"));
                    TypedValue[] filterList1 = new TypedValue[1];
                    filterList1.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                    SelectionFilter filter1 = new SelectionFilter(filterList1);
                    PromptSelectionResult selRes1 = ed.GetSelection(selOpts, filter1);
                    //Primeira caixa de seleção. Pega o layer
                    if (selRes1.Status == PromptStatus.OK)
                    {
                        SelectionSet ss1 = selRes1.Value;

                        using (Transaction acTrans = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                // The empty catch means that if the first read fails, both layers
                                // stay empty, and if only the second fails, poly2Layer stays
                                // empty; either way the non-empty test below stops the command.
                                poly1Layer = (acTrans.GetObject(ss.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer;
                                poly2Layer = (acTrans.GetObject(ss1.GetObjectIds()[0], OpenMode.ForRead) as Polyline).Layer;
                            }
                            catch { }
                        }
                    }
                }

                //Segunda caixa de seleção. Faz a análise
                if (poly1Layer != poly2Layer)
                {
                    // The analysis needs two different, non-empty layers; picking two polylines on
                    // the same layer ends the command silently.
                    if ((poly1Layer != "") && (poly2Layer != ""))
                    {
                        ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@GOCOB_string3"));
                        // The filter asks for a lightweight polyline whose group-70 flag is
                        // exactly 1 or 129 (closed, or closed with linetype generation) and that
                        // lies on either chosen layer.
                        TypedValue[] filterList1 = new TypedValue[9];
                        filterList1.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                        filterList1.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 1);
                        filterList1.SetValue(new TypedValue(70, 1), 2);
                        filterList1.SetValue(new TypedValue(70, 129), 3);
                        filterList1.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 4);
                        filterList1.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 5);
                        filterList1.SetValue(new TypedValue((int)DxfCode.LayerName, poly1Layer), 6);
                        filterList1.SetValue(new TypedValue((int)DxfCode.LayerName, poly2Layer), 7);
                        filterList1.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 8);
                        filter = new SelectionFilter(filterList1);
                        PromptSelectionResult selRes2 = ed.GetSelection(filter);
                        if (selRes2.Status == PromptStatus.OK)
                        {
                            SelectionSet ss2 = selRes2.Value;
                            using (Transaction acTrans = db.TransactionManager.StartTransaction())
                            {

                                try
                                {
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                    // Each selected polygon becomes a ring of coordinates in one
                                    // of two lists, sorted by layer.
                                    List<List<DotSpatial.Topology.Coordinate>> lista_polys1 = new List<List<DotSpatial.Topology.Coordinate>>();
                                    List<List<DotSpatial.Topology.Coordinate>> lista_polys2 = new List<List<DotSpatial.Topology.Coordinate>>();
                                    for (int i = 0; i < ss2.Count; i++)
                                    {
                                        ObjectId objectId = ss2.GetObjectIds()[i];
                                        Polyline objRot = acTrans.GetObject(objectId, OpenMode.ForRead) as Polyline;
                                        List<List<NetTopologySuite.Geometries.Coordinate>> lines = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                                        if (objRot != null)
                                        {
                                            List<DotSpatial.Topology.Coordinate> coordenadas = new List<DotSpatial.Topology.Coordinate>();
                                            for (int j = 0; j < objRot.NumberOfVertices; j++)
                                            {
                                                // The first vertex is appended again after the loop
                                                // so the ring's last coordinate equals its first; a
                                                // triangle therefore yields 4 coordinates.
                                                coordenadas.Add(new DotSpatial.Topology.Coordinate(objRot.GetPoint2dAt(j).X, objRot.GetPoint2dAt(j).Y));
                                            }
                                            //Acrescenta o último vértice
                                            coordenadas.Add(new DotSpatial.Topology.Coordinate(objRot.GetPoint2dAt(0).X, objRot.GetPoint2dAt(0).Y));

                                            // Anything not on the first layer goes to the second
                                            // list, which is correct only because the selection
                                            // filter allows just the two chosen layers.
                                            if (objRot.Layer == poly1Layer) { lista_polys1.Add(coordenadas); }
                                            else { lista_polys2.Add(coordenadas); }
                                        }
                                    }
                                    // The four upper-cased category names are passed to the engine
                                    // and later reused as layer names for drawing; AutoCAD layer
                                    // names ignore case, so they match the layers created below.
                                    List<string> process = new List<string> { AGK_Translation_Loader.I18n.TXT("@GOCOB_string4").ToUpper(),
                                                                              AGK_Translation_Loader.I18n.TXT("@GOCOB_string5").ToUpper(),
                                                                              AGK_Translation_Loader.I18n.TXT("@GOCOB_string6").ToUpper(),
                                                                              AGK_Translation_Loader.I18n.TXT("@GOCOB_string7").ToUpper()};
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                    // The engine returns the geometries and areas for four
                                    // categories in the tuple order both, si, nobody, no, and that
                                    // order differs from the drawing order below.
                                    var (both, areaboth, si, area_si, nobody, area_nobody, no, area_no) = AGENGINE.AGE_COVEREDAREA(lista_polys1, lista_polys2, process);

                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                                    // The four layers are created in the order of process, in
                                    // green, magenta, red and cyan.
                                    Cria_Layer((AGK_Translation_Loader.I18n.TXT("@GOCOB_string4")), System.Drawing.Color.FromArgb(0, 255, 0));
                                    Cria_Layer((AGK_Translation_Loader.I18n.TXT("@GOCOB_string5")), System.Drawing.Color.FromArgb(255, 0, 255));
                                    Cria_Layer((AGK_Translation_Loader.I18n.TXT("@GOCOB_string6")), System.Drawing.Color.FromArgb(255, 0, 0));
                                    Cria_Layer((AGK_Translation_Loader.I18n.TXT("@GOCOB_string7")), System.Drawing.Color.FromArgb(0, 255, 255));
                                    // The ACI indices 3, 6, 1 and 4 are the same four colours in
                                    // the same order, so ColorList[k] matches the layer for
                                    // process[k].
                                    List<Autodesk.AutoCAD.Colors.Color> ColorList = new List<Autodesk.AutoCAD.Colors.Color>
                                                {Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 3),
                                                 Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 6),
                                                 Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 1),
                                                 Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 4)};

                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                    // The transaction is committed before drawing, so the drawing
                                    // helpers below run after it closes.
                                    acTrans.Commit();
                                    ed.UpdateScreen();

                                    // Each result is matched by hand to its name: nobody goes with
                                    // process[1] and si with process[2]. The table rows below
                                    // follow the same pairing.
                                    drawFeatureset_cob(both, process[0]);
                                    drawFeatureset_cob(nobody, process[1]);
                                    drawFeatureset_cob(si, process[2]);
                                    drawFeatureset_cob(no, process[3]);
                                    // Each area is formatted with two decimals in the current
                                    // culture, so 1234.567 is shown as "1234.57" (or "1234,57"
                                    // with a comma separator).
                                    List<List<string>> areas = new List<List<string>>
                                                {new List<string>{AGK_Translation_Loader.I18n.TXT("@GOCOB_string4").ToUpper(), areaboth.ToString("0.00")},
                                                 new List<string>{AGK_Translation_Loader.I18n.TXT("@GOCOB_string5").ToUpper(), area_nobody.ToString("0.00")},
                                                 new List<string>{AGK_Translation_Loader.I18n.TXT("@GOCOB_string6").ToUpper(), area_si.ToString("0.00")},
                                                 new List<string>{AGK_Translation_Loader.I18n.TXT("@GOCOB_string7").ToUpper(), area_no.ToString("0.00")}};

                                    // Row k of the table and ColorList[k] describe the same
                                    // category, so both lists must keep the order of process.
                                    InsereTabCoberturas(areas, ColorList);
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
         }
    }
}
