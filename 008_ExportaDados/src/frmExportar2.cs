using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Teltano.IO;
using static Limpeza_Perfil_AutoCAD.Form1;
using AGK_Translation_Loader;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace ExportaDados
{
    public partial class frmExportar : Form
    {
        private IContainer components;
        private Button btnExportar;
        private Label lbPerfil;
        private TextBox txtPerfil;
        private Label lbPasta;
        private Label lbSetup;
        private ComboBox cbxSetup;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Button btnSair;
        private ProgressBar pbrExport;
        private Label label2;
        private Label label3;
        private Label label6;
        private Button btnAddFaz;
        private Button btnAddCli;
        private Button btnAddTal;
        private ComboBox cbxCliente;
        private ComboBox cbxFazenda;
        private ComboBox cbxTalhão;
        private Button btnLer;
        private TextBox txtCaminho;
        private Button btnAbrir;
        private RadioButton rdbGreenStar;
        private RadioButton rdbSDU;
        private Button btnExcTal;
        private Button btnExcCli;
        private Button btnExcFaz;
        private Label lbVersao;
        private ToolTip ttPerfil;
        private StatusStrip statusBar;
        private ToolStripStatusLabel statusBarLabel;
        private BackgroundWorker bgw;
        private Button btnStop;
        private RadioButton rdbGS2;
        private Button btnCurvas;
        private RadioButton rdbGS21800;
        private CheckBox ckbSegmenta;

        public string calledFrom = "";
        public char auxDrive = 's';

        public frmExportar()
        {
            InitializeComponent();
            this.Text = I18n.TXT("@JD_EXP_APPNAME");
            lbVersao.Text = I18n.TXT("@VERSAO") + ": " + this.ProductVersion;
            lbPasta.Text = I18n.TXT("@JD_EXP_lbPasta");
            lbPerfil.Text = I18n.TXT("@JD_EXP_lbPerfil");
            ckbSegmenta.Text = I18n.TXT("@Subdividir_Segmentos");
            btnCurvas.Text = I18n.TXT("@JD_EXP_btnCurvas");
            btnExportar.Text = I18n.TXT("@JD_EXP_btnExportar");
            btnStop.Text = I18n.TXT("@JD_EXP_btnStop");
            btnSair.Text = I18n.TXT("@JD_EXP_btnSair");
            // If no path is set, every action is disabled. Application.Exit is then requested, but
            // the constructor still goes on to list the setups.
            if (txtCaminho.Text == "")
            {
                cbxSetup.Enabled = false;
                btnLer.Enabled = false;
                btnExportar.Enabled = false;
                rdbGreenStar.Enabled = false;
                rdbGS2.Enabled = false;
                rdbGS21800.Enabled = false;
                rdbSDU.Enabled = false;
                Application.Exit();
            }
            cbxSetup.Items.Clear();
            // Each subfolder of this fixed folder becomes one setup entry, and the first one is
            // selected when any exist.
            DirectoryInfo diretorios = new DirectoryInfo("C:\\Teltano\\AgroCAD\\JDPlugin\\Setups");
            try
            {
                foreach (DirectoryInfo pasta in diretorios.GetDirectories())
                {
                    cbxSetup.Items.Add(pasta.Name);
                }
                if (cbxSetup.Items.Count > 0) cbxSetup.SelectedIndex = 0;
            }
            catch (Exception)
            {
                MessageBox.Show(I18n.TXT("@JD_EXP_NO_SETUP."));
                cbxSetup.Enabled = false;
                btnLer.Enabled = false;
                btnExportar.Enabled = false;
                rdbGreenStar.Enabled = false;
                rdbGS2.Enabled = false;
                rdbGS21800.Enabled = false;
                rdbSDU.Enabled = false;
                Application.Exit();
            }
        }

        /// <summary>
        /// Picks the first free drive letter and maps it to the folder in txtCaminho. Any earlier
        /// mapping is released first, so only one letter is held at a time and auxDrive always
        /// names the current one.
        /// </summary>
        private void montaDrive()
        {
            liberaDrive();
            List<char> auxDrive1 = new List<char>(26);
            // Codes 65 to 90 are 'A' to 'Z', giving the 26 candidate letters in order.
            for (int i = 65; i < 91; i++) auxDrive1.Add(Convert.ToChar(i));
            // Each logical drive string starts with its letter, as in "C:\", so removing disco[0]
            // leaves only unused letters. If every letter is taken, the list is empty and
            // auxDrive1[0] throws.
            foreach (string disco in Directory.GetLogicalDrives()) auxDrive1.Remove(disco[0]);
            auxDrive = auxDrive1[0];
            Subst.MapDrive(auxDrive, txtCaminho.Text);
        }

        private void liberaDrive()
        {
            Subst.UnmapDrive(auxDrive);
        }

        private static IFieldABCurveStream CreateABCurves(GS3ModelFactory factory, IField field)
        {
            var abCurveStream = factory.CreateFieldABCurveStream(field);
            var abCurves = new List<IABCurve>();

            var line1Point1 = factory.CreateSpatialPoint(-90.49276618, 41.48957970);
            var line1Point2 = factory.CreateSpatialPoint(-90.49227984, 41.49007002);

            var extent = factory.CreateMBR(41.49024408, 41.48941734, -90.49173246, -90.49331356);

            // The first arguments (73, 127, 128) are passed with their unit names to
            // CreateVariableNumber.
            var heading = CreateVariableNumber(73, "arcdeg", 36.71572876);
            var curveOffset = CreateVariableNumber(127, "cm", 0.00);
            var markOffset = CreateVariableNumber(128, "cm", 0.00);

            var abCurve1 = factory.CreateABCurve("ABCurve1", line1Point1, line1Point2, extent, heading, curveOffset, markOffset);
            abCurve1.SignalType = CreateDefinedTypeVal(1028, 5124);
            abCurve1.GeometryType = GeometryType.Polyline;
            abCurve1.NumberOfSegments = 9;
            // unit used for slope
            var unit = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            DefShapeLayerBase layer = null;
            // The same unit is passed for both arguments, and the layer built here collects every
            // shape added below. It has to exist before Slope is taken from it.
            layer = new DefPointShapeLayer(unit, unit);
            abCurve1.Slope = layer.AddSpatialValueDouble();

            CreatePoints(abCurve1, layer, _abCurveVertices, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, _abCurveVertices1, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, _abCurveVertices2, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, _abCurveVertices3, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, _abCurveVertices4, _abCurveSlopes, false);
            // Marker shapes like this one sit between the vertex groups, and their order relative
            // to the groups is kept as written.
            CreatePoints(abCurve1, layer, null, null, true);
            CreatePoints(abCurve1, layer, _abCurveVertices5, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, _abCurveVertices6, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, _abCurveVertices7, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, _abCurveVertices8, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, _abCurveVertices9, _abCurveSlopes, false);
            CreatePoints(abCurve1, layer, null, null, true);
            CreatePoints(abCurve1, layer, _abCurveVertices10, _abCurveSlopes10, false);

            // The layer is attached only after all the CreatePoints calls have filled it.
            abCurve1.ShapeLayer = (ISpatialShapeLayer)layer;

            abCurve1.TramLineAttribute = factory.CreateTramLineAttribute(5, 10);

            abCurves.Add(abCurve1);
            abCurveStream.ABCurves = abCurves;
            return abCurveStream;
        }

        /// <summary>
        /// Adds point shapes to the layer. With addExtraPointEndOfShape set, one shape gets the
        /// (-999.9, -999.9) point and vertices and slopes are not read, so they may be null.
        /// Otherwise each row of vertices, read as (x, y), becomes a shape, and slopes needs at
        /// least one entry per row.
        /// </summary>
        private static void CreatePoints(IABCurve abCurve, DefShapeLayerBase layer, double[,] vertices, double[] slopes, bool addExtraPointEndOfShape)
        {

            var point = layer.NewShape().NewPart().NewPoint();
            if (addExtraPointEndOfShape)
            {
                point.SetXY(-999.9, -999.9);
            }
            else
            {
                // vertices.Length counts every element of the 2D array, so halving it gives the
                // row count. For example, a [4,2] array has Length 8, which gives 4 points.
                for (var i = 0; i < vertices.Length / 2; ++i)
                {
                    // In a point layer a shape holds one point, so each row is a shape of its own.
                    if (i > 0) point = layer.NewShape().NewPart().NewPoint();
                    point.SetXY(vertices[i, 0], vertices[i, 1]);
                    // This sets the slope for the point just placed, so slopes[i] must line up
                    // with row i.
                    abCurve.Slope.Value = slopes[i];
                }
            }
        }

        #region Minha implementação para manter a fonte na mesma proporção para qualquer DPI do monitor

        // According to the documentation of WM_DPICHANGED
        // https://msdn.microsoft.com/en-us/library/windows/desktop/dn312083(v=vs.85).aspx
        // nobody really knows how to scale dialogs _before_ Anniversary Edition
        // (aka Version 1607, aka build 14393), i.e. in Windows 10 Threshold 1
        // Threshold 2 (Version 1511 aka Build 10586) introduced per-monitor-awareness
        // manifestation, but it still didn't care how its dialogs and controls should scale
        // so you had to do a lot of magical hacking and probably even keep track
        // of all the controls on your own.
        // 
        // The documentation also says another thing - the caption font can stay whatever it is now,
        // as long as it doesn't overlap with the window close buttons, but this approach will result
        // in having 3 different font sizes visible on the same screen at once.
        // However, a lot of apps simply change the font of the caption aswell, so the whole
        // window on-screen is affected by DPI change.
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            // only interesting for WM_DPICHANGED at its own, or in combination with WM_NCCREATE
            DPI_Per_Monitor.Check_WM_DPICHANGED_WM_NCCREATE(
                SetUserFonts,           // function to call
                m,                      // msg that arrived to DefWndProc
                this.Handle);           // handle of this form
            base.DefWndProc(ref m);     // call to mother class
        }

        // Retrieve new DPI and set it to the .Font of this form
        private void SetUserFonts(float scaleFactorX, float scaleFactorY)
        {
            // The base size is 6 pixels, scaled by the horizontal factor only. For example, a
            // factor of 1.5 gives a 9 px font.
            this.Font = new Font(this.Font.FontFamily, 6 * scaleFactorX, GraphicsUnit.Pixel);
        }

        #endregion

        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs off the UI thread, so control changes go through Invoke.
            btnStop.Invoke(new Action(() => { btnStop.Enabled = true; }));
            btnSair.Invoke(new Action(() => { btnSair.Enabled = false; }));
            BackgroundWorker worker = sender as BackgroundWorker;
            // Cancellation is checked only once, before the work starts. Any later stop is up to
            // exporta, which gets the worker.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // The argument given to RunWorkerAsync chooses the job. Only "exporta" does any work,
            // and any other value leaves the worker doing nothing.
            calledFrom = e.Argument.ToString();
            if (calledFrom == "exporta")
            {
                this.Invoke(new Action(() => { this.Cursor = Cursors.WaitCursor; }));
                exporta(worker, e);
            }
        }
        /// <summary>
        /// This runs when the worker ends, whether it finished, was cancelled or failed, and puts
        /// the controls back in their idle state. A failure is written as "0" to RETORNO.TXT and
        /// shown, as exportar does.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;
            btnStop.Enabled = false;
            btnExportar.Enabled = true;
            btnSair.Enabled = true;
            if (e.Error != null)
            {
                StreamWriter sw = new StreamWriter(_pathExport + "\\RETORNO.TXT", false);
                sw.WriteLine("0");
                sw.Close();
                MessageBox.Show("Erro durante a gravação do cartão! \n\n" + e.Error.ToString());
            }
        }

        private void CancelaBackgroundSafe()
        {
            this.Cursor = Cursors.Default;
            if (bgw.IsBusy)
            {
                bgw.CancelAsync();

                // DoEvents keeps pumping messages while waiting. This lets Invoke calls from
                // DoWork and the completed handler run, so the wait can end.
                while (bgw.IsBusy)
                    Application.DoEvents();
            }
            // The worker is disposed here, after it has stopped.
            bgw.Dispose();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // The worker is stopped before the drive is released, so a running export is never
            // left working on an unmapped letter.
            CancelaBackgroundSafe();
            liberaDrive();
            btnStop.Enabled = false;
            statusBar.Text = I18n.TXT("@JD_EXP_lbStatus_Stop");
        }
    }
}
