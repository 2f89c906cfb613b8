/*
 * Three AutoCAD commands and two helpers work on the active drawing. XSMART reads a shapefile of
 * plots and turns the closed rings of each feature into polylines, each on a layer named after its
 * plot. It groups those polylines by a farm key and passes each group to GRAVA_WBLOCK, which
 * writes the group to its own DWG and then erases it from the drawing. CreateText places a hectare
 * label at the mean vertex of a set of selected lightweight polylines. Ajusta_Espaco first turns
 * selected lines into polylines. It then rebuilds every polyline so that no segment is longer than
 * a maximum the user enters, and it carries three XData strings over to the new polyline.
 */
using System;
using System.Linq; 
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics;
using system = System;

using System.Drawing;
using System.Text;
using System.Net;

using AGK_Translation_Loader;

using Autodesk.AutoCAD.ApplicationServices;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;

using AcEd = Autodesk.AutoCAD.EditorInput;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGs = Autodesk.AutoCAD.GraphicsSystem;


using System.Security.Cryptography;
using System.Data; using System.Linq;
using Autodesk.AutoCAD.DatabaseServices; using Autodesk.AutoCAD.Geometry; using Autodesk.AutoCAD.Runtime; using Autodesk.AutoCAD.Colors; using DotSpatial.Data;
using System.Data; using DotSpatial.Projections; using DotSpatial.Topology; 
using System.Data;
using System.Data.SqlClient;
using Autodesk.AutoCAD.EditorInput;


using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Linq;


namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Registered as an AutoCAD command. The whole body runs inside one try, so any failure
        /// ends the command with a single generic message box. Such a failure can be a missing
        /// column, a non-numeric cell or a failed save, and anything already drawn stays in the
        /// drawing.
        /// </summary>
        [CommandMethod("k1053497")]
        public static void XSMART()
        {
            try
            {
                Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument; 
            Editor ed = doc.Editor; 
            Database db = doc.Database;

                dynamic acadApp = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;

                // Spaces end the input, so Tipo is a single word. Only the exact, case-sensitive
                // value "S" selects the zero-padded names below; every other value gives unpadded
                // names.
                PromptStringOptions pStrOpts1 = new PromptStringOptions("" + "\n" + "Tipo" + ": ");
                pStrOpts1.AllowSpaces = false;
                string tipo = doc.Editor.GetString(pStrOpts1).StringResult;


                //Abrir o mosáico
                using (OpenFileDialog OpenFileDialog1 = new OpenFileDialog())
                {
                OpenFileDialog1.InitialDirectory = "D:\\EXEMPLOS\\CLIENTE\\GERAL";
                OpenFileDialog1.Filter = "Arquivos SHP (*.shp)|*.shp";
                OpenFileDialog1.Title = "Escolha o arquivo SHP do mosáico";
                // If the shapefile dialog is cancelled, the command does nothing and draws
                // nothing.
                if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {


                    // These two lists run in parallel. Index k of NOME_FAZENDAS is a farm key, and
                    // index k of ObjIdFazendas holds the ids of every polyline created for that
                    // key. Items must therefore be appended to both lists together.
                    List<string> NOME_FAZENDAS = new List<string>();
                    List<ObjectIdCollection> ObjIdFazendas = new List<ObjectIdCollection>();

                    IFeatureSet ShapeData = FeatureSet.Open(OpenFileDialog1.FileName);
                    // After reprojecting to WGS 1984, coordinates are in longitude/latitude
                    // degrees, so the polylines are drawn in degrees rather than in the
                    // shapefile's own units.
                    ShapeData.Reproject(KnownCoordinateSystems.Geographic.World.WGS1984);
                    int totalRegistros = ShapeData.Features.Count();
                   
                    // A new instance of this form serves only as a progress window. Its bar counts
                    // features during drawing and farm groups during export.
                    PARALELISMO p = new PARALELISMO();
                    p.Show();
                    p.andamento.Maximum = totalRegistros;
                    p.andamento.Minimum = 0;
                    p.andamento.Value = 0;
                    p.txtAndamento.Text = "CLASSIFICANDO TALHÕES...";
                    p.txtAndamento.Refresh();


                    List<string> COLUNAS = new List<string>();
                    for (int h = 0; h < ShapeData.DataTable.Columns.Count; h++)
                    {
                        COLUNAS.Add(ShapeData.DataTable.Columns[h].ColumnName.ToString());
                    }

                string coluna1 = "FUNDO"; 
                string coluna2 = "GLEBA"; 
                string coluna3 = "QUADRA";
                    // FUNDO is checked last, so it wins when both FAZENDA and FUNDO exist. If
                    // neither column exists, coluna1 stays FUNDO and reading the row throws. GLEBA
                    // and QUADRA must exist in every case.
                    if(COLUNAS.Contains("FAZENDA"))
                    { coluna1 = "FAZENDA"; }
                    if(COLUNAS.Contains("FUNDO"))
                    { coluna1 = "FUNDO"; }

                    for (int h = 0; h < ShapeData.Features.Count(); h++)
                    {
                        p.andamento.Value = p.andamento.Value + 1;
                        string NOMEGLEBA = "0";
                        // Example with FUNDO 12, GLEBA 3 and QUADRA 45. Tipo "S" gives "00012" +
                        // "00003" + "045" = "0001200003045", with farm key "00012". Any other tipo
                        // gives "12" + "3" + "45" = "12345", with farm key "12".
                        if(tipo == "S")
                        {NOMEGLEBA = System.Convert.ToDouble(ShapeData.DataTable.Rows[h][coluna1]).ToString("00000") + System.Convert.ToDouble(ShapeData.DataTable.Rows[h][coluna2]).ToString("00000") + System.Convert.ToDouble(ShapeData.DataTable.Rows[h][coluna3]).ToString("000");}
                        else
                        { NOMEGLEBA = System.Convert.ToDouble(ShapeData.DataTable.Rows[h][coluna1]).ToString("0") + System.Convert.ToDouble(ShapeData.DataTable.Rows[h][coluna2]).ToString("0") +  System.Convert.ToDouble(ShapeData.DataTable.Rows[h][coluna3]).ToString("0"); }
                        
                        // With tipo "S" the farm key is the first five characters of the plot
                        // name, exactly the zero-padded coulna1 value. In the other branch it is
                        // the unpadded coluna1 value.
                        string NOMEFAZENDA = tipo == "S" ? NOMEGLEBA.Substring(0, 5).ToUpper() : System.Convert.ToDouble(ShapeData.DataTable.Rows[h][coluna1]).ToString("0");
                        // Feature coordinates arrive as one flat list. The loop below splits that
                        // list into rings by watching for a point that returns exactly to the
                        // first point of the current ring.
                        Coordinate[] Cord = ShapeData.Features[h].Coordinates.ToArray();
                        List<Point2dCollection> Poligonos = new List<Point2dCollection>();
                        Coordinate AreaInteresse = Cord[0];                       
                        Point2dCollection pontos = new Point2dCollection();

                        // Trace for the coordinates A,B,C,D,A,E,F,G,E. The repeated A closes ring
                        // [A,B,C,D], and the repeated E closes ring [E,F,G]. The closing point
                        // itself is never stored.
                        for (int poligono = 0; poligono < Cord.Length; poligono++)
                        {
                            if (pontos.Count > 0)
                            {
                                // A distance of zero means the point sits exactly on the ring's
                                // first point. That closes the ring, and the next coordinate
                                // starts a new one. Points that follow the last closure never
                                // reach Poligonos.
                                if (new Point2d(Cord[poligono].X, Cord[poligono].Y).GetDistanceTo(pontos[0]) > 0)
                                {
                                    pontos.Add(new Point2d(Cord[poligono].X, Cord[poligono].Y));
                                }
                                else
                                {
                                    Poligonos.Add(pontos);
                                    pontos = new Point2dCollection();
                                }
                            }
                            else
                            {
                                pontos.Add(new Point2d(Cord[poligono].X, Cord[poligono].Y));
                            }

                        }
                      

                        for (int cc = 0; cc < Poligonos.Count; cc++)
                        {
                            Point2dCollection PP = new Point2dCollection();

                            PP = Poligonos[cc];

                            // Rings with fewer than three stored points cannot enclose an area.
                            // They are skipped, and no layer or id is created for them.
                            if (PP.Count > 2)
                            {
                                // The layer named after the plot is created with ACI colour 7 only
                                // if it is missing. A second ring of the same plot, or a repeated
                                // plot name in another row, reuses that layer.
                                CriaLayer(NOMEGLEBA, 7);
                                ObjectId id = CriaPlineLayer(PP, NOMEGLEBA, true, AcDb.LineWeight.LineWeight000);
                                ObjectIdCollection f = new ObjectIdCollection();
                                // The first time a farm key appears, a new collection holding this
                                // id is appended. Later rings with the same key are added to the
                                // collection found at the key's index. For example, plots
                                // "0001200003045" and "0001200004001" both land under "00012".
                                if (!NOME_FAZENDAS.Contains(NOMEFAZENDA))
                                {
                                    f.Add(id);
                                    NOME_FAZENDAS.Add(NOMEFAZENDA);
                                    ObjIdFazendas.Add(f);
                                }
                                else
                                {
                                    ObjIdFazendas[NOME_FAZENDAS.IndexOf(NOMEFAZENDA)].Add(id);
                                }
                            }
                        }


                  

                    }
                    
                    p.Hide();


                    // The zoom is a late-bound COM call. It brings everything just drawn into view
                    // before the export step.
                    acadApp.ZoomExtents();



                    // If this folder dialog is cancelled, no DWG is written and the polylines stay
                    // in the active drawing.
                    using (FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog())
                    {                
                        folderBrowserDialog1.Description = "Selecione a pasta onde os arquivos DWG de fazendas deverão ser gravados";
                        folderBrowserDialog1.ShowNewFolderButton = false;
                        if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {

                            // The form hidden after drawing is shown again and reused as the
                            // export progress bar.
                            p.Show();
                            // There is one DWG per farm key. Plots that share the same farm key
                            // end up in the same file.
                            p.andamento.Maximum = ObjIdFazendas.Count;
                            p.andamento.Minimum = 0;
                            p.andamento.Value = 0;
                            p.txtAndamento.Text = "Gravando Arquivos DWG";
                            p.txtAndamento.Refresh();


                            // Group k is written to SelectedPath\NOME_FAZENDAS[k].dwg. For
                            // example, key "00012" becomes ...\00012.dwg, with the world origin as
                            // the base point.
                            for (int poligonos = 0; poligonos < ObjIdFazendas.Count; poligonos++)
                            {
                                p.andamento.Value = p.andamento.Value + 1;

                                // GRAVA_WBLOCK erases the polylines it exports. After this loop
                                // the plot polylines are gone from the active drawing, but their
                                // layers remain.
                                GRAVA_WBLOCK(ObjIdFazendas[poligonos], new AcGe.Point3d(0, 0, 0), folderBrowserDialog1.SelectedPath + "\\" + NOME_FAZENDAS[poligonos] + ".dwg");
                            }

                            ed.UpdateScreen();
                            Process.Start("explorer.exe", folderBrowserDialog1.SelectedPath);
                        }
                    }

                    // Close runs on both the saved path and the cancelled-folder path.
                    p.Close();

                }
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error");
            }
        }

       
       
        /// <summary>
        /// Creates the layer only when no layer named NOME exists, using COR as an ACI colour
        /// index. The new layer's id is returned only in that case. When the layer already exists,
        /// the result is ObjectId.Null, so the return value cannot be used to find an existing
        /// layer.
        /// </summary>
        static public ObjectId CriaLayer(string NOME, short COR)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId tmpLayer = ObjectId.Null;
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            {
                LayerTable acLyrTbl; acLyrTbl = acTrans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                string sLayerName = NOME;
                if (acLyrTbl.Has(sLayerName) == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, COR);    //Cor do Layer
                    acLyrTblRec.Name = sLayerName;
                    // The layer table was opened for read, so it must be upgraded to write before
                    // a record can be added.
                    acLyrTbl.UpgradeOpen();
                    acLyrTbl.Add(acLyrTblRec);
                    tmpLayer = acLyrTblRec.Id;
                    // Registering the record with the transaction makes it persist on Commit.
                    // Without that step the new layer would not be kept.
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }
                BlockTable acBlkTbl; acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord acBlkTblRec; acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                acTrans.Commit();
            }
            return tmpLayer;
        }

        /// <summary>
        /// Copies objIds into a new database with ORIGEM as the base point and saves it as FileName
        /// in the current DWG format. It then erases the same entities from the active drawing.
        /// Wblock brings along the layers and other records the entities depend on.
        /// DuplicateRecordCloning.Ignore keeps the record already in the target when a name
        /// clashes.
        /// </summary>
        public static void GRAVA_WBLOCK(ObjectIdCollection objIds, Point3d ORIGEM, string FileName)
        {
            Document mdoc = Acad.DocumentManager.MdiActiveDocument;
            Database db = mdoc.Database;
            Editor ed = mdoc.Editor; 
            // The true argument builds the default drawing tables in the new database. The false
            // argument leaves it unattached to any open document. The database is disposed when
            // the using block ends.
            using (Database destDb = new Database(true, false))
            {
                db.Wblock(destDb, objIds, ORIGEM, Autodesk.AutoCAD.DatabaseServices.DuplicateRecordCloning.Ignore);
                // The save runs before the erase. If the save throws, the exception leaves this
                // method and the source entities are left untouched.
                destDb.SaveAs(FileName, AcDb.DwgVersion.Current);
                Transaction t = db.TransactionManager.StartTransaction();
                using (t)
                {
                    try
                    {
                        // Each entity is opened as a Polyline. For any other type the cast yields
                        // null and Erase throws. The catch then aborts, so no entity of this group
                        // is erased.
                        foreach (ObjectId id in objIds)
                        {

                            AcDb.Polyline acEnt = t.GetObject(id, OpenMode.ForWrite) as AcDb.Polyline;
                            acEnt.Erase();
                        }
                        t.Commit();
                    }
                    catch
                    {
                        t.Abort();
                    }
                }
            }
        }


      

        /// <summary>
        /// The selection filter matches the DXF name LWPOLYLINE only, so old-style 2D and 3D
        /// polylines cannot be picked.
        /// </summary>
        [CommandMethod("TxtAreaMei")]
        public static void CreateText()
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument; 
            Database db = doc.Database;
            Editor ed = doc.Editor; 
            // Every failure is swallowed here, and the command ends silently without adding any
            // text. A non-numeric SOMA value is one such failure.
            try
            {
                PromptSelectionResult acSSPrompt;

                TypedValue[] acTypValAr = new TypedValue[1];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                acSSPrompt = ed.GetSelection(acSelFtr);
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        Point2dCollection pontos;
                        pontos = new Point2dCollection();
                        // x counts the vertices across all selected polylines, while soma_x and
                        // soma_y add up their coordinates.
                        double x = 0;
                        double soma_x = 0;
                        double soma_y = 0;


                        // The label point is the plain average of every vertex of every selected
                        // polyline, not an area centroid. Example: a square with vertices (0,0),
                        // (10,0), (10,10) and (0,10) gives sums of 20 and 20 over x = 4, so the
                        // text sits at (5,5).
                        for (int c1 = 0; c1 < acSSet.Count; c1++)
                        {
                            ObjectId ObjId = acSSet.GetObjectIds()[c1];
                            Polyline Exemplo = tr.GetObject(ObjId, OpenMode.ForWrite) as Polyline;

                            Entity acEnt = tr.GetObject(ObjId, OpenMode.ForWrite) as Entity;
                            if (Exemplo != null)
                            {
                                x = x + Exemplo.NumberOfVertices;
                                for (int ll = 0; ll < Exemplo.NumberOfVertices; ll++)
                                {
                                    Point2d ponto = Exemplo.GetPoint2dAt(ll);
                                    soma_x = soma_x + ponto.X;
                                    soma_y = soma_y + ponto.Y;
                                }
                            }
                        }
                        Point3d center = new Point3d(soma_x / x, soma_y / x, 0);
                        BlockTable acBlkTbl;
                        acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                        BlockTableRecord acBlkTblRec;
                        acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;
                        DBText acText = new DBText();
                        acText.SetDatabaseDefaults();

                        // With TextCenter justification, AutoCAD places the text by
                        // AlignmentPoint. Position is set to the same point so the two stay
                        // consistent.
                        acText.HorizontalMode = TextHorizontalMode.TextCenter;

                        acText.AlignmentPoint = center;
                        acText.Position = center;
                        // The height is a fixed 20 drawing units, whatever the size of the
                        // selection.
                        acText.Height = 20;
                        // The number shown comes from the AutoLISP variable SOMA in this document,
                        // not from the selected geometry. It is divided by 6666 and formatted with
                        // two decimals. For example, SOMA = 13332 gives "2.00 ha".
                        acText.TextString = (System.Convert.ToDouble(doc.GetLispSymbol("SOMA")) / 6666).ToString("0.00") + " ha";
                        acBlkTblRec.AppendEntity(acText);
                        tr.AddNewlyCreatedDBObject(acText, true);
                        tr.Commit();
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Splits every selected line or lightweight polyline segment longer than the chosen
        /// maximum into equal parts no longer than that maximum. The original entities are replaced
        /// by new polylines.
        /// </summary>
        [CommandMethod("k9463")]
        public static void Ajusta_Espaco()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            object objODT = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
            // The OR group lets a single selection pick both LWPOLYLINE and LINE entities.
            TypedValue[] acTypValAr = new TypedValue[4];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LINE"), 2);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            acSSPrompt = ed.GetSelection(acSelFtr);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                // All erasures, regapp records and XData made through this transaction stay
                // pending until the single Commit at the end.
                Transaction acTrans = db.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    // The minimum must be a positive distance, with a default of 1.5. It can be
                    // typed in or picked on screen.
                    PromptDistanceOptions pDistOpt = new PromptDistanceOptions(I18n.TXT("@PADE_string1"));
                    pDistOpt.AllowNegative = false;
                    pDistOpt.AllowNone = false;
                    pDistOpt.AllowZero = false;
                    pDistOpt.AllowArbitraryInput = true;
                    pDistOpt.DefaultValue = 1.5;
                    double minDrawing = doc.Editor.GetDistance(pDistOpt).Value;
                    double maxDrawing = -1;
                    // The maximum starts at -1, and the minimum is positive, so the prompt appears
                    // at least once. It repeats until the maximum is at least the minimum, and it
                    // offers the minimum as its default.
                    while (maxDrawing < minDrawing)
                    {
                        PromptDistanceOptions pDistOpt1 = new PromptDistanceOptions(I18n.TXT("@PADE_string2"));
                        pDistOpt1.AllowNegative = false;
                        pDistOpt1.AllowNone = false;
                        pDistOpt1.AllowZero = false;
                        pDistOpt1.AllowArbitraryInput = true;
                        pDistOpt1.DefaultValue = minDrawing;
                        pDistOpt1.Message = I18n.TXT("@PADE_string2") + "(>= " + minDrawing.ToString("0.00") + ")";
                        maxDrawing = doc.Editor.GetDistance(pDistOpt1).Value;
                    }

                    List<string> acLayList = new List<string>();
                    // XData can only be stored under a registered application name. AGKEXPORT and
                    // AGKDATA are therefore added to the RegApp table when absent, and the table
                    // is upgraded to write only when a record must be added.
                    RegAppTable rat = (RegAppTable)acTrans.GetObject(db.RegAppTableId, OpenMode.ForRead, false);
                    if (!rat.Has("AGKEXPORT"))
                    {
                        rat.UpgradeOpen();
                        RegAppTableRecord acRegAppTableRecord = new RegAppTableRecord();
                        acRegAppTableRecord.Name = "AGKEXPORT";
                        rat.Add(acRegAppTableRecord);
                        acTrans.AddNewlyCreatedDBObject(acRegAppTableRecord, true);
                    }
                    if (!rat.Has("AGKDATA"))
                    {
                        rat.UpgradeOpen();
                        RegAppTableRecord acRegAppTableRecord = new RegAppTableRecord();
                        acRegAppTableRecord.Name = "AGKDATA";
                        rat.Add(acRegAppTableRecord);
                        acTrans.AddNewlyCreatedDBObject(acRegAppTableRecord, true);
                    }
                    // NewPoly collects the ids to resample: selected polylines as they are, plus
                    // the polylines that replace selected lines.
                    List<ObjectId> NewPoly=new List<ObjectId>();
                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        try
                        {
                            ObjectId objid = acSSet[i].ObjectId;
                            DBObject ent = acTrans.GetObject(objid, OpenMode.ForWrite);
                            // Only the exact Line type matches here. Each such line becomes an
                            // open two-vertex polyline on the same layer, and the line is erased.
                            // A failure on one entity is ignored, and the loop moves on.
                            if (ent.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Line")
                            {
                                Line line = ent as Line;
                                Point3d ps = line.StartPoint;
                                Point3d pe = line.EndPoint;

                                Point2dCollection pts = new Point2dCollection();
                                pts.Add(new Point2d(ps.X, ps.Y));
                                pts.Add(new Point2d(pe.X, pe.Y));

                                objid = CriaPlineLayer(pts, line.Layer, false, LineWeight.LineWeight000);
                                ent.Erase();
                                NewPoly.Add(objid);
                            }
                            else
                                NewPoly.Add(objid);
                        }
                        catch
                        {
                        }
                    }

                    for (int i = 0; i < NewPoly.Count; i++)
                    {

                        ObjectId objid = NewPoly[i];
                        Autodesk.AutoCAD.DatabaseServices.Polyline pl = acTrans.GetObject(objid, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                        double lim=0;
                        if (pl != null)
                        {
                            try
                            {
                                // pc collects the output vertices. Each segment contributes only
                                // its own start point and any split points, never its end point.
                                int vertexNumber = pl.NumberOfVertices;
                                double lineLength = 0;
                                int newvertexs = 0;
                                LineWeight lw = pl.LineWeight;
                                Point2dCollection pc = new Point2dCollection();
                                Point2d pt = new Point2d();
                                Point2d ptNext = new Point2d();
                                // Pass i0 handles the segment from vertex i0-1 to vertex i0. The
                                // last pass wraps to vertex 0, which is a real segment only for a
                                // closed polyline. For an open polyline that pass adds the end
                                // point instead, because no segment added it.
                                for (Int32 i0 = 1; i0 <= vertexNumber; ++i0)
                                {
                                    bool continueK = true;
                                    pt = pl.GetPoint2dAt(i0 - 1);
                                    if (i0 != vertexNumber)
                                    { ptNext = pl.GetPoint2dAt(i0); }
                                    else
                                    {
                                        ptNext = pl.GetPoint2dAt(0);
                                        if (!pl.Closed) { continueK = false; }
                                    }

                                    if (continueK)
                                    {
                                        //Calculando a Distância entre os pontos
                                       
                                        lim = Math.Sqrt((ptNext.X - pt.X) * (ptNext.X - pt.X) + (ptNext.Y - pt.Y) * (ptNext.Y - pt.Y));
                                        double ang = Math.Atan2(ptNext.Y - pt.Y, ptNext.X - pt.X);
                                        // Both the minDrawing and the maxDrawing branches set
                                        // lineLength to lim. Any segment no longer than maxDrawing
                                        // therefore yields one point, its start.
                                        if (lim <= minDrawing)
                                            lineLength = lim;
                                        else if (lim <= maxDrawing)
                                            lineLength = lim;
                                        else
                                        {
                                            // lim2 is lim / maxDrawing rounded up. Example: lim 10
                                            // and max 3 give a truncated value of 3 with remainder
                                            // 1, so lim2 = 4 and lineLength = 2.5. The loop below
                                            // then adds points at 0, 2.5, 5 and 7.5. For an exact
                                            // multiple, lim 9 and max 3 give lim2 = 3 and points
                                            // at 0, 3 and 6.
                                            double lim2 = Convert.ToDouble(Math.Truncate(lim / maxDrawing));
                                            if (lim % maxDrawing > 0)
                                                lim2 = lim2 + 1;
                                            lineLength = lim / lim2;
                                        }
                                        newvertexs = (int)Math.Truncate(lim / lineLength);
                                        double pos = 0;
                                        for (int i1 = 0; i1 < newvertexs; i1++)
                                        {
                                            // PolarPoints receives the segment start, the
                                            // segment's direction angle and the running distance
                                            // pos along it.
                                            Point2d ptn = PolarPoints(pt, ang, pos);
                                            pc.Add(ptn);
                                            pos += lineLength;
                                        }
                                    }
                                    else
                                    {
                                        pc.Add(new Point2d(pl.EndPoint.X, pl.EndPoint.Y));
                                    }
                                }


                               // For each of the three applications, the last ASCII string in its
                               // XData is kept. An application with no XData leaves its string
                               // empty, and nothing is written for it later.
                               string  STRING1 = "";
                               string STRING2 = "";
                               string STRING3 = "";
                                ResultBuffer rb = pl.GetXDataForApplication("AGKEXPORT");
                                if (rb != null)
                                    foreach (TypedValue tv in rb.AsArray())
                                    {
                                        if (tv.TypeCode == (Int16)DxfCode.ExtendedDataAsciiString)
                                        {
                                            STRING1 = tv.Value.ToString();
                                        }
                                    }
                                rb = pl.GetXDataForApplication("AGKDATA");
                                if (rb != null)
                                    foreach (TypedValue tv in rb.AsArray())
                                    {
                                        if (tv.TypeCode == (Int16)DxfCode.ExtendedDataAsciiString)
                                        {
                                            STRING2 = tv.Value.ToString();
                                        }
                                    }
                                rb = pl.GetXDataForApplication("AGKGROUP");
                                if (rb != null)
                                    foreach (TypedValue tv in rb.AsArray())
                                    {
                                        if (tv.TypeCode == (Int16)DxfCode.ExtendedDataAsciiString)
                                        {
                                            STRING3 = tv.Value.ToString();
                                        }
                                    }
                                // Only the layer, the closed flag and the lineweight are passed to
                                // the new polyline.
                                ObjectId pnew = CriaPlineLayer(pc, pl.Layer, pl.Closed, lw);


                                if (pnew != ObjectId.Null)
                                {
                                    Autodesk.AutoCAD.DatabaseServices.Polyline pnw = acTrans.GetObject(pnew, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                    if (pnw != null)
                                    {
                                        // Each assignment carries a single application name, so
                                        // AutoCAD replaces only that application's XData. The
                                        // three sets build up on the new polyline rather than
                                        // overwriting one another.
                                        if(STRING1 != "")
                                        {
                                            using (ResultBuffer rbb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, STRING1)))
                                            {
                                                pnw.XData = rbb;
                                            }
                                        }
                                        if (STRING2 != "")
                                        {
                                            using (ResultBuffer rbb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, STRING2)))
                                            {
                                                pnw.XData = rbb;
                                            }
                                        }
                                        if (STRING3 != "")
                                        {
                                            using (ResultBuffer rbb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, STRING3)))
                                            {
                                                pnw.XData = rbb;
                                            }
                                        }
                                    }
                                }

                                // The original is erased only after its replacement exists. An
                                // exception anywhere above skips the erase and leaves the original
                                // in place. In that case Error is printed and the loop moves on to
                                // the next polyline.
                                pl.Erase();
                            }
                            catch
                            {
                                ed.WriteMessage("Error");
                            }
                        }
                    }
                    // If anything throws before this line outside the inner try blocks, the
                    // transaction is disposed without commit and its changes are rolled back.
                    acTrans.Commit();
                }
            }
        }
    }
}
