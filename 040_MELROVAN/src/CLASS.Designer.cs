// CLASS's designer half, which no file holds: the controls and state that CLASS*.cs use,
// the window's layout wiring the handlers of CLASS*.cs, and the group list that they read.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGE;
using AGK_Translation_Loader;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Acap = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MELROVAN
{
    public partial class CLASS
    {
        private System.ComponentModel.IContainer components = null;
        private ListView lvGrupos;
        private ListView lvLeg;
        private TextBox txtFilter;
        private ComboBox cbGLE;
        private ComboBox cbCLI;
        private ComboBox cbFAZ;
        private ComboBox cbTAL;
        private ComboBox cbTipo;
        private ComboBox cbLayers;
        private CheckBox chkFilterCli;
        private CheckBox chkFilterFar;
        private CheckBox chkFilterFie;
        private CheckBox chkLimQtd;
        private CheckBox chkLimTam;
        private CheckBox chkLimVer;
        private NumericUpDown nrLimQtd;
        private NumericUpDown nrLimTam;
        private NumericUpDown nrLimVer;
        private Button btnClaDiv;
        private Button btnLayers;
        private Button btnCFT;
        private Button btnGleba;
        private Button btnGrupo;
        private Button btnNome;
        private Button btnTipo;
        private Button btnNext;
        private CheckBox chkZoom;

        /// <summary>Rows of lvGrupos that pass the filter, and the one shown.</summary>
        private List<int> IDXFILTROS = new List<int>();
        private int IDXPOS;
        /// <summary>Title of the legend table.</summary>
        private string TITULOLEG;
        /// <summary>AutoCAD colour indices of the groups (the rows of lvGrupos) and of the thematic map's classes.</summary>
        private List<int> PALETA_CORES = new[] { 1, 3, 5, 2, 4, 6 }.Concat(Enumerable.Range(1, 24).Select(i => i * 10))
            .Concat(Enumerable.Range(1, 239).Where(i => i > 9 && i % 10 != 0)).ToList();
        private List<int> LIDX;
        private List<GRUPOS_CLA> LGRUPOS;
        /// <summary>Rows of lvGrupos: the groups an object can be classified into (AGKGROUP is the row's index).</summary>
        private const int NGRUPOS = 550;

        /// <summary>A classification group: its row, objects, vertices and export size.</summary>
        public class GRUPOS_CLA
        {
            public int IDX;
            public int QTD;
            public int VER;
            public double KB;
        }

        public CLASS()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Text = "CLASS";
            ClientSize = new Size(980, 620);
            StartPosition = FormStartPosition.CenterScreen;
            var tabs = new TabControl { Name = "tabControl1", Dock = DockStyle.Fill };
            TabPage tabGrupos = new TabPage("CFT") { Name = "tabPage1" }, tabTipos = new TabPage("Tipos") { Name = "tabPage2" },
                tabMapa = new TabPage("Mapa") { Name = "tabPage3" }, tabOpcoes = new TabPage("Opções") { Name = "tabPage4" };
            tabGrupos.Click += tabPage1_Click;
            tabs.TabPages.AddRange(new[] { tabGrupos, tabTipos, tabMapa, tabOpcoes });

            // Groups: the list, the client/farm/field/glebe combos that tag them, the filter.
            lvGrupos = new ListView { Name = "lvGrupos", View = View.Details, FullRowSelect = true, HideSelection = false, Location = new Point(8, 70), Size = new Size(950, 470) };
            foreach (var c in new[] { "", "#", "Tipos", "Qtd", "Vért.", "kb", "Cliente", "Fazenda", "Talhão", "Gleba" }) lvGrupos.Columns.Add(c, 80);
            lvGrupos.SelectedIndexChanged += lvGrupos_SelectedIndexChanged;
            lvGrupos.ColumnWidthChanged += lvGrupos_ColumnWidthChanged;
            lvGrupos.DoubleClick += lvGrupos_DoubleClick;
            cbCLI = new ComboBox { Name = "cbCLI", Location = new Point(8, 8), Width = 150 };
            cbFAZ = new ComboBox { Name = "cbFAZ", Location = new Point(190, 8), Width = 150 };
            cbTAL = new ComboBox { Name = "cbTAL", Location = new Point(372, 8), Width = 150 };
            cbGLE = new ComboBox { Name = "cbGLE", Location = new Point(554, 8), Width = 100 };
            cbCLI.Leave += cbCLI_Leave; cbCLI.TextChanged += cbCLI_TextChanged; cbCLI.TextUpdate += cbCLI_TextUpdate;
            cbCLI.Validated += cbCLI_Validated; cbCLI.SelectedValueChanged += cbCLI_SelectedValueChanged;
            cbFAZ.Leave += cbFAZ_Leave; cbFAZ.SelectedValueChanged += cbFAZ_SelectedValueChanged;
            cbTAL.Leave += cbTAL_Leave; cbTAL.SelectedIndexChanged += cbTAL_SelectedIndexChanged; cbTAL.SelectedValueChanged += cbTAL_SelectedValueChanged;
            cbGLE.SelectedIndexChanged += cbGLE_SelectedIndexChanged;
            var pctdelCLI = new PictureBox { Name = "pctdelCLI", Location = new Point(162, 10), Size = new Size(18, 18), BackColor = Color.IndianRed };
            var pctdelFAZ = new PictureBox { Name = "pctdelFAZ", Location = new Point(344, 10), Size = new Size(18, 18), BackColor = Color.IndianRed };
            var pctdelTAL = new PictureBox { Name = "pctdelTAL", Location = new Point(526, 10), Size = new Size(18, 18), BackColor = Color.IndianRed };
            pctdelCLI.Click += pctdelCLI_Click; pctdelFAZ.Click += pctdelFAZ_Click; pctdelTAL.Click += pctdelTAL_Click;
            var button1 = new Button { Name = "button1", Text = "Aplicar", Location = new Point(664, 6) };
            var button2 = new Button { Name = "button2", Text = "Remover", Location = new Point(744, 6) };
            var btnReconhecer = new Button { Name = "btnReconhecer", Text = "Reconhecer", Location = new Point(824, 6), Width = 100 };
            button1.Click += button1_Click_1; button2.Click += button2_Click; btnReconhecer.Click += btnReconhecer_Click;
            txtFilter = new TextBox { Name = "txtFilter", Location = new Point(8, 40), Width = 200, Enabled = false };
            txtFilter.TextChanged += txtFilter_TextChanged;
            chkFilterCli = new CheckBox { Name = "chkFilterCli", Text = "Cliente", Location = new Point(216, 40), AutoSize = true };
            chkFilterFar = new CheckBox { Name = "chkFilterFar", Text = "Fazenda", Location = new Point(296, 40), AutoSize = true };
            chkFilterFie = new CheckBox { Name = "chkFilterFie", Text = "Talhão", Location = new Point(386, 40), AutoSize = true };
            chkFilterCli.CheckedChanged += chkFilterCli_CheckedChanged; chkFilterFar.CheckedChanged += chkFilterFar_CheckedChanged; chkFilterFie.CheckedChanged += chkFilterFie_CheckedChanged;
            btnNext = new Button { Name = "btnNext", Text = ">", Location = new Point(470, 38), Width = 30, Enabled = false };
            btnNext.Click += btnNext_Click;
            chkZoom = new CheckBox { Name = "chkZoom", Text = "Zoom", Location = new Point(510, 40), AutoSize = true };
            cbLayers = new ComboBox { Name = "cbLayers", Location = new Point(600, 38), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
            btnLayers = new Button { Name = "btnLayers", Text = "Layer", Location = new Point(808, 36), Enabled = false };
            btnLayers.Click += btnLayers_Click;
            var btnSair = new Button { Name = "btnSair", Text = "Sair", Location = new Point(878, 548) };
            btnSair.Click += btnSair_Click;
            tabGrupos.Controls.AddRange(new Control[] { cbCLI, pctdelCLI, cbFAZ, pctdelFAZ, cbTAL, pctdelTAL, cbGLE, button1, button2, btnReconhecer,
                txtFilter, chkFilterCli, chkFilterFar, chkFilterFie, btnNext, chkZoom, cbLayers, btnLayers, lvGrupos, btnSair });

            // Types: the type of the selected objects (the order of button4_Click's cases), their name, their layers by class.
            cbTipo = new ComboBox { Name = "cbTipo", Location = new Point(8, 8), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            cbTipo.Items.AddRange(new object[] { "CURVA", "LINHA AB", "CURVA AB", "VIA BLOCO EXTERNO", "VIA BLOCO INTERNO", "VIA BLOCO NIVEL", "CABECEIRA EXTERNA", "CABECEIRA INTERNA", "FLAG" });
            cbTipo.SelectedIndexChanged += cbTipo_SelectedIndexChanged;
            var button4 = new Button { Name = "button4", Text = "Tipo", Location = new Point(266, 6) };
            var button3 = new Button { Name = "button3", Text = "Nome", Location = new Point(346, 6) };
            button4.Click += button4_Click; button3.Click += button3_Click_1;
            tabTipos.Controls.AddRange(new Control[] { cbTipo, button4, button3 });
            var porClasse = new[] { ("button5", "CFT", (EventHandler)button5_Click_1), ("button6", "Cliente", button6_Click_1), ("button7", "Fazenda", button7_Click_1),
                ("button8", "Talhão", button8_Click_1), ("button9", "Gleba", button9_Click_1), ("button10", "Tipo", button10_Click_1), ("button11", "Nome", button11_Click), ("button12", "Grupo", button12_Click) };
            for (int i = 0; i < porClasse.Length; i++)
            {
                var b = new Button { Name = porClasse[i].Item1, Text = porClasse[i].Item2, Location = new Point(8 + 90 * i, 48) };
                b.Click += porClasse[i].Item3;
                tabTipos.Controls.Add(b);
            }

            // Thematic map: the classes of a category in colours, their legend and its table.
            btnCFT = new Button { Name = "btnCFT", Text = "CFT", Location = new Point(8, 8) };
            btnGleba = new Button { Name = "btnGleba", Text = "Gleba", Location = new Point(88, 8) };
            btnTipo = new Button { Name = "btnTipo", Text = "Tipo", Location = new Point(168, 8) };
            btnGrupo = new Button { Name = "btnGrupo", Text = "Grupo", Location = new Point(248, 8) };
            btnNome = new Button { Name = "btnNome", Text = "Nome", Location = new Point(328, 8) };
            var btnLimpar = new Button { Name = "button9", Text = "Limpar", Location = new Point(408, 8) };
            var btnLegenda = new Button { Name = "btnLegenda", Text = "Legenda", Location = new Point(488, 8) };
            var btnLeg = new Button { Name = "btnLeg", Text = "Legenda CFT", Location = new Point(568, 8), Width = 100 };
            btnCFT.Click += button5_Click; btnGleba.Click += button7_Click; btnTipo.Click += button6_Click; btnGrupo.Click += button8_Click;
            btnNome.Click += button10_Click; btnLimpar.Click += button9_Click; btnLegenda.Click += btnLegenda_Click; btnLeg.Click += btnLeg_Click;
            lvLeg = new ListView { Name = "lvLeg", View = View.Details, FullRowSelect = true, Location = new Point(8, 40), Size = new Size(950, 500) };
            tabMapa.Controls.AddRange(new Control[] { btnCFT, btnGleba, btnTipo, btnGrupo, btnNome, btnLimpar, btnLegenda, btnLeg, lvLeg });

            // Options: the limits of a group (objects, export size in kb, vertices), kept as AGE keys KLA_01..06.
            chkLimQtd = new CheckBox { Name = "chkLimQtd", Text = "Qtd", Location = new Point(8, 10), AutoSize = true };
            chkLimTam = new CheckBox { Name = "chkLimTam", Text = "kb", Location = new Point(8, 40), AutoSize = true };
            chkLimVer = new CheckBox { Name = "chkLimVer", Text = "Vért.", Location = new Point(8, 70), AutoSize = true };
            nrLimQtd = new NumericUpDown { Name = "nrLimQtd", Location = new Point(90, 8), Maximum = 1000000, Enabled = false };
            nrLimTam = new NumericUpDown { Name = "nrLimTam", Location = new Point(90, 38), Maximum = 1000000, Enabled = false };
            nrLimVer = new NumericUpDown { Name = "nrLimVer", Location = new Point(90, 68), Maximum = 10000000, Enabled = false };
            btnClaDiv = new Button { Name = "btnClaDiv", Text = "Dividir", Location = new Point(8, 100), Enabled = false };
            btnClaDiv.Click += btnClaDiv_Click_1;
            tabOpcoes.Controls.AddRange(new Control[] { chkLimQtd, chkLimTam, chkLimVer, nrLimQtd, nrLimTam, nrLimVer, btnClaDiv });
            Controls.Add(tabs);

            // The saved limits and combo texts come back before the handlers that save them are wired.
            nrLimQtd.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("KLA_01", "2000"));
            nrLimTam.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("KLA_02", "1024"));
            nrLimVer.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("KLA_03", "10000"));
            chkLimQtd.Checked = nrLimQtd.Enabled = AGENGINE.AGE_GETKEY("KLA_04", "0") == "1";
            chkLimTam.Checked = nrLimTam.Enabled = AGENGINE.AGE_GETKEY("KLA_05", "0") == "1";
            chkLimVer.Checked = nrLimVer.Enabled = AGENGINE.AGE_GETKEY("KLA_06", "0") == "1";
            btnClaDiv.Enabled = chkLimQtd.Checked || chkLimTam.Checked || chkLimVer.Checked;
            for (int i = 0; i < 9; i++) lvGrupos.Columns[i].Width = Convert.ToInt32(AGENGINE.AGE_GETKEY("KLA_8" + i, i == 0 ? "30" : "80"));
            cbCLI.Text = AGENGINE.AGE_GETKEY("KLA-CLI", "");
            cbFAZ.Text = AGENGINE.AGE_GETKEY("KLA-FAZ", "");
            cbTAL.Text = AGENGINE.AGE_GETKEY("KLA-TAL", "");
            chkLimQtd.CheckedChanged += chkLimQtd_CheckedChanged; chkLimTam.CheckedChanged += chkLimTam_CheckedChanged; chkLimVer.CheckedChanged += chkLimVer_CheckedChanged;
            nrLimQtd.ValueChanged += nrLimQtd_ValueChanged; nrLimTam.ValueChanged += nrLimTam_ValueChanged; nrLimVer.ValueChanged += nrLimVer_ValueChanged;
            Load += (s, e) => monta_lv_classificacao();
        }

        /// <summary>A double click on a group classifies the objects picked next into it, within the limits that are on.</summary>
        private void lvGrupos_DoubleClick(object sender, EventArgs e)
        {
            if (lvGrupos.SelectedItems.Count == 0) return;
            Color c = lvGrupos.SelectedItems[0].SubItems[0].BackColor;
            classify_objects(Autodesk.AutoCAD.Colors.Color.FromRgb(c.R, c.G, c.B), lvGrupos.SelectedIndices[0], chkLimQtd.Checked, Convert.ToDouble(nrLimQtd.Value),
                chkLimTam.Checked, Convert.ToDouble(nrLimTam.Value), chkLimVer.Checked, Convert.ToDouble(nrLimVer.Value));
            monta_lv_classificacao();
        }

        /// <summary>The drawing's polylines and points of a classification group (AGKGROUP), by group.</summary>
        private static Dictionary<int, List<ObjectId>> ObjetosPorGrupo()
        {
            var r = new Dictionary<int, List<ObjectId>>();
            var filter = new SelectionFilter(new[] { new TypedValue(-4, "<OR"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Start, "POINT"), new TypedValue(-4, "OR>"), new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP") });
            var sel = Acap.DocumentManager.MdiActiveDocument.Editor.SelectAll(filter);
            if (sel.Status != PromptStatus.OK) return r;
            foreach (ObjectId id in sel.Value.GetObjectIds())
            {
                var rb = ((Entity)id.GetObject(OpenMode.ForRead)).GetXDataForApplication("AGKGROUP");
                string g = rb?.AsArray().LastOrDefault(tv => tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString).Value?.ToString();
                if (int.TryParse(g?.Trim(), out int n)) { if (!r.ContainsKey(n)) r[n] = new List<ObjectId>(); r[n].Add(id); }
            }
            return r;
        }

        static string Texto(Entity ent, string app) =>
            ent.GetXDataForApplication(app)?.AsArray().LastOrDefault(tv => tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString).Value?.ToString() ?? "";

        /// <summary>Fills lvGrupos with a row per group, in its palette colour: the types of its objects, their count,
        /// vertices and export size, and the client, farm, field and glebe they are tagged with (free groups stay blank);
        /// the drawing's layers and tags go to cbLayers and the combos.</summary>
        private void monta_lv_classificacao()
        {
            var doc = Acap.DocumentManager.MdiActiveDocument;
            LIDX = new List<int>();
            LGRUPOS = new List<GRUPOS_CLA>();
            var rows = new List<ListViewItem>();
            var tags = new[] { new SortedSet<string>(), new SortedSet<string>(), new SortedSet<string>(), new SortedSet<string>() };
            using (doc.LockDocument())
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var grupos = ObjetosPorGrupo();
                for (int i = 0; i < NGRUPOS; i++)
                {
                    Color cor = Color.FromArgb(Autodesk.AutoCAD.Colors.EntityColor.LookUpRgb((byte)PALETA_CORES[i % PALETA_CORES.Count]));
                    var item = new ListViewItem(new[] { "", i.ToString(), "", "", "", "", "", "", "", "" }) { UseItemStyleForSubItems = false };
                    item.SubItems[0].BackColor = cor;
                    if (grupos.TryGetValue(i, out var ids))
                    {
                        int linhas = 0, verLinhas = 0, poligonos = 0, verPoligonos = 0;
                        var tipos = new SortedSet<string>();
                        string[] cft = null;
                        foreach (var id in ids)
                        {
                            var ent = (Entity)tr.GetObject(id, OpenMode.ForRead);
                            if (ent is Polyline pl && pl.Closed) { poligonos++; verPoligonos += pl.NumberOfVertices; }
                            else { linhas++; verLinhas += ent is Polyline p ? p.NumberOfVertices : 1; }
                            string[] exp = Texto(ent, "AGKEXPORT").Split('#');
                            if (exp.Length >= 5) { tipos.Add(exp[4]); cft = cft ?? exp; }
                        }
                        double kb = Teltano.GeoAPI.Utils.ShapefileSize(linhas, verLinhas, Teltano.GeoAPI.GeometryType.LineString)
                            + Teltano.GeoAPI.Utils.ShapefileSize(poligonos, verPoligonos, Teltano.GeoAPI.GeometryType.Polygon);
                        item.SubItems[2].Text = string.Join(", ", tipos);
                        item.SubItems[3].Text = ids.Count.ToString();
                        item.SubItems[4].Text = (verLinhas + verPoligonos).ToString();
                        item.SubItems[5].Text = kb.ToString("0.00");
                        for (int k = 0; cft != null && k < 4; k++) { item.SubItems[6 + k].Text = cft[k]; if (cft[k].Trim() != "") tags[k].Add(cft[k]); }
                        LIDX.Add(i);
                        LGRUPOS.Add(new GRUPOS_CLA { IDX = i, QTD = ids.Count, VER = verLinhas + verPoligonos, KB = kb });
                    }
                    rows.Add(item);
                }
                cbLayers.Items.Clear();
                foreach (ObjectId lid in (LayerTable)tr.GetObject(doc.Database.LayerTableId, OpenMode.ForRead))
                    cbLayers.Items.Add(((LayerTableRecord)tr.GetObject(lid, OpenMode.ForRead)).Name);
                tr.Commit();
            }
            lvGrupos.BeginUpdate();
            lvGrupos.Items.Clear();
            lvGrupos.Items.AddRange(rows.ToArray());
            lvGrupos.EndUpdate();
            var combos = new[] { cbCLI, cbFAZ, cbTAL, cbGLE };
            for (int k = 0; k < 4; k++)
                foreach (var t in tags[k]) if (!combos[k].Items.Contains(t)) combos[k].Items.Add(t);
        }

        /// <summary>The objects of the selected groups lose their classification (AGKGROUP, AGKEXPORT, AGKDATA) and
        /// their colour (back to ByLayer).</summary>
        private void Remover_Classificacao()
        {
            if (lvGrupos.SelectedItems.Count == 0)
            {
                MessageBox.Show(I18n.TXT("@CLASS_string28"), I18n.TXT("@CLASS_string29"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var doc = Acap.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var grupos = ObjetosPorGrupo();
                foreach (int i in lvGrupos.SelectedIndices)
                    if (grupos.TryGetValue(i, out var ids))
                        foreach (var id in ids)
                        {
                            var ent = (Entity)tr.GetObject(id, OpenMode.ForWrite);
                            foreach (var app in new[] { "AGKGROUP", "AGKEXPORT", "AGKDATA" })
                                using (var rb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, app))) ent.XData = rb;
                            ent.ColorIndex = 256;
                        }
                tr.Commit();
            }
            monta_lv_classificacao();
        }

        /// <summary>Keeps the typed tag in the combo's list.</summary>
        static void Adiciona(ComboBox cb)
        {
            string t = cb.Text.Trim();
            if (t != "" && !cb.Items.Contains(t)) cb.Items.Add(t);
        }

        /// <summary>Drops the combo's tag from its list and clears it.</summary>
        static void Remove(ComboBox cb)
        {
            cb.Items.Remove(cb.Text.Trim());
            cb.Text = "";
        }

        private void add_CLI() => Adiciona(cbCLI);

        private void add_FAZ() => Adiciona(cbFAZ);

        private void add_TAL() => Adiciona(cbTAL);

        private void del_CLI() => Remove(cbCLI);

        private void del_FAZ() => Remove(cbFAZ);

        private void del_TAL() => Remove(cbTAL);
    }
}
