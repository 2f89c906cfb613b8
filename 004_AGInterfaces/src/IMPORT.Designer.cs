using System.Drawing;
using System.Windows.Forms;

namespace AGInterfaces
{
    partial class IMPORT
    {
        /// <summary>The display's DPI, as Control.DeviceDpi gives it (Mono's WinForms lacks that member).</summary>
        private new int DeviceDpi
        {
            get { using (var g = CreateGraphics()) return (int)System.Math.Round(g.DpiX); }
        }

        /// <summary>
        /// The dialog's controls: brands on the left of the main panel, then the folder, the
        /// coordinate system and the tree of what the folder holds; the options (generic reading
        /// options, point thinning, JD profile, organisations) in the second panel that btnExpand opens.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            statusStrip = new StatusStrip();
            lbStatus = new ToolStripStatusLabel();
            pbrImport = new ToolStripProgressBar();
            treeBrands = new TreeView();
            imageListBrands = new ImageList(components);
            btnOK = new Button();
            btnCancel = new Button();
            btnFolder = new Button();
            txtFolder = new TextBox();
            cbCoords = new ComboBox();
            btnExpand = new Button();
            splitContainer1 = new SplitContainer();
            tree = new TreeView();
            gbGeneric = new GroupBox();
            ckbWorkStatus = new CheckBox();
            ckbSubfolders = new CheckBox();
            gbOrgs = new GroupBox();
            cbxOrgs = new ComboBox();
            btnAuthOrgs = new Button();
            ckbLandmarks = new CheckBox();
            ckbAtts = new CheckBox();
            gbPercent = new GroupBox();
            txt100 = new Label(); txt90 = new Label(); txt80 = new Label(); txt70 = new Label(); txt60 = new Label();
            txt50 = new Label(); txt40 = new Label(); txt30 = new Label(); txt20 = new Label(); txt10 = new Label();
            trackBar = new TrackBar();
            lbSelect = new Label();
            cbSelect = new ComboBox();
            btnExpandFields = new Button();
            toolTip1 = new ToolTip(components);
            gbJD = new GroupBox();
            cbPerfil = new ComboBox();
            ckbPerfil = new CheckBox();
            ttPerfil = new ToolTip(components);
            btnConvert = new Button();
            ckbGenerateSHP = new CheckBox();
            ckbCvtInnerRingsRate = new CheckBox();
            btnLimpaLogin = new Button();
            ckbCoverages = new CheckBox();
            txtDistLiga = new TextBox();
            lbDistLiga = new Label();
            ckbLinesSHP = new CheckBox();
            txtCoverageWidth = new TextBox();
            lbCoverageWidth = new Label();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();

            statusStrip.Items.AddRange(new ToolStripItem[] { lbStatus, pbrImport });
            statusStrip.Name = "statusStrip";
            lbStatus.Name = "lbStatus";
            lbStatus.Spring = true;
            lbStatus.TextAlign = ContentAlignment.MiddleLeft;
            pbrImport.Name = "pbrImport";
            pbrImport.Size = new Size(150, 16);

            imageListBrands.ColorDepth = ColorDepth.Depth32Bit;
            imageListBrands.ImageSize = new Size(40, 40);

            treeBrands.Name = "treeBrands";
            treeBrands.Location = new Point(8, 8);
            treeBrands.Size = new Size(220, 470);
            treeBrands.ImageList = imageListBrands;
            treeBrands.HideSelection = false;
            treeBrands.ShowLines = false;
            treeBrands.AfterSelect += treeBrands_AfterSelect;

            btnFolder.Name = "btnFolder";
            btnFolder.Location = new Point(236, 8);
            btnFolder.Size = new Size(36, 23);
            btnFolder.Text = "...";
            btnFolder.Click += btnFolder_Click;
            txtFolder.Name = "txtFolder";
            txtFolder.Location = new Point(278, 9);
            txtFolder.Size = new Size(420, 20);
            txtFolder.ReadOnly = true;
            btnExpand.Name = "btnExpand";
            btnExpand.Location = new Point(704, 8);
            btnExpand.Size = new Size(36, 23);
            btnExpand.Text = ">>";
            btnExpand.Click += btnExpand_Click;
            cbCoords.Name = "cbCoords";
            cbCoords.Location = new Point(236, 37);
            cbCoords.Size = new Size(504, 21);
            cbCoords.DropDownStyle = ComboBoxStyle.DropDownList;
            lbSelect.Name = "lbSelect";
            lbSelect.Location = new Point(236, 67);
            lbSelect.Size = new Size(80, 20);
            cbSelect.Name = "cbSelect";
            cbSelect.Location = new Point(320, 64);
            cbSelect.Size = new Size(378, 21);
            cbSelect.SelectedIndexChanged += cbSelect_SelectedIndexChanged;
            cbSelect.KeyPress += cbSelect_KeyPress;
            btnExpandFields.Name = "btnExpandFields";
            btnExpandFields.Location = new Point(704, 63);
            btnExpandFields.Size = new Size(36, 23);
            btnExpandFields.Text = "+";
            btnExpandFields.Click += btnExpandFields_Click;
            tree.Name = "tree";
            tree.Location = new Point(236, 92);
            tree.Size = new Size(504, 386);
            tree.CheckBoxes = true;
            tree.BeforeExpand += tree_BeforeExpand;
            tree.NodeMouseClick += tree_NodeMouseClick;
            tree.AfterCheck += tree_AfterCheck;
            btnLimpaLogin.Name = "btnLimpaLogin";
            btnLimpaLogin.Location = new Point(236, 486);
            btnLimpaLogin.Size = new Size(120, 27);
            btnLimpaLogin.Visible = false;
            btnLimpaLogin.Click += btnLimpaLogin_Click;
            btnConvert.Name = "btnConvert";
            btnConvert.Location = new Point(398, 486);
            btnConvert.Size = new Size(110, 27);
            btnConvert.Enabled = false;
            btnConvert.Click += btnConvert_Click;
            btnOK.Name = "btnOK";
            btnOK.Location = new Point(514, 486);
            btnOK.Size = new Size(110, 27);
            btnOK.Click += btnOK_Click;
            btnCancel.Name = "btnCancel";
            btnCancel.Location = new Point(630, 486);
            btnCancel.Size = new Size(110, 27);
            btnCancel.Click += btnCancel_Click;

            gbGeneric.Name = "gbGeneric";
            gbGeneric.Location = new Point(8, 8);
            gbGeneric.Size = new Size(360, 250);
            int y = 20;
            foreach (var ckb in new[] { ckbWorkStatus, ckbSubfolders, ckbAtts, ckbLandmarks, ckbGenerateSHP, ckbCvtInnerRingsRate, ckbCoverages, ckbLinesSHP })
            {
                ckb.Location = new Point(10, y);
                ckb.Size = new Size(200, 22);
                gbGeneric.Controls.Add(ckb);
                y += 28;
            }
            ckbWorkStatus.Name = "ckbWorkStatus";
            ckbSubfolders.Name = "ckbSubfolders";
            ckbAtts.Name = "ckbAtts";
            ckbAtts.Checked = true;
            ckbLandmarks.Name = "ckbLandmarks";
            ckbGenerateSHP.Name = "ckbGenerateSHP";
            ckbCvtInnerRingsRate.Name = "ckbCvtInnerRingsRate";
            ckbCoverages.Name = "ckbCoverages";
            ckbLinesSHP.Name = "ckbLinesSHP";
            ckbLinesSHP.CheckedChanged += ckbLinesSHP_CheckedChanged;
            lbCoverageWidth.Name = "lbCoverageWidth";
            lbCoverageWidth.Location = new Point(215, 192);
            lbCoverageWidth.Size = new Size(80, 20);
            txtCoverageWidth.Name = "txtCoverageWidth";
            txtCoverageWidth.Location = new Point(298, 189);
            txtCoverageWidth.Size = new Size(50, 20);
            txtCoverageWidth.TextChanged += txtCoverageWidth_TextChanged;
            txtCoverageWidth.KeyPress += txtCoverageWidth_KeyPress;
            txtCoverageWidth.Leave += txtCoverageWidth_Leave;
            lbDistLiga.Name = "lbDistLiga";
            lbDistLiga.Location = new Point(215, 220);
            lbDistLiga.Size = new Size(80, 20);
            txtDistLiga.Name = "txtDistLiga";
            txtDistLiga.Location = new Point(298, 217);
            txtDistLiga.Size = new Size(50, 20);
            txtDistLiga.Text = "2.5";
            txtDistLiga.TextChanged += txtDistLiga_TextChanged;
            txtDistLiga.KeyPress += txtDistLiga_KeyPress;
            txtDistLiga.Leave += txtDistLiga_Leave;
            gbGeneric.Controls.AddRange(new Control[] { lbCoverageWidth, txtCoverageWidth, lbDistLiga, txtDistLiga });

            gbPercent.Name = "gbPercent";
            gbPercent.Location = new Point(8, 266);
            gbPercent.Size = new Size(360, 90);
            trackBar.Name = "trackBar";
            trackBar.Location = new Point(10, 20);
            trackBar.Size = new Size(340, 45);
            trackBar.Maximum = 9;
            trackBar.ValueChanged += trackBar_ValueChanged;
            gbPercent.Controls.Add(trackBar);
            var percentLabels = new[] { txt100, txt90, txt80, txt70, txt60, txt50, txt40, txt30, txt20, txt10 };
            for (int i = 0; i < percentLabels.Length; i++)
            {
                percentLabels[i].Name = "txt" + (100 - 10 * i);
                percentLabels[i].Text = (100 - 10 * i) + "%";
                percentLabels[i].Location = new Point(8 + 34 * i, 64);
                percentLabels[i].Size = new Size(34, 18);
                gbPercent.Controls.Add(percentLabels[i]);
            }

            gbJD.Name = "gbJD";
            gbJD.Location = new Point(8, 364);
            gbJD.Size = new Size(360, 55);
            ckbPerfil.Name = "ckbPerfil";
            ckbPerfil.Location = new Point(10, 22);
            ckbPerfil.Size = new Size(100, 22);
            ckbPerfil.CheckedChanged += ckbPerfil_CheckedChanged;
            cbPerfil.Name = "cbPerfil";
            cbPerfil.Location = new Point(115, 21);
            cbPerfil.Size = new Size(235, 21);
            cbPerfil.Enabled = false;
            cbPerfil.SelectedIndexChanged += cbPerfil_SelectedIndexChanged;
            gbJD.Controls.AddRange(new Control[] { ckbPerfil, cbPerfil });

            gbOrgs.Name = "gbOrgs";
            gbOrgs.Location = new Point(8, 427);
            gbOrgs.Size = new Size(360, 55);
            gbOrgs.Visible = false;
            cbxOrgs.Name = "cbxOrgs";
            cbxOrgs.Location = new Point(10, 21);
            cbxOrgs.Size = new Size(240, 21);
            cbxOrgs.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxOrgs.SelectedIndexChanged += cbxOrgs_SelectedIndexChanged;
            btnAuthOrgs.Name = "btnAuthOrgs";
            btnAuthOrgs.Location = new Point(256, 20);
            btnAuthOrgs.Size = new Size(94, 23);
            btnAuthOrgs.Click += btnAuthOrgs_Click;
            gbOrgs.Controls.AddRange(new Control[] { cbxOrgs, btnAuthOrgs });

            splitContainer1.Name = "splitContainer1";
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel2;
            splitContainer1.Panel1.Controls.AddRange(new Control[] { treeBrands, btnFolder, txtFolder, btnExpand, cbCoords, lbSelect, cbSelect, btnExpandFields, tree, btnLimpaLogin, btnConvert, btnOK, btnCancel });
            splitContainer1.Panel2.Controls.AddRange(new Control[] { gbGeneric, gbPercent, gbJD, gbOrgs });

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1248, 545);
            Controls.Add(splitContainer1);
            Controls.Add(statusStrip);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "IMPORT";
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += IMPORT_FormClosing;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
