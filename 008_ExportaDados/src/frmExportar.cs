using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using Teltano.FieldData;
using Point = Teltano.FieldData.Point;

namespace ExportaDados
{
    /// <summary>
    /// The base piece of the export form: its controls, the export job that btnExportar starts (exporta), the values the
    /// other pieces share and the AB curve that CreateABCurves writes.
    /// </summary>
    public partial class frmExportar : Form
    {
        /// <summary>The host ID the card model factories are created with (this program's).</summary>
        internal static Guid _hostID = new Guid("5f0f3c1e-8a5b-4c1d-9a57-0e1c2d3b4a60");
        /// <summary>The folder the host hands the data in (first argument) and where RETORNO.TXT tells the outcome.</summary>
        internal static string _pathExport = "";
        /// <summary>The separator of a field's code: client, farm and field (see LeCodigo).</summary>
        internal static char _separador = '#';
        /// <summary>Interior boundaries left out because their part number would pass 250.</summary>
        internal static int QtIntBoundErr;

        #region The AB curve CreateABCurves writes: eleven pieces between its A and B points, one heading a point
        static double[,] Trecho(int i)
        {
            const double ax = -90.49276618, ay = 41.48957970, bx = -90.49227984, by = 41.49007002;
            var v = new double[4, 2];
            for (int k = 0; k < 4; k++)
            {
                double t = (i * 4 + k) / 43.0;
                v[k, 0] = ax + (bx - ax) * t;
                v[k, 1] = ay + (by - ay) * t;
            }
            return v;
        }
        private static readonly double[,] _abCurveVertices = Trecho(0), _abCurveVertices1 = Trecho(1), _abCurveVertices2 = Trecho(2),
            _abCurveVertices3 = Trecho(3), _abCurveVertices4 = Trecho(4), _abCurveVertices5 = Trecho(5), _abCurveVertices6 = Trecho(6),
            _abCurveVertices7 = Trecho(7), _abCurveVertices8 = Trecho(8), _abCurveVertices9 = Trecho(9), _abCurveVertices10 = Trecho(10);
        private static readonly double[] _abCurveSlopes = { 36.71572876, 36.71572876, 36.71572876, 36.71572876 };
        private static readonly double[] _abCurveSlopes10 = { 36.71572876, 36.71572876, 36.71572876, 36.71572876 };
        #endregion

        /// <summary>
        /// The export (btnExportar → bgw): the card of the display chosen, at the mapped drive, with its setup; then each field
        /// of _pathExport: a subfolder named by the field's code (LeCodigo) or, for the files directly in _pathExport, the
        /// field chosen in the combos. Its shapefiles (longitude/latitude): LIMITE (the boundary; pieces are joined by
        /// UneLimites), LIMITE_INTERNO (interior boundaries; NOME, PASSAVEL), CABECEIRA (headlands), BANDEIRA (flags; NOME),
        /// CURVA (adaptive curves; NOME).
        /// </summary>
        private void exporta(BackgroundWorker worker, DoWorkEventArgs e)
        {
            QtIntBoundErr = 0;
            string path = auxDrive + ":\\";
            bool gs3 = false, gs2 = false, sdu = false, gs21800 = false;
            var campos = new List<(string cliente, string fazenda, string talhao, string pasta)>();
            Invoke(new Action(() =>
            {
                gs3 = rdbGreenStar.Checked; gs2 = rdbGS2.Checked; sdu = rdbSDU.Checked; gs21800 = rdbGS21800.Checked;
                campos.Add((cbxCliente.Text, cbxFazenda.Text, cbxTalhão.Text, _pathExport));
            }));
            RcdModelFactory factory = null;
            if (gs3) factory = GS3ModelFactory.Create(path, _hostID, appendStandardPath: true);
            else if (gs2) factory = GS2ModelFactory.Create(path, _hostID, appendStandardPath: true);
            else if (sdu) factory = CommandCenterModelFactory.Create(path, _hostID, appendStandardPath: true);
            else if (gs21800) factory = GS3BModelFactory.Create(path, _hostID, appendStandardPath: true);
            string subfolderJD = factory.CardPath.ToString().Substring(path.Length);
            ISetupStream setupStream = CarregaSetup(factory, DetectaSetupExistente(subfolderJD));

            foreach (var pasta in Directory.GetDirectories(_pathExport))
                if (LeCodigo(Path.GetFileName(pasta), out string c, out string f, out string t)) campos.Add((c, f, t, pasta));
            foreach (var campo in campos)
            {
                if (worker.CancellationPending) { e.Cancel = true; return; }
                var limite = Le(campo.pasta, "LIMITE");
                if (limite == null || string.IsNullOrEmpty(campo.talhao)) continue;
                CriaCFT(factory, setupStream, campo.cliente, campo.fazenda, campo.talhao, out int pos);
                IField field = setupStream.Setup.Fields[pos];

                List<Point> LPontos = (limite.Features.Count == 1 ? limite.Features[0].Coordinates : UneLimites(limite)).ToPoint();
                IMBR mbr = factory.CreateMBR(LPontos.Max(p => p.Y), LPontos.Min(p => p.Y), LPontos.Max(p => p.X), LPontos.Min(p => p.X));
                var internos = (Le(campo.pasta, "LIMITE_INTERNO")?.Features ?? Enumerable.Empty<IFeature>()).Select(x => new Boundary
                {
                    Points = x.Coordinates.ToPoint(), Name = Atributo(x, "NOME"), Passable = Atributo(x, "PASSAVEL") != "0",
                }).ToList();
                var cabeceiras = (Le(campo.pasta, "CABECEIRA")?.Features ?? Enumerable.Empty<IFeature>()).Select(x => new Headland { Points = x.Coordinates.ToPoint() }).ToList();

                IFieldImportExportStream stream = factory.CreateFieldImportExportStream(field);
                if (cabeceiras.Count > 0)
                {
                    stream.HeadlandGroups = CreateHeadlands(factory, true, 0.0, 0.0);
                    stream.Boundary = CriaBoundary(factory, field, true, mbr, LPontos, internos, cabeceiras, cabeceiras, stream.HeadlandGroups);
                }
                else
                    stream.Boundary = CriaBoundary(factory, field, false, mbr, LPontos, internos);

                var curvas = new List<ICurvedTrackLine>();
                foreach (var x in Le(campo.pasta, "CURVA")?.Features ?? Enumerable.Empty<IFeature>())
                {
                    var pontos = x.Coordinates.ToPoint();
                    var curva = factory.CreateCurvedTrackLine(mbr, factory.CreateSpatialPoint(pontos[0].X, pontos[0].Y), CreateVariableNumber(127, "cm", 0.0), CreateVariableNumber(128, "cm", 0.0));
                    curva.Name = Atributo(x, "NOME");
                    // The curve's points are offsets from its reference point (its first).
                    CriaValoresNaLinha(curva, pontos.Select(p => new Point(p.X - pontos[0].X, p.Y - pontos[0].Y, p.Z)).ToList(), worker, e);
                    curvas.Add(curva);
                }
                stream.CurvedTrackLines = curvas;

                var flags = (Le(campo.pasta, "BANDEIRA")?.Features ?? Enumerable.Empty<IFeature>())
                    .Select(x => new Flag { Name = Atributo(x, "NOME"), Point = x.Coordinates[0].ToPoint() }).ToList();
                if (flags.Count > 0)
                {
                    var namedFlags = new List<IFlag>();
                    foreach (var nome in flags.Select(x => x.Name).Distinct())
                    {
                        var flag = setupStream.Setup.FindFlag(nome);
                        // The setup's lists are copies: a list is added to by setting it.
                        if (flag == null) setupStream.Setup.Flags = new List<IFlag>(setupStream.Setup.Flags) { (flag = factory.CreateFlag(nome)) };
                        namedFlags.Add(flag);
                    }
                    setupStream.Export();
                    CreateFlagExportStream(factory, field, namedFlags, mbr, flags).Export();
                }

                exportar(factory, setupStream, stream, null);
            }
        }

        /// <summary>The shapefile NAME.shp of the folder, or null when it is not there or holds nothing.</summary>
        private static IFeatureSet Le(string pasta, string nome)
        {
            string shp = Path.Combine(pasta, nome + ".shp");
            if (!File.Exists(shp)) return null;
            IFeatureSet fs = FeatureSet.Open(shp);
            return fs.Features.Count > 0 ? fs : null;
        }

        private static string Atributo(IFeature feature, string coluna) =>
            feature.DataRow.Table.Columns.Contains(coluna) ? feature.DataRow[coluna]?.ToString() ?? "" : "";

        private void InitializeComponent()
        {
            components = new Container();
            btnExportar = new Button(); lbPerfil = new Label(); txtPerfil = new TextBox(); lbPasta = new Label(); lbSetup = new Label();
            cbxSetup = new ComboBox(); pictureBox1 = new PictureBox(); pictureBox2 = new PictureBox(); btnSair = new Button();
            pbrExport = new ProgressBar(); label2 = new Label(); label3 = new Label(); label6 = new Label(); btnAddFaz = new Button();
            btnAddCli = new Button(); btnAddTal = new Button(); cbxCliente = new ComboBox(); cbxFazenda = new ComboBox();
            cbxTalhão = new ComboBox(); btnLer = new Button(); txtCaminho = new TextBox(); btnAbrir = new Button();
            rdbGreenStar = new RadioButton(); rdbSDU = new RadioButton(); btnExcTal = new Button(); btnExcCli = new Button();
            btnExcFaz = new Button(); lbVersao = new Label(); ttPerfil = new ToolTip(components); statusBar = new StatusStrip();
            statusBarLabel = new ToolStripStatusLabel(); bgw = new BackgroundWorker(); btnStop = new Button(); rdbGS2 = new RadioButton();
            btnCurvas = new Button(); rdbGS21800 = new RadioButton(); ckbSegmenta = new CheckBox();
            SuspendLayout();

            // The card folder (the first argument's export folder) and the display kind.
            lbPasta.SetBounds(12, 12, 80, 20);
            txtCaminho.SetBounds(95, 10, 330, 20);
            txtCaminho.Text = _pathExport;
            btnAbrir.SetBounds(430, 9, 30, 22); btnAbrir.Text = "...";
            rdbGreenStar.SetBounds(95, 36, 90, 20); rdbGreenStar.Text = "GS3 2630"; rdbGreenStar.Checked = true;
            rdbGS2.SetBounds(185, 36, 90, 20); rdbGS2.Text = "GS2 2600";
            rdbGS21800.SetBounds(275, 36, 90, 20); rdbGS21800.Text = "GS2 1800";
            rdbSDU.SetBounds(365, 36, 95, 20); rdbSDU.Text = "CommandCenter";
            // The setup and the profile shown for it.
            lbSetup.SetBounds(12, 66, 80, 20); lbSetup.Text = "Setup";
            cbxSetup.SetBounds(95, 64, 250, 21); cbxSetup.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxSetup.DropDown += cbxSetup_DropDown;
            cbxSetup.DropDownClosed += cbxSetup_DropDownClosed;
            cbxSetup.SelectedValueChanged += cbxSetup_SelectedValueChanged;
            cbxSetup.TextChanged += cbxSetup_TextChanged;
            btnLer.SetBounds(350, 63, 110, 23); btnLer.Text = "OK"; btnLer.Click += btnLer_Click;
            lbPerfil.SetBounds(12, 94, 80, 20);
            txtPerfil.SetBounds(95, 92, 365, 20); txtPerfil.ReadOnly = true;
            ttPerfil.SetToolTip(txtPerfil, "Setup");
            // Client, farm and field, each with its add and delete buttons.
            int y = 124;
            foreach (var (label, text, combo, add, del) in new[] { (label2, "Cliente", cbxCliente, btnAddCli, btnExcCli),
                (label3, "Fazenda", cbxFazenda, btnAddFaz, btnExcFaz), (label6, "Talhão", cbxTalhão, btnAddTal, btnExcTal) })
            {
                label.SetBounds(12, y + 2, 80, 20); label.Text = text;
                combo.SetBounds(95, y, 250, 21); combo.DropDownStyle = ComboBoxStyle.DropDownList; combo.Enabled = false;
                add.SetBounds(350, y - 1, 53, 23); add.Text = "+"; add.Enabled = false;
                del.SetBounds(407, y - 1, 53, 23); del.Text = "-"; del.Enabled = false;
                y += 28;
            }
            cbxCliente.DropDown += cbxCliente_DropDown; cbxCliente.DropDownClosed += cbxCliente_DropDownClosed;
            cbxFazenda.DropDown += cbxFazenda_DropDown; cbxFazenda.DropDownClosed += cbxFazenda_DropDownClosed;
            cbxTalhão.DropDown += cbxTalhão_DropDown; cbxTalhão.DropDownClosed += cbxTalhão_DropDownClosed;
            btnAddCli.Click += btnAddCli_Click; btnAddFaz.Click += btnAddFaz_Click; btnAddTal.Click += btnAddTal_Click;
            ckbSegmenta.SetBounds(95, y, 250, 20);
            btnCurvas.SetBounds(350, y - 2, 110, 23);
            // Export, stop and exit, the progress and the status line.
            y += 30;
            btnExportar.SetBounds(95, y, 120, 27); btnExportar.Click += btnExportar_Click;
            btnStop.SetBounds(220, y, 120, 27); btnStop.Enabled = false; btnStop.Click += btnStop_Click;
            btnSair.SetBounds(345, y, 115, 27); btnSair.Click += btnSair_Click;
            pbrExport.SetBounds(12, y + 34, 448, 20);
            pictureBox1.SetBounds(12, 36, 20, 20); pictureBox2.SetBounds(40, 36, 20, 20);
            lbVersao.SetBounds(12, y + 58, 250, 18);
            statusBar.Items.Add(statusBarLabel);
            bgw.WorkerSupportsCancellation = true;
            bgw.WorkerReportsProgress = true;
            bgw.DoWork += bgw_DoWork;
            bgw.RunWorkerCompleted += bgw_RunWorkerCompleted;

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(472, y + 100);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { lbPasta, txtCaminho, btnAbrir, rdbGreenStar, rdbGS2, rdbGS21800, rdbSDU, lbSetup, cbxSetup,
                btnLer, lbPerfil, txtPerfil, label2, cbxCliente, btnAddCli, btnExcCli, label3, cbxFazenda, btnAddFaz, btnExcFaz, label6,
                cbxTalhão, btnAddTal, btnExcTal, ckbSegmenta, btnCurvas, btnExportar, btnStop, btnSair, pbrExport, pictureBox1,
                pictureBox2, lbVersao, statusBar });
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
