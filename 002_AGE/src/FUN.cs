/*
 * Dialog that edits two thresholds, a distance and an angle in degrees, and hands them to AGENGINE
 * through the shared AGENGINE._funRet field. On load each spin box is filled from AGE_GETKEY, and
 * every later change is written back with AGE_SETKEY. Apply stores RETURN 1 together with ANG and
 * ESP. Close or a bare Escape stores RETURN 0, so the caller can read _funRet after the dialog
 * ends.
 */
using OSGeo.OGR;
using System;
using System.Globalization;
using System.Windows.Forms;
using Teltano.FieldData;

namespace AGE
{
    public class FUN : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblDist;
        private Label lblAng;
        private NumericUpDown nrDist;
        private NumericUpDown nrAng;
        private Panel panel1;
        private PictureBox pctFun;
        private GroupBox grpCriteria;
        private Button btnApply;
        private Button btnClose;

        public static CultureInfo INVARIANT = CultureInfo.InvariantCulture;

        public FUN()
        {
            // This sets the culture for the whole UI thread, not only this form, so decimals print
            // and parse with '.'.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            InitializeComponent();
            this.Text = AGK_Translation_Loader.I18n.TXT("@GOFUN_GOFUN");
            lblDist.Text = AGK_Translation_Loader.I18n.TXT("@GOFUN_lblDist");
            lblAng.Text = AGK_Translation_Loader.I18n.TXT("@GOFUN_lblAng");
            btnApply.Text = AGK_Translation_Loader.I18n.TXT("@GOFUN_btnApply");
            btnClose.Text = AGK_Translation_Loader.I18n.TXT("@GOFUN_btnClose");
            grpCriteria.Text = AGK_Translation_Loader.I18n.TXT("@GOFUN_grpCriteria");
        }

        private void FUN_Load(object sender, EventArgs e)
        {
            pctFun.ImageLocation = @"c:\teltano\agengine\images\gofun.png";
            // The fallbacks "20" and "3" match the designer's initial values. Parsing with
            // INVARIANT expects '.' as the separator.
            nrAng.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("FUN_02", "20"), INVARIANT);
            nrDist.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("FUN_01", "3"), INVARIANT);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape with no modifier keys does the same as btnClose. The key is still passed on
            // to the base class afterwards.
            if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                AGENGINE._funRet = new FUN_RET() { RETURN = 0 };
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            return base.ProcessDialogKey(keyData);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            AGENGINE._funRet = new FUN_RET() { RETURN = 0 };
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // The decimal spin values are converted to double. ANG comes from nrAng and ESP from
            // nrDist.
            AGENGINE._funRet = new FUN_RET() { RETURN = 1, ANG = Convert.ToDouble(nrAng.Value), ESP = Convert.ToDouble(nrDist.Value) };
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void nrDist_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The value is stored with two decimals, so 3 becomes "3.00".
                AGENGINE.AGE_SETKEY("FUN_01", nrDist.Value.ToString("0.00", INVARIANT));
            }
            catch
            {
                // If storing fails, the value falls back to 3. This raises ValueChanged again and
                // re-enters this handler.
                nrDist.Value = Convert.ToDecimal(3);
            }
        }

        private void nrAng_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                AGENGINE.AGE_SETKEY("FUN_02", nrAng.Value.ToString("0.00", INVARIANT));
            }
            catch
            {
                nrAng.Value = Convert.ToDecimal(20);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblDist = new Label();
            lblAng = new Label();
            nrDist = new NumericUpDown();
            nrAng = new NumericUpDown();
            panel1 = new Panel();
            pctFun = new PictureBox();
            grpCriteria = new GroupBox();
            btnApply = new Button();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)nrDist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nrAng).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pctFun).BeginInit();
            grpCriteria.SuspendLayout();
            SuspendLayout();
            // 
            // lblDist
            // 
            lblDist.AutoSize = true;
            lblDist.Location = new System.Drawing.Point(22, 40);
            lblDist.Name = "lblDist";
            lblDist.Size = new System.Drawing.Size(137, 20);
            lblDist.TabIndex = 0;
            lblDist.Text = "D (m) menor que";
            // 
            // lblAng
            // 
            lblAng.AutoSize = true;
            lblAng.Location = new System.Drawing.Point(22, 80);
            lblAng.Name = "lblAng";
            lblAng.Size = new System.Drawing.Size(163, 20);
            lblAng.TabIndex = 1;
            lblAng.Text = "A (graus) menor que";
            // 
            // nrDist
            // 
            nrDist.DecimalPlaces = 2;
            nrDist.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nrDist.Location = new System.Drawing.Point(203, 36);
            nrDist.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            nrDist.Name = "nrDist";
            nrDist.Size = new System.Drawing.Size(112, 27);
            nrDist.TabIndex = 2;
            nrDist.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nrDist.Value = new decimal(new int[] { 3, 0, 0, 0 });
            nrDist.ValueChanged += new EventHandler(nrDist_ValueChanged);
            // 
            // nrAng
            // 
            nrAng.DecimalPlaces = 2;
            nrAng.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nrAng.Location = new System.Drawing.Point(203, 78);
            nrAng.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            nrAng.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            nrAng.Name = "nrAng";
            nrAng.Size = new System.Drawing.Size(112, 27);
            nrAng.TabIndex = 3;
            nrAng.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nrAng.Value = new decimal(new int[] { 20, 0, 0, 0 });
            nrAng.ValueChanged += new EventHandler(nrAng_ValueChanged);
            // 
            // panel1
            // 
            panel1.Controls.Add(btnApply);
            panel1.Controls.Add(pctFun);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(grpCriteria);
            panel1.Location = new System.Drawing.Point(2, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(375, 511);
            panel1.TabIndex = 4;
            // 
            // pctFun
            // 
            pctFun.Location = new System.Drawing.Point(16, 19);
            pctFun.Name = "pctFun";
            pctFun.Size = new System.Drawing.Size(340, 276);
            pctFun.SizeMode = PictureBoxSizeMode.Zoom;
            pctFun.TabIndex = 5;
            pctFun.TabStop = false;
            // 
            // grpCriteria
            // 
            grpCriteria.Controls.Add(nrAng);
            grpCriteria.Controls.Add(nrDist);
            grpCriteria.Controls.Add(lblAng);
            grpCriteria.Controls.Add(lblDist);
            grpCriteria.Location = new System.Drawing.Point(16, 313);
            grpCriteria.Name = "grpCriteria";
            grpCriteria.Size = new System.Drawing.Size(341, 129);
            grpCriteria.TabIndex = 4;
            grpCriteria.TabStop = false;
            grpCriteria.Text = "Condições para Excluir";
            // 
            // btnApply
            // 
            btnApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnApply.Location = new System.Drawing.Point(16, 455);
            btnApply.Margin = new Padding(2);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(211, 42);
            btnApply.TabIndex = 13;
            btnApply.Text = "Desenhar";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += new EventHandler(btnApply_Click);
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnClose.Location = new System.Drawing.Point(234, 455);
            btnClose.Margin = new Padding(2);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(122, 42);
            btnClose.TabIndex = 12;
            btnClose.Text = "Cancelar";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // FUN
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(377, 516);
            ControlBox = false;
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FUN";
            Text = "Exclusão de Matações muito Próximas";
            Load += new EventHandler(FUN_Load);
            ((System.ComponentModel.ISupportInitialize)nrDist).EndInit();
            ((System.ComponentModel.ISupportInitialize)nrAng).EndInit();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pctFun).EndInit();
            grpCriteria.ResumeLayout(false);
            grpCriteria.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
