/*
 * Drives the legend and layer tools of the CLASS form over drawing entities that carry AGKEXPORT,
 * AGKDATA and AGKGROUP extended data. Three map buttons select the exported polylines and points
 * and pass them to MAPA_TEMATICO with a mode. monta_lvlegenda fills lvLeg with legend rows, and
 * btnLegenda_Click reads those rows back and hands them to Inserir_Legenda_Tema, which draws them
 * as a table with totals in model space. Trocar_Layer_Class moves each entity to a layer built
 * from one field of its xdata, and its "GRUPO" mode reads the AGKGROUP index that the KLAUPDATE
 * command (ikla) writes. TITULOLEG carries the legend title from the map buttons to the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Acap = Autodesk.AutoCAD.ApplicationServices.Application;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using AGK_Translation_Loader;

namespace MELROVAN
{
    public partial class CLASS : Form
    {
        /// <summary>
        /// Sets the legend title, then selects every LWPOLYLINE or POINT in the drawing that has
        /// AGKEXPORT xdata. Only when that selection succeeds does it update the buttons and run
        /// MAPA_TEMATICO in "GRUPO" mode; with no match, nothing but TITULOLEG changes.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            TITULOLEG = I18n.TXT("@CLASS_string38");
            Document doc = Acap.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // The -4 "<OR"/"OR>" pair lets either entity type match, while the xdata code outside
            // the pair is ANDed with it, so only entities registered to AGKEXPORT are kept.
            var oPoints = new[]
            {
                new TypedValue(-4, "<OR"),
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.Start, "POINT"),
                new TypedValue(-4, "OR>"),
                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
            };
            var oPointsSelFil = new SelectionFilter(oPoints);
            // SelectAll searches the whole drawing without asking the user to pick anything.
            PromptSelectionResult oACSSPrompt = ed.SelectAll(oPointsSelFil);
            if (oACSSPrompt.Status == PromptStatus.OK)
            {
                atu_botoes("Grupo");
                MAPA_TEMATICO(oACSSPrompt, "GRUPO");
            }
        }

        /// <summary>
        /// Uses the same selection as the group map but limited to LWPOLYLINE, so points are left
        /// out. It runs MAPA_TEMATICO in "CLEAR" mode and, unlike the other two map buttons, leaves
        /// TITULOLEG as it was.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            Document doc = Acap.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            var oPoints = new[]
            {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
            };
            var oPointsSelFil = new SelectionFilter(oPoints);
            PromptSelectionResult oACSSPrompt = ed.SelectAll(oPointsSelFil);
            if (oACSSPrompt.Status == PromptStatus.OK)
            {
                atu_botoes("Clear");
                MAPA_TEMATICO(oACSSPrompt, "CLEAR");
            }
        }

        /// <summary>
        /// Name map: same filter as button8_Click, with its own title and the "NOME" mode.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            TITULOLEG = I18n.TXT("@CLASS_string39");
            Document doc = Acap.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            var oPoints = new[]
            {
                new TypedValue(-4, "<OR"),
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.Start, "POINT"),
                new TypedValue(-4, "OR>"),
                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
            };
            var oPointsSelFil = new SelectionFilter(oPoints);
            PromptSelectionResult oACSSPrompt = ed.SelectAll(oPointsSelFil);
            if (oACSSPrompt.Status == PromptStatus.OK)
            {
                atu_botoes("Nome");
                MAPA_TEMATICO(oACSSPrompt, "NOME");
            }
        }

        /// <summary>
        /// Rebuilds lvLeg from scratch. Each inner list must hold at least six strings, the first
        /// an "R,G,B" colour such as "0,128,255". Fewer entries or a non-numeric component throws.
        /// </summary>
        public void monta_lvlegenda(List<List<string>> ITENSLEG)
        {
            lvLeg.Items.Clear();
            // Clear also removes the columns, which is why all six are added again on every call
            // instead of piling up.
            lvLeg.Clear();
            lvLeg.View = View.Details;
            lvLeg.Columns.Add(I18n.TXT("@CLASS_string40"));
            lvLeg.Columns.Add(I18n.TXT("@CLASS_string41"));
            lvLeg.Columns.Add(I18n.TXT("@CLASS_string42"));
            lvLeg.Columns.Add(I18n.TXT("@CLASS_string43"));
            lvLeg.Columns.Add("Area (ha)");
            lvLeg.Columns.Add(I18n.TXT("@CLASS_string44"));
            lvLeg.Columns[0].Width = 60;
            lvLeg.Columns[1].Width = 400;
            lvLeg.Columns[2].Width = 120;
            lvLeg.Columns[3].Width = 120;
            lvLeg.Columns[4].Width = 120;
            lvLeg.Columns[5].Width = 120;
            for (int j = 0; j < lvLeg.Columns.Count; j++)
            {
                lvLeg.Columns[j].TextAlign = HorizontalAlignment.Center;
            }

            // Rows are sorted by the second field, the class text shown in column 1, using the
            // default string comparer. The reassignment sorts a new list, so the caller's list
            // keeps its order.
            ITENSLEG = ITENSLEG.OrderBy(list => list[1]).ToList();
            for (int i = 0; i < ITENSLEG.Count; i++)
            {
                // Six strings give SubItems 0 to 5, the first being the item itself, so every
                // index used below exists.
                lvLeg.Items.Add(new ListViewItem(new string[] { "", "", "", "", "", "" }));
                // Without this the item's style covers the whole row, and the colour set on
                // SubItems[0] would fill every cell instead of only the swatch cell.
                lvLeg.Items[i].UseItemStyleForSubItems = false;
                string[] COR = ITENSLEG[i][0].Split(',');
                System.Drawing.Color COR_ADD = System.Drawing.Color.FromArgb(Convert.ToInt32(COR[0]), Convert.ToInt32(COR[1]), Convert.ToInt32(COR[2]));
                lvLeg.Items[i].SubItems[0].BackColor = COR_ADD;
                lvLeg.Items[i].SubItems[1].Text = ITENSLEG[i][1];
                lvLeg.Items[i].SubItems[2].Text = ITENSLEG[i][2];
                lvLeg.Items[i].SubItems[3].Text = ITENSLEG[i][3];
                // Element 5 goes under "Area (ha)" and element 4 under the last column.
                // btnLegenda_Click reads the cells back in column order, so in the list it builds
                // the hectare value sits at index 4, where Inserir_Legenda_Tema expects it.
                lvLeg.Items[i].SubItems[4].Text = ITENSLEG[i][5];
                lvLeg.Items[i].SubItems[5].Text = ITENSLEG[i][4];
            }
        }

        /// <summary>
        /// Builds an AutoCAD table from DADOS at a point the user picks and adds it to model space.
        /// DADOS must not be empty, because DADOS[0] sets the column count, and each row's first
        /// entry is an "R,G,B" colour with components from 0 to 255. For 3 data rows the layout is
        /// title at row 0, headers at row 1, data at rows 2 to 4 and totals at row 5, so 3 + 3 = 6
        /// rows.
        /// </summary>
        public void Inserir_Legenda_Tema(List<List<string>> DADOS, string TITULOLEG)
        {
            // The lock is taken because this runs from a form event rather than a command, and the
            // table is written to the drawing database.
            using (Acap.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document acDoc = Acap.DocumentManager.MdiActiveDocument;
                Database acCurDb = acDoc.Database;
                Editor ed = acDoc.Editor;
                // The form is hidden while the user picks the insertion point in the drawing. It
                // is shown again at the end whether or not a point was picked.
                Hide();
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                PromptPointResult oIntPrompt = ed.GetPoint(I18n.TXT("@CLASS_string45"));

                if (oIntPrompt.Status == PromptStatus.OK)
                {
                    Table tb = new Table();
                    tb.TableStyle = acCurDb.Tablestyle;
                    tb.SetSize(DADOS.Count + 3, DADOS[0].Count);
                    tb.SetRowHeight(50);
                    tb.SetColumnWidth(100);
                    tb.Position = oIntPrompt.Value;
                    tb.Cells[0, 0].TextHeight = 10;
                    tb.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
                    tb.Cells[0, 0].TextString = TITULOLEG;
                    tb.SetRowHeight(30);
                    tb.Rows[1].TextHeight = 10;
                    tb.Cells[1, 0].TextString = I18n.TXT("@CLASS_string40");
                    tb.Cells[1, 1].TextString = I18n.TXT("@CLASS_string41");
                    tb.Cells[1, 2].TextString = I18n.TXT("@CLASS_string42");
                    tb.Cells[1, 3].TextString = I18n.TXT("@CLASS_string43");
                    // With six columns, column 4 holds hectares and column 5 the other area. With
                    // five, column 4 is itself the last column and only gets the string44 header
                    // from the line below.
                    if (DADOS[0].Count == 6)
                    {
                        tb.Cells[1, 4].TextString = "Area (ha)";
                    }

                    tb.Cells[1, DADOS[0].Count - 1].TextString = I18n.TXT("@CLASS_string44");
                    // The counts in columns 2 and 3 are summed as integers and the two area
                    // columns as doubles.
                    Int32 TOTAL_O = 0;
                    Int32 TOTAL_A = 0;
                    Double TOTAL_AREA = 0;
                    Double TOTAL_AREAHA = 0;
                    for (int i = 0; i < DADOS.Count; i++)
                    {
                        tb.Rows[i + 2].TextHeight = 10;
                        tb.Rows[i + 2].Alignment = CellAlignment.MiddleCenter;
                        // Convert.ToByte throws for a component above 255. This parse sits outside
                        // the try below, so a bad colour is not swallowed.
                        string[] COR = DADOS[i][0].Split(',');
                        Byte R = Convert.ToByte(COR[0]);
                        Byte G = Convert.ToByte(COR[1]);
                        Byte B = Convert.ToByte(COR[2]);
                        tb.Cells[i + 2, 0].BackgroundColor = Color.FromRgb(R, G, B);
                        tb.Cells[i + 2, 1].TextString = DADOS[i][1];
                        tb.Cells[i + 2, 2].TextString = DADOS[i][2];
                        tb.Cells[i + 2, 3].TextString = DADOS[i][3];
                        if (DADOS[0].Count == 6)
                        {
                            tb.Cells[i + 2, 4].TextString = DADOS[i][4];
                        }

                        tb.Cells[i + 2, DADOS[0].Count - 1].TextString = DADOS[i][DADOS[0].Count - 1];
                        // A value that fails to parse ends the additions for that row only: sums
                        // already added for that row are kept and later rows still count. For
                        // example, if column 3 is "" in one row, that row's column 2 count is
                        // included but neither area is.
                        try
                        {
                            TOTAL_O += Convert.ToInt32(DADOS[i][2]);
                            TOTAL_A += Convert.ToInt32(DADOS[i][3]);
                            if (DADOS[0].Count == 6)
                            {
                                TOTAL_AREAHA += Convert.ToDouble(DADOS[i][4]);
                            }

                            TOTAL_AREA += Convert.ToDouble(DADOS[i][DADOS[0].Count - 1]);
                        }
                        catch
                        {
                        }
                    }

                    // The totals row is the last one, DADOS.Count + 2, and its first two cells are
                    // merged to hold the label.
                    CellRange cr1 = CellRange.Create(tb, DADOS.Count + 2, 0, DADOS.Count + 2, 1);
                    tb.MergeCells(cr1);
                    tb.Rows[DADOS.Count + 2].TextHeight = 10;
                    tb.Rows[DADOS.Count + 2].Alignment = CellAlignment.MiddleCenter;
                    tb.Cells[DADOS.Count + 2, 0].TextString = "TOTAIS ";
                    // Counts print without decimals and areas with two, e.g. 12.5 + 1.25 prints
                    // "13.75".
                    tb.Cells[DADOS.Count + 2, 2].TextString = TOTAL_O.ToString("0");
                    tb.Cells[DADOS.Count + 2, 3].TextString = TOTAL_A.ToString("0");
                    if (DADOS[0].Count == 6)
                    {
                        tb.Cells[DADOS.Count + 2, 4].TextString = TOTAL_AREAHA.ToString("0.00");
                    }

                    tb.Cells[DADOS.Count + 2, DADOS[0].Count - 1].TextString = TOTAL_AREA.ToString("0.00");
                    // The layout is generated before the table is appended, so its cells are
                    // already arranged when it enters the drawing.
                    tb.GenerateLayout();
                    // The table is appended to model space and registered with the transaction.
                    // Nothing is added when the point prompt is cancelled.
                    Transaction t = acDoc.TransactionManager.StartTransaction();

                    using (t)
                    {
                        BlockTable bt = (BlockTable)t.GetObject(acDoc.Database.BlockTableId, OpenMode.ForRead);
                        BlockTableRecord btr =
                            (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                        btr.AppendEntity(tb);
                        t.AddNewlyCreatedDBObject(tb, true);
                        t.Commit();
                    }
                }

                Show();
            }
        }

        /// <summary>
        /// Rebuilds the legend rows from lvLeg: the colour comes from the first cell's background
        /// as "R,G,B", then the five texts follow in column order. With no rows the user gets a
        /// warning and no table is drawn, which also keeps Inserir_Legenda_Tema from reading
        /// DADOS[0] of an empty list.
        /// </summary>
        private void btnLegenda_Click(object sender, EventArgs e)
        {
            List<List<string>> ITENSLEG = new List<List<string>>();
            for (int i = 0; i < lvLeg.Items.Count; i++)
            {
                List<string> ITENS = new List<string>();
                string COR = lvLeg.Items[i].SubItems[0].BackColor.R.ToString("0") + "," + lvLeg.Items[i].SubItems[0].BackColor.G.ToString("0") + "," + lvLeg.Items[i].SubItems[0].BackColor.B.ToString("0");
                ITENS.Add(COR);
                ITENS.Add(lvLeg.Items[i].SubItems[1].Text.ToString());
                ITENS.Add(lvLeg.Items[i].SubItems[2].Text.ToString());
                ITENS.Add(lvLeg.Items[i].SubItems[3].Text.ToString());
                ITENS.Add(lvLeg.Items[i].SubItems[4].Text.ToString());
                ITENS.Add(lvLeg.Items[i].SubItems[5].Text.ToString());
                ITENSLEG.Add(ITENS);
            }

            if (ITENSLEG.Count > 0)
            {
                Inserir_Legenda_Tema(ITENSLEG, TITULOLEG);
            }
            else
            {
                MessageBox.Show(I18n.TXT("@CLASS_string46"), I18n.TXT("@CLASS_string47"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnTLayers_Click(object sender, EventArgs e)
        {
        }

        private void rbLayCFT_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After the user confirms, moves entities with AGKDATA xdata onto a layer named after one
        /// field of their data. TIPO picks the field from CFT, CLIENTE, FAZENDA, TALHAO, GLEBA,
        /// TIPO, NOME or GRUPO; any other value leaves every layer unchanged. All changes run in
        /// one transaction.
        /// </summary>
        private void Trocar_Layer_Class(string TIPO)
        {
            var result = MessageBox.Show(I18n.TXT("@CLASS_string48"), I18n.TXT("@CLASS_string49"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                using (Acap.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    var doc = Acap.DocumentManager.MdiActiveDocument;
                    var ed = doc.Editor;
                    var db = doc.Database;

                    var oPoints = new[]
                    {
                        new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                    };
                    var oPointsSelFil = new SelectionFilter(oPoints);
                    PromptSelectionResult oACSSPrompt = ed.SelectAll(oPointsSelFil);
                    if (oACSSPrompt.Status == PromptStatus.OK)
                    {
                        SelectionSet acSSet = oACSSPrompt.Value;
                        Transaction acTrans = db.TransactionManager.StartTransaction();
                        using (acTrans)
                        {
                            try
                            {
                                for (int i = 0; i < acSSet.Count; i++)
                                {
                                    ObjectId acObjId = acSSet.GetObjectIds()[i];
                                    // Each entity is opened for write because its Layer may be
                                    // changed below.
                                    Entity acEnt = acTrans.GetObject(acObjId, OpenMode.ForWrite) as Entity;
                                    if (acEnt != null)
                                    {
                                        // AddRegAppTableRecord is called with each application
                                        // name before that application's xdata is read.
                                        AddRegAppTableRecord("AGKDATA");
                                        var xR = acEnt.GetXDataForApplication("AGKDATA");
                                        // The part after the last '#' of the last ASCII string
                                        // becomes the name, e.g. "x#y#Plot 7" gives "Plot 7". If
                                        // there is no ASCII string, "OBJETO" stays.
                                        string OBJETO = "OBJETO";
                                        // The selection filter keeps only entities with AGKDATA
                                        // xdata, so xR is expected to be present here.
                                        foreach (TypedValue TV in xR)
                                        {
                                            if (TV.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                            {
                                                OBJETO = TV.Value.ToString().Split('#').Last();
                                            }
                                        }

                                        xR.Dispose();
                                        AddRegAppTableRecord("AGKEXPORT");
                                        xR = acEnt.GetXDataForApplication("AGKEXPORT");
                                        // An entity without AGKEXPORT xdata keeps its layer.
                                        if (xR != null)
                                        {
                                            foreach (TypedValue TV in xR)
                                            {
                                                if (TV.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    // Each ASCII string needs at least five
                                                    // '#'-separated fields; a shorter one throws, and
                                                    // the catch below aborts the whole transaction. For
                                                    // example, "C1#F2#T3#G4#Lot" gives CFT "C1 - F2 -
                                                    // T3", GLEBA "G4" and TIPOOBJ "Lot".
                                                    string[] TIPOS = TV.Value.ToString().Split('#');
                                                    string CFT = TIPOS[0] + " - " + TIPOS[1] + " - " + TIPOS[2];
                                                    string CLIENTE = TIPOS[0];
                                                    string FAZENDA = TIPOS[1];
                                                    string TALHAO = TIPOS[2];
                                                    string GLEBA = TIPOS[3];
                                                    string TIPOOBJ = TIPOS[4];
                                                    string LAYERADD = "";
                                                    // Every ASCII string in AGKEXPORT is handled in
                                                    // turn, so if there are several, the last non-empty
                                                    // choice sets the layer.
                                                    switch (TIPO)
                                                    {
                                                        case "CFT":
                                                            LAYERADD = CFT;
                                                            break;
                                                        case "CLIENTE":
                                                            LAYERADD = CLIENTE;
                                                            break;
                                                        case "FAZENDA":
                                                            LAYERADD = FAZENDA;
                                                            break;
                                                        case "TALHAO":
                                                            LAYERADD = TALHAO;
                                                            break;
                                                        case "GLEBA":
                                                            LAYERADD = GLEBA;
                                                            break;
                                                        case "TIPO":
                                                            LAYERADD = TIPOOBJ;
                                                            break;
                                                        case "NOME":
                                                            LAYERADD = OBJETO;
                                                            break;
                                                        case "GRUPO":
                                                            // The group's layer, as the map by group names it.
                                                            using (ResultBuffer xG = acEnt.GetXDataForApplication("AGKGROUP"))
                                                                if (xG != null) LAYERADD = I18n.TXT("@CLASS_string35") + xG.AsArray().Last().Value.ToString().Trim();
                                                            break;
                                                    }
                                                    // An entity with no group or an empty field keeps its layer.
                                                    if (LAYERADD == "") continue;


                                                    // Cria_Layer is called with the name and LightGray
                                                    // before the entity's Layer is set to that same
                                                    // name.
                                                    PARALELISMO.Cria_Layer(LAYERADD, System.Drawing.Color.LightGray);
                                                    acEnt.Layer = LAYERADD;
                                                }
                                            }

                                            xR.Dispose();
                                        }
                                    }
                                }

                                // The completion message appears before Commit. On any exception
                                // its text is shown instead, and Abort rolls back every layer
                                // change made in this transaction.
                                MessageBox.Show(I18n.TXT("@CLASS_string50"));
                                acTrans.Commit();
                            }
                            catch (System.Exception ex)
                            {
                                MessageBox.Show(ex.Message.ToString());
                                acTrans.Abort();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The layer buttons map one to one onto TIPO values. button8_Click_1 to button12_Click are
        /// separate handlers from the map buttons that have no suffix.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            Trocar_Layer_Class("CFT");
        }

        private void button6_Click_1(object sender, EventArgs e)
        {
            Trocar_Layer_Class("CLIENTE");
        }

        private void button7_Click_1(object sender, EventArgs e)
        {
            Trocar_Layer_Class("FAZENDA");
        }

        private void button8_Click_1(object sender, EventArgs e)
        {
            Trocar_Layer_Class("TALHAO");
        }

        private void button9_Click_1(object sender, EventArgs e)
        {
            Trocar_Layer_Class("GLEBA");
        }

        private void button10_Click_1(object sender, EventArgs e)
        {
            Trocar_Layer_Class("TIPO");
        }

        private void button11_Click(object sender, EventArgs e)
        {
            Trocar_Layer_Class("NOME");
        }

        private void button12_Click(object sender, EventArgs e)
        {
            Trocar_Layer_Class("GRUPO");
        }

        /// <summary>
        /// The KLAUPDATE command forwards to the static ikla.
        /// </summary>
        [CommandMethod("KLAUPDATE")]
        public void klaUpdate()
        {
            ikla();
        }

        /// <summary>
        /// Assigns group indexes. Each LWPOLYLINE or POINT with AGKEXPORT xdata, except polylines
        /// wider than 5, gets AGKGROUP xdata holding a numeric index, shared by entities whose
        /// export string matches once its last four characters are dropped. Indexes start at 0 and
        /// follow the order in which groups first appear in the selection, since GRUPOS is rebuilt
        /// on each run. Any exception aborts every write without a message.
        /// </summary>
        public static void ikla()
        {
            using (Acap.DocumentManager.MdiActiveDocument.LockDocument())
            {
                var doc = Acap.DocumentManager.MdiActiveDocument;
                var ed = doc.Editor;
                var db = doc.Database;

                var oPoints = new[]
                {
                    new TypedValue(-4, "<OR"),
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                    new TypedValue((int)DxfCode.Start, "POINT"),
                    new TypedValue(-4, "OR>"),
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                };
                var oPointsSelFil = new SelectionFilter(oPoints);
                PromptSelectionResult oACSSPrompt = ed.SelectAll(oPointsSelFil);

                if (oACSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = oACSSPrompt.Value;
                    Transaction acTrans = db.TransactionManager.StartTransaction();
                    using (acTrans)
                    {
                        try
                        {
                            List<string> GRUPOS = new List<string>();
                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId acObjId = acSSet.GetObjectIds()[i];
                                // Opened for write because AGKGROUP xdata is attached below.
                                DBObject DB = acTrans.GetObject(acObjId, OpenMode.ForWrite);
                                Boolean PASSO = true;
                                // An exact type-name check: an LWPOLYLINE opens as Polyline, and a
                                // constant width over 5 marks it as skipped, so it keeps whatever
                                // AGKGROUP it already had.
                                if (DB.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    if ((DB as Polyline).ConstantWidth > 5)
                                    {
                                        PASSO = false;
                                    }
                                }

                                Entity acEnt = DB as Entity;
                                if (acEnt != null && PASSO)
                                {
                                    string GRUPO = "";
                                    AddRegAppTableRecord("AGKEXPORT");
                                    var xBuffer = acEnt.GetXDataForApplication("AGKEXPORT");
                                    if (xBuffer != null)
                                    {
                                        // Only the last ASCII string is kept as the group key.
                                        foreach (TypedValue TV in xBuffer)
                                        {
                                            if (TV.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                            {
                                                GRUPO = TV.Value.ToString();
                                            }
                                        }

                                        xBuffer.Dispose();
                                    }

                                    // A string shorter than four characters is not grouped,
                                    // like an entity without one.
                                    if (GRUPO.Length >= 4)
                                    {
                                        int INDEX_GRUPO = 0;
                                        // The last four characters are dropped, so entities that
                                        // differ only in that suffix share a group. For example,
                                        // "abcd1234" becomes "abcd".
                                        GRUPO = GRUPO.Substring(0, GRUPO.Length - 4);
                                        // Keys "abcd1234", "wxyz0001" and "abcd5678", met in that
                                        // order, get indexes 0, 1 and 0.
                                        if (GRUPOS.Contains(GRUPO) == false)
                                        {
                                            GRUPOS.Add(GRUPO);
                                            INDEX_GRUPO = GRUPOS.Count - 1;
                                        }
                                        else
                                        {
                                            INDEX_GRUPO = GRUPOS.IndexOf(GRUPO);
                                        }

                                        AddRegAppTableRecord("AGKGROUP");
                                        // The buffer holds the AGKGROUP name and one ASCII value,
                                        // the index. Trocar_Layer_Class later takes the last value
                                        // of this xdata for its "GRUPO" layers.
                                        xBuffer = new ResultBuffer(new TypedValue[]
                                        {
                                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"),
                                            new TypedValue((int)DxfCode.ExtendedDataAsciiString, INDEX_GRUPO.ToString()),
                                        });
                                        // Assigning XData that names AGKGROUP replaces that
                                        // application's data on the entity, while the AGKEXPORT
                                        // section stays.
                                        acEnt.XData = (xBuffer);
                                        xBuffer.Dispose();
                                    }
                                }
                            }

                            // Commit runs only after the whole loop, so a failure on any entity
                            // leaves no group written.
                            acTrans.Commit();
                            // Focus returns to the drawing and the screen is redrawn once the
                            // groups are saved.
                            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                            ed.UpdateScreen();
                        }
                        catch
                        {
                            acTrans.Abort();
                        }
                    }
                }
            }
        }
    }
}
