// The dialogs of the planting and guidance commands that no file holds, written from their openers and the
// PARALELISMO/Form1 methods that only they reach: each takes the values
// those methods need, hides itself while the method asks for its selections in the drawing, and closes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace MELROVAN
{
    /// <summary>The window of these dialogs: its fields one under the other, then its buttons in a row.</summary>
    public class JanelaDialogo : Form
    {
        protected readonly TableLayoutPanel campos = new TableLayoutPanel { Name = "campos", ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top };
        protected readonly FlowLayoutPanel botoes = new FlowLayoutPanel { Name = "botoes", AutoSize = true, Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft };

        public JanelaDialogo(string titulo)
        {
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(campos);
            Controls.Add(botoes);
        }

        protected T Campo<T>(string rotulo, T controle) where T : Control
        {
            campos.Controls.Add(new Label { Text = rotulo, AutoSize = true, Anchor = AnchorStyles.Left });
            campos.Controls.Add(controle);
            return controle;
        }

        protected NumericUpDown Numero(string nome, string rotulo, decimal valor, decimal minimo, decimal maximo, int casas)
        {
            return Campo(rotulo, new NumericUpDown { Name = nome, DecimalPlaces = casas, Minimum = minimo, Maximum = maximo, Value = valor, Increment = casas > 0 ? 0.5m : 1 });
        }

        protected Button Botao(string nome, string texto, Action acao)
        {
            var b = new Button { Name = nome, Text = texto, AutoSize = true };
            b.Click += (s, e) => acao();
            botoes.Controls.Add(b);
            return b;
        }

        protected Button Sair()
        {
            Button b = Botao("btnSair", "Sair", Close);
            CancelButton = b;
            return b;
        }

        /// <summary>Hides the window while the method works in the drawing, then closes it.</summary>
        protected void Executa(Action metodo)
        {
            Hide();
            try
            {
                metodo();
            }
            finally
            {
                Close();
            }
        }

        /// <summary>The drawing's layer names, in the layer table's order.</summary>
        protected static List<string> Camadas()
        {
            var nomes = new List<string>();
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                foreach (ObjectId id in lt)
                {
                    nomes.Add(((LayerTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name);
                }
                tr.Commit();
            }
            return nomes;
        }

        protected static double D(NumericUpDown n) => (double)n.Value;
    }

    /// <summary>
    /// Manoeuvres (mam): the selected polylines are the cuts, the picked point the start; Form1.desenha_manobra joins
    /// them, nearest end first, into one polyline.
    /// </summary>
    public partial class MANOBRAS : JanelaDialogo
    {
        public MANOBRAS() : base("Manobras")
        {
            Campo("", new Label { Text = "Selecione os cortes e clique o início da manobra.", AutoSize = true });
            Sair();
            AcceptButton = Botao("btnDesenhar", "Desenhar", () => Executa(Desenhar));
        }

        private static void Desenhar()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            var pso = new PromptSelectionOptions { MessageForAdding = "\nSelecione os cortes: " };
            PromptSelectionResult cortes = ed.GetSelection(pso, new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));
            if (cortes.Status != PromptStatus.OK)
            {
                return;
            }
            PromptPointResult inicio = ed.GetPoint(new PromptPointOptions("\nClique o início: "));
            if (inicio.Status != PromptStatus.OK)
            {
                return;
            }
            var gpts = new List<List<Point3d>>();
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in cortes.Value.GetObjectIds())
                {
                    var pl = (Autodesk.AutoCAD.DatabaseServices.Polyline)tr.GetObject(id, OpenMode.ForRead);
                    gpts.Add(Enumerable.Range(0, pl.NumberOfVertices).Select(pl.GetPoint3dAt).ToList());
                }
                tr.Commit();
            }
            using (var f = new Form1())
            {
                f.desenha_manobra(gpts, new Point2d(inicio.Value.X, inicio.Value.Y));
            }
        }
    }

    /// <summary>
    /// Comma-shaped curves (k51961145): radius, base, width, length, grade (%) and deviation of the commas; the points
    /// go to the Lisp side (LSP_VIRGULA_PONTOS), or are found along the selected curves by the deviation (pt_por_dv,
    /// on the side ticked) or point by point (pt_por_pt).
    /// </summary>
    public partial class VIRGULAS : JanelaDialogo
    {
        private readonly NumericUpDown nrRaio, nrBase, nrLargura, nrComprimento, nrDeclividade, nrDesvio;
        private readonly CheckBox chkLado;

        public VIRGULAS() : base("Vírgulas")
        {
            nrRaio = Numero("nrRaio", "Raio (m)", 10, 0, 1000, 2);
            nrBase = Numero("nrBase", "Base (m)", 5, 0, 1000, 2);
            nrLargura = Numero("nrLargura", "Largura (m)", 3, 0, 1000, 2);
            nrComprimento = Numero("nrComprimento", "Comprimento (m)", 20, 0, 10000, 2);
            nrDeclividade = Numero("nrDeclividade", "Declividade (%)", 2, -100, 100, 2);
            nrDesvio = Numero("nrDesvio", "Desvio (m)", 0.5m, 0, 1000, 2);
            chkLado = Campo("", new CheckBox { Name = "chkLado", Text = "Lado esquerdo", AutoSize = true });
            Sair();
            Botao("btnPtPt", "Ponto a ponto", () => Executa(() => PARALELISMO.pt_por_pt(D(nrRaio), D(nrBase), D(nrLargura), D(nrComprimento), D(nrDeclividade), D(nrDesvio))));
            Botao("btnDV", "Por desvio", () => Executa(() => PARALELISMO.pt_por_dv(D(nrRaio), D(nrBase), D(nrLargura), D(nrComprimento), D(nrDeclividade), D(nrDesvio), chkLado.Checked)));
            AcceptButton = Botao("btnPontos", "Pontos", () => Executa(() => PARALELISMO.LSP_VIRGULA_PONTOS(D(nrRaio), D(nrBase), D(nrLargura), D(nrComprimento), D(nrDeclividade), D(nrDesvio))));
        }
    }

    /// <summary>
    /// Trans-shipment trampling (k967): the two chord lengths and the least turning radius that ANALISE_TRANSBORDO
    /// tests along the selected curves.
    /// </summary>
    public partial class TRANSBORDO : JanelaDialogo
    {
        private readonly NumericUpDown nrSeg1, nrSeg2, nrRaioMin;

        public TRANSBORDO() : base("Pisoteio do transbordo")
        {
            nrSeg1 = Numero("nrSeg1", "Segmento 1 (m)", 10, 1, 1000, 1);
            nrSeg2 = Numero("nrSeg2", "Segmento 2 (m)", 10, 1, 1000, 1);
            nrRaioMin = Numero("nrRaioMin", "Raio mínimo (m)", 15, 0, 10000, 1);
            Sair();
            AcceptButton = Botao("btnOK", "Analisar", () => Executa(() => new PARALELISMO().ANALISE_TRANSBORDO(D(nrSeg1), D(nrSeg2), D(nrRaioMin))));
        }
    }

    /// <summary>COLPV: colours the parallel neighbours (Auto_Paralelas_LOC) of the polyline selected in the drawing.</summary>
    public partial class COLPV : JanelaDialogo
    {
        public COLPV() : base("Colorir paralelas vizinhas")
        {
            Campo("", new Label { Text = "Selecione uma linha: as paralelas vizinhas ficam vermelhas.", AutoSize = true });
            Sair();
            AcceptButton = Botao("btnOK", "Colorir", () => Executa(PARALELISMO.Auto_Paralelas_LOC));
        }
    }

    /// <summary>
    /// Adherence (k46373): the layers of the designed (LAYPRO) and executed (LAYEXE) lines, set as the Lisp variables
    /// AnaliseAderenciaProcedure reads, and its reach, largest deviation and step.
    /// </summary>
    public partial class ADERENCIA : JanelaDialogo
    {
        private readonly ComboBox cbLayPro, cbLayExe;
        private readonly NumericUpDown nrAlcance, nrDesvio, nrPasso;

        public ADERENCIA() : base("Análise de aderência")
        {
            List<string> camadas = Camadas();
            cbLayPro = Campo("Camada do projeto", new ComboBox { Name = "cbLayPro", Width = 180 });
            cbLayExe = Campo("Camada executada", new ComboBox { Name = "cbLayExe", Width = 180 });
            cbLayPro.Items.AddRange(camadas.ToArray());
            cbLayExe.Items.AddRange(camadas.ToArray());
            nrAlcance = Numero("nrAlcance", "Alcance máximo (m)", 3, 0, 1000, 2);
            nrDesvio = Numero("nrDesvio", "Desvio máximo (m)", 0.3m, 0, 1000, 2);
            nrPasso = Numero("nrPasso", "Passo (m)", 10, 0.1m, 10000, 2);
            Sair();
            AcceptButton = Botao("btnOK", "Analisar", () => Executa(Analisar));
        }

        private void Analisar()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            doc.SetLispSymbol("LAYPRO", cbLayPro.Text);
            doc.SetLispSymbol("LAYEXE", cbLayExe.Text);
            PARALELISMO.AnaliseAderenciaProcedure(D(nrAlcance), D(nrDesvio), D(nrPasso));
        }
    }

    /// <summary>
    /// Variable offset (k0754r14531): rows of layer, number of lines and spacing, each once or repeated ("LAYER (U)" or
    /// "LAYER (R)"), that Offset_Variavel lays from the selected curve across the selected plots.
    /// </summary>
    public partial class OFFSET_VARIAVEL : JanelaDialogo
    {
        /// <summary>The drawing's layers, filled by the opener.</summary>
        public static List<string> LISTALAYS;

        private readonly ComboBox cbLayer;
        private readonly NumericUpDown nrQtd, nrEsp;
        private readonly CheckBox chkRepetir;
        private readonly ListView lvOffsets;

        public OFFSET_VARIAVEL() : base("Offset variável")
        {
            cbLayer = Campo("Camada", new ComboBox { Name = "cbLayer", Width = 180 });
            cbLayer.Items.AddRange((LISTALAYS ?? new List<string>()).ToArray());
            nrQtd = Numero("nrQtd", "Linhas", 1, 0, 1000, 0);
            nrEsp = Numero("nrEsp", "Espaçamento (m)", 1.5m, 0, 1000, 2);
            chkRepetir = Campo("", new CheckBox { Name = "chkRepetir", Text = "Repetir", AutoSize = true });
            var adicionar = new Button { Name = "btnAdicionar", Text = "Adicionar", AutoSize = true };
            var remover = new Button { Name = "btnRemover", Text = "Remover", AutoSize = true };
            Campo("", adicionar);
            Campo("", remover);
            lvOffsets = Campo("", new ListView { Name = "lvOffsets", View = View.Details, FullRowSelect = true, Width = 300, Height = 120 });
            lvOffsets.Columns.Add("Camada", 150);
            lvOffsets.Columns.Add("Linhas", 60);
            lvOffsets.Columns.Add("Espaçamento", 80);
            adicionar.Click += (s, e) =>
            {
                if (cbLayer.Text.Trim().Length == 0) return;
                var item = new ListViewItem(cbLayer.Text.Trim() + (chkRepetir.Checked ? " (R)" : " (U)"));
                item.SubItems.Add(nrQtd.Value.ToString(CultureInfo.InvariantCulture));
                item.SubItems.Add(nrEsp.Value.ToString(CultureInfo.InvariantCulture));
                lvOffsets.Items.Add(item);
            };
            remover.Click += (s, e) =>
            {
                foreach (ListViewItem item in lvOffsets.SelectedItems) lvOffsets.Items.Remove(item);
            };
            Sair();
            AcceptButton = Botao("btnOK", "Executar", () => Executa(Executar));
        }

        private void Executar()
        {
            var offsets = new List<List<double>>();
            var tipos = new List<string>();
            foreach (ListViewItem item in lvOffsets.Items)
            {
                tipos.Add(item.Text);
                offsets.Add(new List<double> { double.Parse(item.SubItems[1].Text, CultureInfo.InvariantCulture), double.Parse(item.SubItems[2].Text, CultureInfo.InvariantCulture) });
            }
            PARALELISMO.Offset_Variavel(offsets, tipos);
        }
    }

    /// <summary>
    /// Crossings (k166ru2433): which of the nine angle classes (0-10° ... over 80°) IdentificarCruzamentos marks,
    /// whether lines of one layer count (MSMLAY "SIM"/"NÃO") and whether the point style is kept.
    /// </summary>
    public partial class CROSSING : JanelaDialogo
    {
        public static bool bFX0, bFX1, bFX2, bFX3, bFX4, bFX5, bFX6, bFX7, bFX8;
        public static bool MANTERESTILO;
        public static string MSMLAY;
        private static readonly string[] CLASSES = { "0° a 10°", "10° a 20°", "20° a 30°", "30° a 40°", "40° a 50°", "50° a 60°", "60° a 70°", "70° a 80°", "acima de 80°" };
        private readonly CheckBox[] chkFX = new CheckBox[9];
        private readonly CheckBox chkManterEstilo, chkMsmLay;

        public CROSSING() : base("Cruzamentos")
        {
            for (int i = 0; i < 9; i++)
            {
                chkFX[i] = Campo("", new CheckBox { Name = "chkFX" + i, Text = CLASSES[i], Checked = true, AutoSize = true });
            }
            chkMsmLay = Campo("", new CheckBox { Name = "chkMsmLay", Text = "Cruzamentos na mesma camada", AutoSize = true });
            chkManterEstilo = Campo("", new CheckBox { Name = "chkManterEstilo", Text = "Manter o estilo dos pontos", AutoSize = true });
            Sair();
            AcceptButton = Botao("btnOK", "Identificar", () => Executa(Identificar));
        }

        private void Identificar()
        {
            bool[] fx = chkFX.Select(c => c.Checked).ToArray();
            bFX0 = fx[0]; bFX1 = fx[1]; bFX2 = fx[2]; bFX3 = fx[3]; bFX4 = fx[4]; bFX5 = fx[5]; bFX6 = fx[6]; bFX7 = fx[7]; bFX8 = fx[8];
            MSMLAY = chkMsmLay.Checked ? "SIM" : "NÃO";
            MANTERESTILO = chkManterEstilo.Checked;
            PARALELISMO.IdentificarCruzamentos();
        }
    }

    /// <summary>
    /// Vinasse lines (K51N4464, modeless, on the curves its command selected): the largest gap and least angle at which
    /// conexao_linhas_vinhaca joins lines, and the length range it colours them by.
    /// </summary>
    public partial class VINHACA : JanelaDialogo
    {
        private readonly NumericUpDown nrMaxDis, nrMinAng, nrMaxLen, nrMinLen;

        public VINHACA() : base("Linhas de vinhaça")
        {
            nrMaxDis = Numero("nrMaxDis", "Distância máxima (m)", 30, 0, 10000, 2);
            nrMinAng = Numero("nrMinAng", "Ângulo mínimo (°)", 150, 0, 180, 1);
            nrMaxLen = Numero("nrMaxLen", "Comprimento máximo (m)", 1000, 0, 100000, 1);
            nrMinLen = Numero("nrMinLen", "Comprimento mínimo (m)", 100, 0, 100000, 1);
            Sair();
            AcceptButton = Botao("btnOK", "Conectar", () => Executa(() => PARALELISMO.conexao_linhas_vinhaca(D(nrMaxDis), D(nrMinAng), D(nrMaxLen), D(nrMinLen))));
        }
    }
}
