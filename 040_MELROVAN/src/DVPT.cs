/*
 * Registers the AutoCAD command DVPT, which opens a modal dialog that collects a spacing value and
 * three checkbox options for inserting points. The spacing and two of the flags are saved under
 * the keys DPT_01 to DPT_03 as soon as they change, and the Load handler reads them back with
 * defaults. Apply closes the dialog and passes all four values to PARALELISMO.autolisp_dvpt, while
 * the table button runs PARALELISMO.PtsPerField instead. The limits checkbox is not stored, so it
 * starts unchecked each time and is only read on apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

namespace MELROVAN
{
    public class DVPT : Form
    {
		/// <summary>
		/// The invariant culture makes the stored spacing use a period as the decimal separator in
		/// any locale, so it parses the same way when read back.
		/// </summary>
		public static CultureInfo INVARIANT = CultureInfo.InvariantCulture;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private NumericUpDown nrSpc;
        private Label lblSpc;
        private CheckBox chkDistribuir;
        private CheckBox chkApagar;
        private Button btnSair;
        private Button btnAplicar;
        private Button btnTabela;
    private CheckBox chkLimites;

        public DVPT()
        {
            this.InitializeComponent();
            // Inicialize os componentes de texto
            this.Text = AGK_Translation_Loader.I18n.TXT("@DVPT_DVPT");
            this.lblSpc.Text = AGK_Translation_Loader.I18n.TXT("@DVPT_lblSpc");
            this.chkApagar.Text = AGK_Translation_Loader.I18n.TXT("@DVPT_chkApagar");
            this.chkDistribuir.Text = AGK_Translation_Loader.I18n.TXT("@DVPT_chkDistribuir");
            this.btnAplicar.Text = AGK_Translation_Loader.I18n.TXT("@DVPT_btnAplicar");
            this.btnSair.Text = AGK_Translation_Loader.I18n.TXT("@DVPT_btnSair");
        }

        private void btnSair_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The dialog is closed and hidden before the drawing work starts, so it is off screen
        /// while the points are inserted.
        /// </summary>
        private void btnAplicar_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
            this.Hide();
            // Decimal to double, e.g. 2.50 becomes 2.5.
            double p = Convert.ToDouble(nrSpc.Value);
            bool c = chkApagar.Checked;
            bool i = chkDistribuir.Checked;
            bool m = chkLimites.Checked;
            PARALELISMO.autolisp_dvpt(p, c, i, m);
        }

        /// <summary>
        /// Saves "1" or "0" under DPT_02, which DVPT_Load reads back with Convert.ToInt32; any
        /// storage error is swallowed so the click still works.
        /// </summary>
        private void chkApagar_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            var saveValue = "0";
            if (chkApagar.Checked) saveValue = "1";

            try
            {
                AGE.AGENGINE.AGE_SETKEY("DPT_02", saveValue);
            }
            catch
            {
            }
        }

        [Autodesk.AutoCAD.Runtime.CommandMethod("DVPT")]
        public static void Divide_Pts()
        {
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new DVPT());
        }

        /// <summary>
        /// Only a bare Escape cancels; the key is still passed to the base class for its usual
        /// dialog handling.
        /// </summary>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            if (Control.ModifierKeys == 0 && keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Setting these values fires the change handlers, which save them again, e.g. a stored "5"
        /// is rewritten as "5.00"; a stored spacing outside 0.05–99999 makes the Value setter
        /// throw.
        /// </summary>
        private void DVPT_Load(System.Object sender, System.EventArgs e)
        {
            nrSpc.Value = Convert.ToDecimal(AGE.AGENGINE.AGE_GETKEY("DPT_01", "5"), INVARIANT);
            int ci = Convert.ToInt32(AGE.AGENGINE.AGE_GETKEY("DPT_02", "0"));
            int cs = Convert.ToInt32(AGE.AGENGINE.AGE_GETKEY("DPT_03", "1"));
            if (ci == 1) chkApagar.Checked = true;
            if (cs == 1) chkDistribuir.Checked = true;
        }

        private void chkDistribuir_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            var saveValue = "0";
            if (chkDistribuir.Checked) saveValue = "1";

            try
            {
                AGE.AGENGINE.AGE_SETKEY("DPT_03", saveValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// If saving fails, the value is reset to 5, which fires this handler once more and retries
        /// the save with "5.00".
        /// </summary>
        private void nrSpc_ValueChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                AGE.AGENGINE.AGE_SETKEY("DPT_01", nrSpc.Value.ToString("0.00", INVARIANT));
            }
            catch
            {
                nrSpc.Value = Convert.ToDecimal(5);
            }
        }

        /// <summary>
        /// Closes the dialog in the same way as apply but passes none of the form's values.
        /// </summary>
        private void btnTabela_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
            this.Hide();
            PARALELISMO.PtsPerField();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The spacing control has two decimal places, steps by 0.05 from 0.05 to 99999 and starts
        /// at 5; chkLimites has no change handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnAplicar = new System.Windows.Forms.Button();
            this.chkDistribuir = new System.Windows.Forms.CheckBox();
            this.chkApagar = new System.Windows.Forms.CheckBox();
            this.nrSpc = new System.Windows.Forms.NumericUpDown();
            this.lblSpc = new System.Windows.Forms.Label();
            this.btnTabela = new System.Windows.Forms.Button();
            this.chkLimites = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrSpc)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkLimites);
            this.panel1.Controls.Add(this.btnTabela);
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Controls.Add(this.btnAplicar);
            this.panel1.Controls.Add(this.chkDistribuir);
            this.panel1.Controls.Add(this.chkApagar);
            this.panel1.Controls.Add(this.nrSpc);
            this.panel1.Controls.Add(this.lblSpc);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 229);
            this.panel1.TabIndex = 0;
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(346, 171);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(117, 39);
            this.btnSair.TabIndex = 5;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnAplicar
            // 
            this.btnAplicar.Location = new System.Drawing.Point(24, 171);
            this.btnAplicar.Name = "btnAplicar";
            this.btnAplicar.Size = new System.Drawing.Size(117, 39);
            this.btnAplicar.TabIndex = 4;
            this.btnAplicar.Text = "Aplicar";
            this.btnAplicar.UseVisualStyleBackColor = true;
            this.btnAplicar.Click += new System.EventHandler(this.btnAplicar_Click);
            // 
            // chkDistribuir
            // 
            this.chkDistribuir.AutoSize = true;
            this.chkDistribuir.Location = new System.Drawing.Point(24, 94);
            this.chkDistribuir.Name = "chkDistribuir";
            this.chkDistribuir.Size = new System.Drawing.Size(439, 26);
            this.chkDistribuir.TabIndex = 3;
            this.chkDistribuir.Text = "Ajustar a distância para distribuir o espaço residual";
            this.chkDistribuir.UseVisualStyleBackColor = true;
            this.chkDistribuir.CheckedChanged += new System.EventHandler(this.chkDistribuir_CheckedChanged);
            // 
            // chkApagar
            // 
            this.chkApagar.AutoSize = true;
            this.chkApagar.Location = new System.Drawing.Point(24, 62);
            this.chkApagar.Name = "chkApagar";
            this.chkApagar.Size = new System.Drawing.Size(249, 26);
            this.chkApagar.TabIndex = 2;
            this.chkApagar.Text = "Apagar os objetos originais";
            this.chkApagar.UseVisualStyleBackColor = true;
            this.chkApagar.CheckedChanged += new System.EventHandler(this.chkApagar_CheckedChanged);
            // 
            // nrSpc
            // 
            this.nrSpc.DecimalPlaces = 2;
            this.nrSpc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nrSpc.Location = new System.Drawing.Point(284, 21);
            this.nrSpc.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nrSpc.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nrSpc.Name = "nrSpc";
            this.nrSpc.Size = new System.Drawing.Size(120, 28);
            this.nrSpc.TabIndex = 1;
            this.nrSpc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nrSpc.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nrSpc.ValueChanged += new System.EventHandler(this.nrSpc_ValueChanged);
            // 
            // lblSpc
            // 
            this.lblSpc.AutoSize = true;
            this.lblSpc.Location = new System.Drawing.Point(20, 23);
            this.lblSpc.Name = "lblSpc";
            this.lblSpc.Size = new System.Drawing.Size(222, 22);
            this.lblSpc.TabIndex = 0;
            this.lblSpc.Text = "Distância entre Pontos (m)";
            // 
            // btnTabela
            // 
            this.btnTabela.Location = new System.Drawing.Point(147, 171);
            this.btnTabela.Name = "btnTabela";
            this.btnTabela.Size = new System.Drawing.Size(193, 39);
            this.btnTabela.TabIndex = 6;
            this.btnTabela.Text = "Inserir Tabela";
            this.btnTabela.UseVisualStyleBackColor = true;
            this.btnTabela.Click += new System.EventHandler(this.btnTabela_Click);
            // 
            // chkLimites
            // 
            this.chkLimites.AutoSize = true;
            this.chkLimites.Location = new System.Drawing.Point(24, 126);
            this.chkLimites.Name = "chkLimites";
            this.chkLimites.Size = new System.Drawing.Size(358, 26);
            this.chkLimites.TabIndex = 7;
            this.chkLimites.Text = "Somente dentro dos limites selecionados";
            this.chkLimites.UseVisualStyleBackColor = true;
            // 
            // DVPT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(488, 240);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DVPT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inserir Pontos por Espaçamento";
            this.Load += new System.EventHandler(this.DVPT_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrSpc)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
