// The dialogs SOMALAY (K5147's layer sums), STATISTICS (statistics of the client/farm/field
// groups, their sheets and tables) and CAIXAS (cxr: the boxes along lines or at points), and PARALELISMO's GetODRecords and TurnLayerOnVP,
// which their callers name and no file holds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGK_Translation_Loader;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Acap = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Tables = Autodesk.Gis.Map.ObjectData.Tables;
using Table = Autodesk.Gis.Map.ObjectData.Table;
using Record = Autodesk.Gis.Map.ObjectData.Record;
using Records = Autodesk.Gis.Map.ObjectData.Records;

namespace MELROVAN
{
    public partial class PARALELISMO
    {
        /// <summary>The object's first Object Data record and its table; (null, null) when it has none.</summary>
        public static (Table, Record) GetODRecords(Tables tables, ObjectId id)
        {
            using (Records records = tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
            {
                if (records.Count == 0) return (null, null);
                Record record = records[0];
                return (tables[record.TableName], record);
            }
        }

        /// <summary>Turns on (and thaws) the layer of the i-th layout, which bears the layout's name (monta_lay_cft), or
        /// of the current layout when the list has no i-th one (monta_lay_aplicacao's single sheet).</summary>
        public static void TurnLayerOnVP(List<string> layouts, int i)
        {
            string nome = i < layouts.Count ? layouts[i] : LayoutManager.Current.CurrentLayout;
            Database db = Acap.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (lt.Has(nome))
                {
                    var layer = (LayerTableRecord)tr.GetObject(lt[nome], OpenMode.ForWrite);
                    layer.IsOff = false;
                    layer.IsFrozen = false;
                }
                tr.Commit();
            }
        }
    }

    /// <summary>Statistics of the client/farm/field groups (the objects' AGKEXPORT tags): per group its objects by type
    /// and their area; "Layouts" makes a sheet and a table per group (PARALELISMO.monta_lay_cft).</summary>
    public partial class STATISTICS : Form
    {
        readonly ListView lvStats = new ListView { Name = "lvStats", View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        readonly Button btnLayouts = new Button { Name = "btnLayouts", Text = "Layouts", Dock = DockStyle.Bottom };
        internal readonly List<string> LCFTU = new List<string>();
        internal readonly List<List<ObjectId>> LOIDS = new List<List<ObjectId>>();
        internal readonly List<List<List<string>>> LSTAT = new List<List<List<string>>>();

        public STATISTICS()
        {
            Text = I18n.TXT("@STATISTICS_string66");
            ClientSize = new Size(520, 360);
            foreach (var c in new[] { "CFT", "Tipo", "Qtd", "Área (ha)" }) lvStats.Columns.Add(c, 120);
            btnLayouts.Click += (s, e) => { Hide(); PARALELISMO.monta_lay_cft(LCFTU, LOIDS, LSTAT); Close(); };
            Controls.Add(lvStats);
            Controls.Add(btnLayouts);
            Load += (s, e) => Levanta();
        }

        /// <summary>Groups the tagged polylines and points by client, farm and field; a group's rows: type, count and area
        /// in hectares of its closed polylines (under a header row).</summary>
        internal void Levanta()
        {
            var doc = Acap.DocumentManager.MdiActiveDocument;
            var filter = new SelectionFilter(new[] { new TypedValue(-4, "<OR"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Start, "POINT"), new TypedValue(-4, "OR>"), new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT") });
            var sel = doc.Editor.SelectAll(filter);
            if (sel.Status != PromptStatus.OK) return;
            var porTipo = new List<SortedDictionary<string, (int qtd, double area)>>();
            using (doc.LockDocument())
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in sel.Value.GetObjectIds())
                {
                    var ent = (Entity)tr.GetObject(id, OpenMode.ForRead);
                    string exp = ent.GetXDataForApplication("AGKEXPORT")?.AsArray().LastOrDefault(tv => tv.TypeCode == 1000).Value?.ToString() ?? "";
                    string[] f = exp.Split('#');
                    if (f.Length < 5) continue;
                    string cft = f[0] + "-" + f[1] + "-" + f[2];
                    int g = LCFTU.IndexOf(cft);
                    if (g < 0) { LCFTU.Add(cft); LOIDS.Add(new List<ObjectId>()); porTipo.Add(new SortedDictionary<string, (int, double)>()); g = LCFTU.Count - 1; }
                    LOIDS[g].Add(id);
                    porTipo[g].TryGetValue(f[4], out var t);
                    porTipo[g][f[4]] = (t.qtd + 1, t.area + (ent is Polyline pl && pl.Closed ? pl.Area / 10000 : 0));
                }
                tr.Commit();
            }
            for (int g = 0; g < LCFTU.Count; g++)
            {
                var linhas = new List<List<string>> { new List<string> { "Tipo", "Qtd", "Área (ha)" } };
                foreach (var t in porTipo[g])
                {
                    linhas.Add(new List<string> { t.Key, t.Value.qtd.ToString(), t.Value.area.ToString("0.00") });
                    lvStats.Items.Add(new ListViewItem(new[] { LCFTU[g], t.Key, t.Value.qtd.ToString(), t.Value.area.ToString("0.00") }));
                }
                LSTAT.Add(linhas);
            }
        }

        /// <summary>A table at <paramref name="pos"/> in the block <paramref name="espaco"/> (model or paper space): the title
        /// over <paramref name="colunas"/> columns, then a row per line; sizes times <paramref name="escala"/>.</summary>
        public static void CriaTabStats(string titulo, List<List<string>> linhas, Point3d pos, int colunas, double escala, string espaco)
        {
            Database db = Acap.DocumentManager.MdiActiveDocument.Database;
            var tb = new Autodesk.AutoCAD.DatabaseServices.Table();
            tb.TableStyle = db.Tablestyle;
            tb.SetSize(linhas.Count + 1, colunas);
            tb.SetRowHeight(6 * escala);
            tb.SetColumnWidth(30 * escala);
            tb.Position = pos;
            tb.MergeCells(CellRange.Create(tb, 0, 0, 0, colunas - 1));
            tb.Cells[0, 0].TextHeight = 3 * escala;
            tb.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
            tb.Cells[0, 0].TextString = titulo;
            for (int r = 0; r < linhas.Count; r++)
                for (int c = 0; c < colunas && c < linhas[r].Count; c++)
                {
                    tb.Cells[r + 1, c].TextHeight = 2.5 * escala;
                    tb.Cells[r + 1, c].Alignment = CellAlignment.MiddleCenter;
                    tb.Cells[r + 1, c].TextString = linhas[r][c];
                }
            tb.GenerateLayout();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var btr = (BlockTableRecord)tr.GetObject(bt[espaco], OpenMode.ForWrite);
                btr.AppendEntity(tb);
                tr.AddNewlyCreatedDBObject(tb, true);
                tr.Commit();
            }
        }
    }

    /// <summary>Boxes (cxr): their size and spacing, the access-road and strip widths, whether fields are cut and roads
    /// drawn, along lines or at points, or flipping drawn boxes; OK draws them (PARALELISMO.caixas_rede).</summary>
    public partial class CAIXAS : Form
    {
        readonly NumericUpDown nrLCaixas = Numero("nrLCaixas", 10, 10), nrECaixas = Numero("nrECaixas", 40, 100),
            nrLCarr = Numero("nrLCarr", 70, 6), nrLFaixa = Numero("nrLFaixa", 100, 30);
        readonly CheckBox chkCutTal = new CheckBox { Name = "chkCutTal", Text = "Cortar talhões", Location = new Point(10, 130), AutoSize = true },
            chkGCarr = new CheckBox { Name = "chkGCarr", Text = "Carreadores", Location = new Point(10, 155), AutoSize = true },
            chkInvert = new CheckBox { Name = "chkInvert", Text = "Inverter", Location = new Point(10, 180), AutoSize = true };
        readonly RadioButton rbLinhas = new RadioButton { Name = "rbLinhas", Text = "Linhas", Location = new Point(180, 130), Checked = true, AutoSize = true },
            rbPontos = new RadioButton { Name = "rbPontos", Text = "Pontos", Location = new Point(180, 155), AutoSize = true };
        readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(180, 200) };

        static NumericUpDown Numero(string nome, int y, decimal valor) =>
            new NumericUpDown { Name = nome, Location = new Point(180, y), DecimalPlaces = 2, Maximum = 100000, Value = valor };

        public CAIXAS()
        {
            Text = "CAIXAS";
            ClientSize = new Size(320, 240);
            string[] rotulos = { "Caixa (m)", "Espaçamento (m)", "Carreador (m)", "Faixa (m)" };
            for (int i = 0; i < rotulos.Length; i++) Controls.Add(new Label { Text = rotulos[i], Location = new Point(10, 12 + 30 * i), AutoSize = true });
            Controls.AddRange(new Control[] { nrLCaixas, nrECaixas, nrLCarr, nrLFaixa, chkCutTal, chkGCarr, chkInvert, rbLinhas, rbPontos, btnOK });
            btnOK.Click += (s, e) =>
            {
                Hide();
                PARALELISMO.caixas_rede(Convert.ToDouble(nrLCaixas.Value), Convert.ToDouble(nrECaixas.Value), Convert.ToDouble(nrLCarr.Value), Convert.ToDouble(nrLFaixa.Value),
                    chkCutTal.Checked, chkGCarr.Checked, chkInvert.Checked, rbLinhas.Checked ? "L" : "P");
                DialogResult = DialogResult.OK;
            };
        }
    }

    /// <summary>Layer sums (K5147): per layer the polylines' count, total and mean length that the command summed
    /// (PARALELISMO.LLAY, LQTD, LCMP, LMED); "Tabela" puts them in a table at a picked point (TabelaComprimentos).</summary>
    public partial class SOMALAY : Form
    {
        readonly ListView lvSoma = new ListView { Name = "lvSoma", View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        readonly Button btnTabela = new Button { Name = "btnTabela", Text = "Tabela", Dock = DockStyle.Bottom };

        public SOMALAY()
        {
            Text = "SOMALAY";
            ClientSize = new Size(480, 300);
            foreach (var c in new[] { "Layer", "Qtd", "Comprimento", "Média" }) lvSoma.Columns.Add(c, 110);
            for (int i = 0; i < PARALELISMO.LLAY.Count; i++)
                lvSoma.Items.Add(new ListViewItem(new[] { PARALELISMO.LLAY[i], PARALELISMO.LQTD[i].ToString("0"), PARALELISMO.LCMP[i].ToString("0.00"), PARALELISMO.LMED[i].ToString("0.00") }));
            btnTabela.Click += (s, e) =>
            {
                Hide();
                PARALELISMO.TabelaComprimentos(lvSoma.Items.Cast<ListViewItem>().Select(it => it.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(si => si.Text).ToList()).ToList());
                Close();
            };
            Controls.Add(lvSoma);
            Controls.Add(btnTabela);
        }
    }
}
