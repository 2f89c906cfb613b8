/*
 * Builds AutoCAD tables that summarize polyline lengths and areas, sets a layer filter, and places
 * points along or across selected lightweight polylines. In the layer summary, ResumoLayers gets
 * each layer's name, color, description and linetype from ListarLayers. It reads the description
 * as a width in meters and totals the lightweight polylines on that layer. It then hands the rows
 * to Tabela_Resumo_Layers, which makes or reuses a legend block per layer through BlocoLegenda
 * before it adds the table to model space. COV and invp store their selection in the shared
 * acSSPrompt and read spacing values from the LISP variables ESP and VDES.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using AcMgd = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.LayerManager;


namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Asks for an insertion point, then fills a 7-column table from DADOS and the fixed width
        /// LRG: a title row, a header row, one row per item and a totals row. The table is added to
        /// model space only when a point is given.
        /// </summary>
        public static void Tabela_Areas_Linhas(List<TAB_SOMA> DADOS, double LRG)
        {
            Document doc = AcMgd.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            PromptPointResult PP = doc.Editor.GetPoint("\nPonto de inserção da tabela: ");
            if (PP.Status == PromptStatus.OK)
            {
                Table acTable = new Table();
                acTable.TableStyle = db.Tablestyle;
                // There are two rows above the data and one totals row below it, so 5 items give 8
                // rows.
                acTable.SetSize(DADOS.Count + 3, 7);
                acTable.SetRowHeight(50);
                acTable.SetColumnWidth(100);
                acTable.Position = PP.Value;
                acTable.Cells[0, 0].TextHeight=10;
                acTable.Cells[0, 0].Alignment=CellAlignment.MiddleCenter;
                acTable.Cells[0, 0].TextString = "ÁREA DE COBERTURA POR TALHÃO";
                // SetRowHeight without a row index applies to every row, so this call replaces the
                // earlier height of 50 for all rows.
                acTable.SetRowHeight(30);
                acTable.Rows[1].TextHeight = 10;
                acTable.Cells[1, 0].TextString = "TALHÃO";
                acTable.Cells[1, 1].TextString = "QTD";
                acTable.Cells[1, 2].TextString = "COMPR. (m)";
                acTable.Cells[1, 3].TextString = "LARGURA (m)";
                acTable.Cells[1, 4].TextString = "ÁREA (ha)";
                acTable.Cells[1, 5].TextString = "CMP. MÉDIO (m)";
                acTable.Cells[1, 6].TextString = "ÁREA MÉDIA (ha)";
                // Each slot matches a column index. Slots 0, 3, 5 and 6 are filled or left at
                // zero, but the totals row does not print them. The mean columns of the totals are
                // recomputed from slots 1, 2 and 4.
                List<double> SOMATORIO = new List<double> {0,0,0,0,0,0,0};
                for (int i = 0; i < DADOS.Count; i++)
                {
                    acTable.Rows[i + 2].TextHeight = 10;
                    acTable.Rows[i + 2].Alignment=CellAlignment.MiddleCenter;
                    acTable.Cells[i + 2, 0].TextString = DADOS[i].COD;
                    acTable.Cells[i + 2, 1].TextString = DADOS[i].QTD.ToString("0");
                    SOMATORIO[1] += DADOS[i].QTD;
                    acTable.Cells[i + 2, 2].TextString = DADOS[i].CMP.ToString("0.00");
                    SOMATORIO[2] += DADOS[i].CMP;
                    acTable.Cells[i + 2, 3].TextString = LRG.ToString("0.00");
                    SOMATORIO[3]= LRG;
                    // Length in meters times width in meters gives square meters, and dividing by
                    // 10000 gives hectares: 250 m at a width of 4 m is 0.1000 ha.
                    acTable.Cells[i + 2, 4].TextString = (DADOS[i].CMP * LRG / 10000).ToString("0.0000");
                    SOMATORIO[4] += DADOS[i].CMP * LRG / 10000;
                    // Mean length per unit. For CMP 250 and QTD 2 this gives 125.00, and the next
                    // column gives 0.1000 / 2 = 0.0500 ha.
                    acTable.Cells[i + 2, 5].TextString = (DADOS[i].CMP / DADOS[i].QTD).ToString("0.00");
                    SOMATORIO[5] += DADOS[i].CMP / DADOS[i].QTD;
                    acTable.Cells[i + 2, 6].TextString = (DADOS[i].CMP * LRG / 10000 / DADOS[i].QTD).ToString("0.0000");
                    SOMATORIO[6] += DADOS[i].CMP * LRG / 10000 / DADOS[i].QTD;
                }
                acTable.Rows[DADOS.Count + 2].TextHeight = 10;
                acTable.Rows[DADOS.Count + 2].Alignment = CellAlignment.MiddleCenter;
                acTable.Cells[DADOS.Count + 2, 0].TextString = "";
                acTable.Cells[DADOS.Count + 2, 1].TextString = (SOMATORIO[1]).ToString("0");
                acTable.Cells[DADOS.Count + 2, 2].TextString = (SOMATORIO[2]).ToString("0.00");
                acTable.Cells[DADOS.Count + 2, 3].TextString = "";
                acTable.Cells[DADOS.Count + 2, 4].TextString = (SOMATORIO[4]).ToString("0.0000");
                // The totals use total length over total quantity, which is a weighted mean and
                // not the average of the row means. Rows of 250/2 and 100/1 give 350 / 3 = 116.67,
                // not (125 + 100) / 2.
                acTable.Cells[DADOS.Count + 2, 5].TextString = (SOMATORIO[2]/ SOMATORIO[1]).ToString("0.00");
                acTable.Cells[DADOS.Count + 2, 6].TextString = (SOMATORIO[4] / SOMATORIO[1]).ToString("0.0000");
                // Lays out the cells after all text is set and before the table goes into the
                // database.
                acTable.GenerateLayout();   
                // The table exists only in memory until it is appended to model space and this
                // transaction commits.
                Transaction tr = doc.TransactionManager.StartTransaction();
                using (tr)
                {
                    BlockTable bt = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace],
                                                     OpenMode.ForWrite) as BlockTableRecord;
                    btr.AppendEntity(acTable);
                    tr.AddNewlyCreatedDBObject(acTable, true);
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Makes one summary row per layer whose description parses as a number and that holds at
        /// least one lightweight polyline, then draws the table. If no row is made, it shows a
        /// message instead.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("k935u33147")]
        public void ResumoLayers()
        {
            Document Doc = AcMgd.DocumentManager.MdiActiveDocument;
            Database db = Doc.Database;
            Editor ed = Doc.Editor;
            List<List<object>> Layers = ListarLayers(db);
            List<List<object>> DADOS = new List<List<object>> { };
            foreach (List<object> layer in Layers)
            {
                try
                {
                    // A description that is not numeric under the current culture throws here. The
                    // empty catch below swallows the exception, so that layer is skipped without
                    // any message.
                    double Lrg = Convert.ToDouble((string)layer[2]);
                    TypedValue[] filterlist = new TypedValue[2];
                    filterlist.SetValue(new TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 0);
                    filterlist.SetValue(new TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayerName, (string)layer[0]), 1);
                    SelectionFilter filter = new SelectionFilter(filterlist);
                    // SelectAll searches the whole drawing without asking the user. A layer with
                    // no matching polylines does not give an OK status and adds no row.
                    PromptSelectionResult res = ed.SelectAll(filter);
                    if (res.Status == PromptStatus.OK)
                    {
                        SelectionSet selSet = res.Value;
                        Transaction acTrans = db.TransactionManager.StartTransaction();
                        using (acTrans)
                        {
                            try
                            {
                                double ar = 0;// somatorio de área de cada layer
                                int qtd = 0;// quantidade de quadras com dada largura
                                for (int i = 0; i < selSet.Count; i++)
                                {
                                    ObjectId Id2 = selSet.GetObjectIds()[i];// aqui temos o ID da linha em questão na lista
                                    Polyline objRef2 = acTrans.GetObject(Id2, OpenMode.ForRead) as Polyline;//aqui temos o objetodessa linha
                                    if (objRef2 != null)
                                    {
                                        // A positive width turns each polyline's length into a
                                        // strip area, so 500 m at a width of 3 m adds 0.15 ha. A
                                        // width of zero or less uses the polyline's own Area
                                        // instead.
                                        if (Lrg > 0)
                                        {
                                            ar += objRef2.Length * Lrg / 10000; // área da linha em hectares
                                        }
                                        else
                                        {
                                            ar += objRef2.Area / 10000; // área da linha em hectares
                                        }
                                        qtd++;
                                    }
                                }
                                // The row layout is color, layer name, area in ha (double), count
                                // (int), description (string) and linetype name.
                                // Tabela_Resumo_Layers reads these entries by index and by exact
                                // type.
                                DADOS.Add(new List<object> { layer[1], layer[0], ar, qtd, layer[2],layer[3] });
                                // Nothing is changed; the commit only closes the objects that were
                                // opened for read.
                                acTrans.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                acTrans.Abort();
                            }
                        }
                    }                    
                }
                catch
                {
                }
            }
            if (DADOS.Count > 0)
            {
                Tabela_Resumo_Layers(DADOS);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(
                    "Não foram encontrados layers com largura especificada na descrição.",
                    "Não Há Layers Adequados",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Draws a 4-column table with a legend-block column, the layer name, the area and the
        /// count. It has a title row and a header row but no totals row. One legend block is made
        /// or reused per row before the table is added to model space at the picked point.
        /// </summary>
        public static void Tabela_Resumo_Layers(List<List<object>> DADOS)
        {
            Document doc = AcMgd.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            PromptPointResult PP = doc.Editor.GetPoint("\nPonto de inserção da tabela: ");
            if (PP.Status == PromptStatus.OK)
            {
                Table acTable = new Table();
                acTable.TableStyle = db.Tablestyle;
                // The table has two fixed rows plus one per layer, so 3 layers give 5 rows.
                acTable.SetSize(DADOS.Count + 2, 4);
                acTable.SetRowHeight(50);
                acTable.SetColumnWidth(100);
                acTable.Position = PP.Value;
                acTable.Cells[0, 0].TextHeight = 10;
                acTable.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
                acTable.Cells[0, 0].TextString = "RESUMO DE ÁREAS POR LAYER";
                acTable.SetRowHeight(30);
                acTable.Rows[1].TextHeight = 10;
                acTable.Cells[1, 0].TextString = "COR";
                acTable.Cells[1, 1].TextString = "LAYER";
                acTable.Cells[1, 2].TextString = "ÁREA (ha)";
                acTable.Cells[1, 3].TextString = "QTD";
                for (int i = 0; i < DADOS.Count; i++)
                {
                    acTable.Rows[i + 2].TextHeight = 10;
                    acTable.Rows[i + 2].Alignment = CellAlignment.MiddleCenter;
                    acTable.Cells[i + 2, 0].TextString = "";
                    ObjectId BLK_ID = ObjectId.Null;
                    //verifica se o bloco de legenda existe
                    double ESP = 30;
                    double LRG = 100;
                    // A layer with a positive width gets a narrow swatch 90 wide and 2 thick.
                    // Other layers get a band 100 wide and 30 thick. The string was already parsed
                    // in ResumoLayers, so this parse gives the same result for rows built there.
                    if (Convert.ToDouble((string)DADOS[i][4])>0)
                    {
                        ESP = 2;
                        LRG = 90;
                    }  
                    string NOME = "";
                    // The block name is "LEG-" plus the layer name. BlocoLegenda builds it only if
                    // the name is new, so a block left by an earlier run keeps its old size.
                    Boolean EXISTE = BlocoLegenda((string)DADOS[i][1], "LEG-" + (string)DADOS[i][1], ESP, LRG);
                    if (EXISTE) 
                    { 
                        NOME = "LEG-" + (string)DADOS[i][1]; 
                    }
                    Transaction acTrans = db.TransactionManager.StartTransaction();
                    using(acTrans)
                    {
                        try
                        {
                            BlockTable acBlkTbl;
                            acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                            // BLK_ID stays ObjectId.Null unless the block table holds the name,
                            // and then the first cell keeps its empty text.
                            if (acBlkTbl.Has(NOME))
                            {
                                BLK_ID = acBlkTbl[NOME]; // Retorna o ObjectId do bloco de legenda
                                BlockTableRecord acBlkTblRec = acTrans.GetObject(BLK_ID, OpenMode.ForRead) as BlockTableRecord;
                                // Verifica se existe algum atributo no bloco
                                RXClass attDefClass = RXObject.GetClass(typeof(AttributeDefinition));
                                foreach (ObjectId idEnt in acBlkTblRec)
                                {
                                    if (idEnt.ObjectClass.IsDerivedFrom(attDefClass))
                                    {
                                        break;
                                    }
                                }
                            }
                            acTrans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            acTrans.Abort();
                        }
                    }
                    if (BLK_ID != ObjectId.Null) 
                    { 
                        acTable.Cells[i+2,0].BlockTableRecordId = BLK_ID;
                    }
                    // Turning off auto-scale keeps the cell content at its own size instead of
                    // fitting it to the cell.
                    acTable.Cells[i + 2, 0].Contents[0].IsAutoScale = false;
                    // These are unboxing casts, so the entries must be exactly a double and an
                    // int, as ResumoLayers stores them. Any other boxed type throws
                    // InvalidCastException.
                    double ar = (double)(DADOS[i][2]);
                    int qtd = (int)(DADOS[i][3]);
                    acTable.Cells[i + 2, 1].TextString = (string)(DADOS[i][1]); 
                    acTable.Cells[i + 2, 1].Contents[0].IsAutoScale = false;
                    acTable.Cells[i + 2, 2].TextString = ar.ToString("0.00"); 
                    acTable.Cells[i + 2, 2].Contents[0].IsAutoScale = false;
                    acTable.Cells[i + 2, 3].TextString = qtd.ToString("0"); 
                    acTable.Cells[i + 2, 3].Contents[0].IsAutoScale = false;
                }
                // Lays out the cells once every row is filled, just before the table is appended
                // and committed.
                acTable.GenerateLayout();
                Transaction tr = doc.TransactionManager.StartTransaction();
                using (tr)
                {
                    BlockTable bt = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace],
                                                     OpenMode.ForWrite) as BlockTableRecord;
                    btr.AppendEntity(acTable);
                    tr.AddNewlyCreatedDBObject(acTable, true);
                    tr.Commit();
                }
            }
        }
        /// <summary>
        /// Makes sure a block named NOME exists. The block holds one straight polyline of length
        /// LRG and width ESP, centered on the block origin and placed on layer LAYER. It returns
        /// true when the block already existed or was created, and false on any exception.
        /// </summary>
        public static Boolean BlocoLegenda(string LAYER, string NOME, double ESP, double LRG)
        {
            //cria um bloco com uma Polyline do tamanho desejado
            Document Doc = AcMgd.DocumentManager.MdiActiveDocument;
            Database DB = Doc.Database;

            using (Transaction tr = DB.TransactionManager.StartTransaction())
            {
                try
                {
                    BlockTable bt = tr.GetObject(DB.BlockTableId, OpenMode.ForRead) as BlockTable;

                    // An existing block is left as it is, even if ESP or LRG differ from its
                    // geometry.
                    if (!bt.Has(NOME))
                    {
                        //Create and define block definition
                        using (BlockTableRecord btr = new BlockTableRecord())
                        {

                            btr.Name = NOME;
                            btr.Origin = new Point3d(0, 0, 0);

                            //Create entities in the block and add
                            using (Autodesk.AutoCAD.DatabaseServices.Polyline acPoly = new Autodesk.AutoCAD.DatabaseServices.Polyline())
                            {
                                // Both vertices are inserted at index 0, so the second call moves
                                // the first one to index 1. For LRG 90 the vertex order ends up as
                                // (45, 0) and then (-45, 0).
                                acPoly.AddVertexAt(0, new Point2d(-LRG / 2, 0), 0, ESP, ESP);
                                acPoly.AddVertexAt(0, new Point2d(LRG / 2, 0), 0, ESP, ESP);
                                // The polyline sits on the summarized layer, so the legend shows
                                // that layer's own color and properties.
                                acPoly.Layer = LAYER;
                                btr.AppendEntity(acPoly);
                                //Upgrade the block table object to write mode, so we can add 
                                //our new block to it

                                bt.UpgradeOpen();

                                //Add the new block and its entities to the block table 
                                bt.Add(btr);
                                tr.AddNewlyCreatedDBObject(btr, true);
                            }
                        }
                    }
                    tr.Commit();
                    // The result is true whether a block was created or one was already there.
                    return true;
                }
                catch
                {
                    // Any failure, such as a name the block table rejects, rolls back the
                    // transaction and gives false.
                    tr.Abort();
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns one entry per layer in layer-table order, each as [Name, Color, Description,
        /// linetype name], for ResumoLayers to read by index.
        /// </summary>
        public static List<List<object>> ListarLayers(Database db)
        {
            List<List<object>> layerNames = new List<List<object>> { };
            using (var tr = db.TransactionManager.StartOpenCloseTransaction())
            {
                var layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId layerId in layerTable)
                {
                    var layerDef = tr.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord;
                    LinetypeTableRecord acltyp = tr.GetObject(layerDef.LinetypeObjectId, OpenMode.ForRead) as LinetypeTableRecord;
                    // ResumoLayers relies on this order: index 0 is the name, 1 the color, 2 the
                    // description as a string and 3 the linetype name.
                    layerNames.Add(new List<object>{ layerDef.Name, layerDef.Color, layerDef.Description, acltyp.Name });
                }
            }
            return layerNames;
        }
        /// <summary>
        /// Finds or creates a top-level layer filter named AGROCAD that matches layers with
        /// transparency 0, then makes it the current filter.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("FILTROLAYERSAGROCAD")]
        public static void CreateLayerFilters()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = AcMgd.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            try
            {
                LayerFilterTree tree = db.LayerFilters;
                LayerFilterCollection nested = tree.Root.NestedFilters;
                LayerFilter agrocad = new LayerFilter();
                
                bool FILTRO = false;
                // The loop does not stop at the first match, so if there are duplicate names the
                // last filter named AGROCAD is the one used.
                foreach (LayerFilter lf in nested)
                {
                    
                    if (lf.Name == "AGROCAD")
                    {
                        FILTRO = true;
                        agrocad= lf;
                    }
                }
                if(!FILTRO)
                {
                    agrocad.Name = "AGROCAD";
                    // The resulting expression is TRANSPARENCY=="0", which keeps only layers with
                    // no transparency.
                    agrocad.FilterExpression="TRANSPARENCY==\""+"0"+"\"";
                    nested.Add(agrocad);
                    // The new filter is saved only when the tree is written back to
                    // db.LayerFilters.
                    db.LayerFilters = tree;
                }
                // The second argument makes the chosen filter current in the new tree that is
                // assigned to the drawing.
                db.LayerFilters = new LayerFilterTree(tree.Root,agrocad);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                ed.WriteMessage("\nException: {0}", ex.Message);
            }
        } // end of command: CreateLayerFilters

        public void TrocarTransparenciaLayer(Database db)
        {
            using (Transaction tr = db.TransactionManager.StartOpenCloseTransaction())
            {
                var layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId layerId in layerTable)
                {
                    tr.GetObject(layerId, OpenMode.ForWrite);
                }
            }
        } // fim da subrotina TrocarTransparenciaLayer

        /// <summary>
        /// Places points along each selected polyline at ESP spacing. Each polyline is first
        /// reversed if needed, so that it starts at the end nearest a reference point. Every second
        /// selected object starts its points at the offset VDES instead of 0.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("k60545a")]
        public static void COV()
        {
            Document doc = AcMgd.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            TypedValue[] filterlist = new TypedValue[1];
            filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(filterlist);
            // No filter is passed here, so the user may select any entity, and the result is kept
            // in the shared acSSPrompt.
            acSSPrompt = ed.GetSelection();
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                PromptPointOptions ppo = new PromptPointOptions("\nIndique o lado para iniciar: ");
                ppo.AllowNone = false;
                ppo.AllowArbitraryInput = true;
                PromptPointResult pr = ed.GetPoint(ppo);
                if (pr.Status == PromptStatus.OK)
                {
                    Point3d MeL = pr.Value;
                    Transaction acTrans = db.TransactionManager.StartTransaction();
                    using (acTrans)
                    {
                        try
                        {
                            // Both values come from LISP variables in the drawing and are turned
                            // into numbers through their string form: VDES is the start offset and
                            // ESP is the spacing.
                            double LARG = Convert.ToDouble(doc.GetLispSymbol("VDES").ToString());
                            double ESP = Convert.ToDouble(doc.GetLispSymbol("ESP").ToString());
                            
                            // The flag flips after every selected object, including ones that are
                            // not polylines, so the offset pattern follows selection order.
                            Boolean direcao = false;
                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId Id2 = acSSet.GetObjectIds()[i];
                                Polyline objRef2 = acTrans.GetObject(Id2, OpenMode.ForWrite) as Polyline;

                                if (objRef2 != null)
                                {
                                    // Reversing makes StartPoint the end nearest MeL, so every
                                    // line's points begin on that side.
                                    if(objRef2.EndPoint.DistanceTo(MeL)  < objRef2.StartPoint.DistanceTo(MeL)) objRef2.ReverseCurve();
                                    double dist = 0.0;
                                    // With VDES 1.5 and ESP 3, odd-numbered objects get points at
                                    // 0, 3, 6 and so on, and even-numbered ones at 1.5, 4.5, 7.5
                                    // and so on.
                                    if (direcao) { dist = LARG; }
                                    // Points are placed while dist <= Length, so a line of length
                                    // 10 with spacing 3 gets points at 0, 3, 6 and 9; an ESP of
                                    // zero or less places no points.
                                    while (ESP > 0 && dist <= objRef2.Length)
                                    {
                                        CriaPonto(objRef2.GetPointAtDist(dist));
                                        dist = dist + ESP;
                                    }
                                    // The next polyline is oriented against this polyline's start
                                    // point, not against the first picked point.
                                    MeL= objRef2.StartPoint;
                                }
                                direcao = !direcao;
                            }

                            acTrans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            acTrans.Abort();
                        }
                    }
                }
            }
            // Puts the Windows cursor back to the default one whether or not anything was
            // processed.
            System.Windows.Forms.Cursor.Current =
                System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Replaces each selected straight, two-vertex polyline that has a positive constant width
        /// and lies on layer AGROCAD PLL. The new polylines are centered at its midpoint and run at
        /// a right angle to it, with the old width as their length. A form shows progress while
        /// this runs.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("k1N59")]
        public static void invp()
        {
            Document doc = AcMgd.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // ESP is read before the selection prompt and is passed to CriaPlineLayerCorEsp for
            // every new polyline.
            double ESP = Convert.ToDouble(doc.GetLispSymbol("ESP").ToString());
            TypedValue[] filterlist = new TypedValue[2];
            filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),0);
            filterlist.SetValue(new TypedValue((int)DxfCode.LayerName, "AGROCAD PLL"), 1);
            SelectionFilter filter = new SelectionFilter(filterlist);
            // The filter keeps the selection to lightweight polylines on layer AGROCAD PLL, and
            // the result is stored in the shared acSSPrompt.
            acSSPrompt = ed.GetSelection(filter);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                Transaction acTrans = db.TransactionManager.StartTransaction();
                // A new instance of this form is shown only as a progress display. It is closed
                // after the commit.
                PARALELISMO wait = new PARALELISMO();//Form gerada na tela
                wait.Show();
                wait.txtAndamento.Text = "PROCESSANDO...";
                wait.txtAndamento.Refresh();
                // The bar runs from 0 to Count - 1 during the loop, so it stops one step short of
                // Maximum.
                wait.andamento.Maximum = acSSet.Count;
                using (acTrans)
                {
                    try
                    {
                        for (int i=0; i<acSSet.Count;i++)
                        {
                            wait.andamento.Value = i;
                            ObjectId Id2 = acSSet.GetObjectIds()[i];
                            Polyline objRef2 = acTrans.GetObject(Id2, OpenMode.ForWrite) as Polyline;
                            // Only two-vertex polylines with a constant width above zero are
                            // changed. Other selected objects are left in place.
                            if (objRef2 != null && objRef2.NumberOfVertices==2 && objRef2.ConstantWidth > 0)
                            {
                                Point3d p1 = objRef2.StartPoint;
                                Point3d p2 = objRef2.EndPoint;
                                // This is the direction angle from start to end in radians. A line
                                // from (0, 0) to (10, 0) gives 0.
                                double ang = System.Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);

                                double largura = objRef2.ConstantWidth;
                                Point2d meiot = new Point2d((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);

                                Point2dCollection coords = new Point2dCollection();
                                // Both points lie half the width away from the midpoint, at a
                                // right angle either side of the line. For p1 (0, 0), p2 (10, 0)
                                // and width 4, meiot is (5, 0), the angles are π/2 and -π/2, and
                                // the distance is 2.
                                coords.Add(PolarPoints(meiot, ang + (Math.PI / 2), largura / 2));
                                coords.Add(PolarPoints(meiot, ang - (Math.PI / 2), largura / 2));

                                // The same two points are passed to both helpers, on the original
                                // layer. The second call also takes the original color and the ESP
                                // value.
                                CriaPlineLayer(coords, objRef2.Layer, false, LineWeight.LineWeight000);
                                CriaPlineLayerCorEsp(coords, objRef2.Layer, objRef2.Color, ESP);
                                // The original can be erased because it was opened ForWrite. The
                                // erase becomes permanent only when the transaction commits.
                                objRef2.Erase();
                            }
                        }
                        acTrans.Commit();
                        wait.Close();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        acTrans.Abort();
                    }
                }
            }
            System.Windows.Forms.Cursor.Current =
                System.Windows.Forms.Cursors.Default;
        }
    }
}
