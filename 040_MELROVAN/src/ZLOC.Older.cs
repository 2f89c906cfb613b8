/*
 * Registers an AutoCAD command, ZLOC, that opens a modeless dialog for adding or removing
 * reference lines through PARALELISMO. On load the dialog restores step, spacing and mode from
 * keys ZLC_01, ZLC_02 and ZLC_03 through AGE.AGENGINE. Each change to those controls writes its
 * key back, so the next opening starts from the last choice. Adicionar closes the dialog and then
 * calls one PARALELISMO routine chosen by the checked mode. Remover closes it and calls the
 * removal routine.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using System.Globalization;
using System.Data.SqlClient;
using System.Data.OleDb;
using Autodesk.AutoCAD.EditorInput;
using System.Drawing;
using static MELROVAN.Classes.CSHARP_SQLITE;
using static MELROVAN.Classes.Utils;
using static MELROVAN.Classes.CONEXAO;
using static MELROVAN.Classes.AUTOCAD_UTILS;
using MELROVAN.Utilitários;

namespace MELROVAN
{
    public class ZLOC : System.Windows.Forms.Form
    {
		
		#region Ponteiros

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.NumericUpDown nrStep;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.Button btnSair;
		private System.Windows.Forms.Button btnSel;
		private System.Windows.Forms.Label lblSpc;
		private System.Windows.Forms.NumericUpDown nrSpc;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.RadioButton rbEach;
		private System.Windows.Forms.RadioButton rbManual;
		private System.Windows.Forms.RadioButton rbAuto;

        #endregion
        public ZLOC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form is shown modeless, so the command returns at once and AutoCAD stays usable
        /// while it is open.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("ZLOC")]
        public static void Seleciona_Proximidade()
        {
            ZLOC formPraca = new ZLOC();
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(formPraca);
        }
		protected override bool ProcessDialogKey(Keys keyData)
		{

			// Escape with no modifier closes the dialog as a cancel, and the key is still handed
			// to the base handler.
			if (Control.ModifierKeys == 0 && keyData == Keys.Escape)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}


			return base.ProcessDialogKey(keyData);

		}
		private void ZLOC_Load(object sender, EventArgs e)
		{

			// Stored text is parsed with the invariant culture, so "3.0" reads as three in any
			// locale. A stored value outside a box's Minimum or Maximum makes the Value setter
			// throw. A value that differs from the current one raises ValueChanged, which writes
			// the key back.
			nrStep.Value = Convert.ToDecimal(AGE.AGENGINE.AGE_GETKEY("ZLC_01", "5"), INVARIANT);
			nrSpc.Value = Convert.ToDecimal(AGE.AGENGINE.AGE_GETKEY("ZLC_02", "3.0"), INVARIANT);
			int type = Convert.ToInt32(AGE.AGENGINE.AGE_GETKEY("ZLC_03", "0"));

			// Any mode other than 0, 1 or 2 leaves the designer default, Automatic, checked.
			if (type == 0) rbAuto.Checked = true;
			if (type == 1) rbManual.Checked = true;
			if (type == 2) rbEach.Checked = true;

		}
		public static CultureInfo INVARIANT = System.Globalization.CultureInfo.InvariantCulture;

		private void btnSel_Click(object sender, EventArgs e)
		{
			// The form is closed and hidden before PARALELISMO runs, so the drawing work happens
			// with the dialog gone.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
			this.Hide();
			// Example: step 5 and spacing 3.05 reach Adiciona_Linhas_Ref as 5 and 3.05. Fence
			// passes only the step. Individual always passes 1, a value nrStep cannot hold because
			// its Minimum is 2.
			int step = Convert.ToInt32(nrStep.Value);
			double spc = Convert.ToDouble(nrSpc.Value);


			if (rbAuto.Checked) PARALELISMO.Adiciona_Linhas_Ref(step, spc);
			if (rbManual.Checked) PARALELISMO.adicionar_referencias_manuais(step);
			if (rbEach.Checked) PARALELISMO.adicionar_referencias_manuais(1);

		}

		private void btnSair_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void nrStep_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// The step is saved without decimals, for example 7 becomes "7". If saving throws,
				// the box is reset to 5, which raises ValueChanged and retries the save unless the
				// value was already 5.
				AGE.AGENGINE.AGE_SETKEY("ZLC_01", nrStep.Value.ToString("0", CultureInfo.InvariantCulture));
			}
			catch
			{
				nrStep.Value = Convert.ToDecimal(5);
			}
		}

		private void nrSpc_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Spacing is saved with two decimals, for example 3.5 becomes "3.50", the form
				// ZLOC_Load parses back.
				AGE.AGENGINE.AGE_SETKEY("ZLC_02", nrSpc.Value.ToString("0.00", CultureInfo.InvariantCulture));
			}
			catch
			{
				nrSpc.Value = Convert.ToDecimal(3.0);
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
			this.Hide();
			int step = Convert.ToInt32(nrStep.Value);
			PARALELISMO.adicionar_referencias_manuais(step);

		}

		private void button3_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close(); this.Hide();
			int step = Convert.ToInt32(nrStep.Value);
			PARALELISMO.remover_referencias_manuais();
		}

		private void btnEach_Click(object sender, EventArgs e)
		{

		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Each mode handler stores its index in ZLC_03, ignoring failures, and enables the inputs
		/// that mode uses. Automatic uses step and spacing, Fence uses step only, and Individual
		/// uses neither.
		/// </summary>
		private void rbAuto_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				AGE.AGENGINE.AGE_SETKEY("ZLC_03", "0");
			}
			catch { }

			nrStep.Enabled = true; lblStep.Enabled = true;
			nrSpc.Enabled = true; lblSpc.Enabled = true;
		}

		private void rbManual_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				AGE.AGENGINE.AGE_SETKEY("ZLC_03", "1");
			}
			catch { }

			nrStep.Enabled = true; lblStep.Enabled = true;
			nrSpc.Enabled = false; lblSpc.Enabled = false;
		}

		private void rbEach_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				AGE.AGENGINE.AGE_SETKEY("ZLC_03", "2");
			}
			catch { }

			nrStep.Enabled = false; lblStep.Enabled = false;
			nrSpc.Enabled = false; lblSpc.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// nrStep starts at 5 with Minimum 2, and nrSpc starts at 3 with Minimum 1 and two
		/// decimals. Automatic is checked. With ControlBox off there are no title-bar buttons, so
		/// Sair, the action buttons and Escape close the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSair = new System.Windows.Forms.Button();
			this.btnSel = new System.Windows.Forms.Button();
			this.lblSpc = new System.Windows.Forms.Label();
			this.nrSpc = new System.Windows.Forms.NumericUpDown();
			this.lblStep = new System.Windows.Forms.Label();
			this.nrStep = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button3 = new System.Windows.Forms.Button();
			this.rbAuto = new System.Windows.Forms.RadioButton();
			this.rbManual = new System.Windows.Forms.RadioButton();
			this.rbEach = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nrSpc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nrStep)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button3);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.btnSair);
			this.panel1.Controls.Add(this.btnSel);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(424, 247);
			this.panel1.TabIndex = 0;
			// 
			// btnSair
			// 
			this.btnSair.Location = new System.Drawing.Point(328, 187);
			this.btnSair.Name = "btnSair";
			this.btnSair.Size = new System.Drawing.Size(80, 38);
			this.btnSair.TabIndex = 5;
			this.btnSair.Text = "Sair";
			this.btnSair.UseVisualStyleBackColor = true;
			this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
			// 
			// btnSel
			// 
			this.btnSel.Location = new System.Drawing.Point(14, 187);
			this.btnSel.Name = "btnSel";
			this.btnSel.Size = new System.Drawing.Size(151, 38);
			this.btnSel.TabIndex = 4;
			this.btnSel.Text = "Adicionar";
			this.btnSel.UseVisualStyleBackColor = true;
			this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
			// 
			// lblSpc
			// 
			this.lblSpc.AutoSize = true;
			this.lblSpc.Location = new System.Drawing.Point(21, 121);
			this.lblSpc.Name = "lblSpc";
			this.lblSpc.Size = new System.Drawing.Size(221, 22);
			this.lblSpc.TabIndex = 3;
			this.lblSpc.Text = "Distância Entre Linhas (m)";
			// 
			// nrSpc
			// 
			this.nrSpc.DecimalPlaces = 2;
			this.nrSpc.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.nrSpc.Location = new System.Drawing.Point(274, 119);
			this.nrSpc.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nrSpc.Name = "nrSpc";
			this.nrSpc.Size = new System.Drawing.Size(99, 28);
			this.nrSpc.TabIndex = 2;
			this.nrSpc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nrSpc.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.nrSpc.ValueChanged += new System.EventHandler(this.nrSpc_ValueChanged);
			// 
			// lblStep
			// 
			this.lblStep.AutoSize = true;
			this.lblStep.Location = new System.Drawing.Point(21, 87);
			this.lblStep.Name = "lblStep";
			this.lblStep.Size = new System.Drawing.Size(216, 22);
			this.lblStep.TabIndex = 1;
			this.lblStep.Text = "Marcar uma Linha a Cada";
			// 
			// nrStep
			// 
			this.nrStep.Location = new System.Drawing.Point(274, 85);
			this.nrStep.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.nrStep.Name = "nrStep";
			this.nrStep.Size = new System.Drawing.Size(99, 28);
			this.nrStep.TabIndex = 0;
			this.nrStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nrStep.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nrStep.ValueChanged += new System.EventHandler(this.nrStep_ValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbEach);
			this.groupBox1.Controls.Add(this.rbManual);
			this.groupBox1.Controls.Add(this.rbAuto);
			this.groupBox1.Controls.Add(this.lblSpc);
			this.groupBox1.Controls.Add(this.lblStep);
			this.groupBox1.Controls.Add(this.nrSpc);
			this.groupBox1.Controls.Add(this.nrStep);
			this.groupBox1.Location = new System.Drawing.Point(14, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(394, 163);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Métodos para Adicionar Linhas";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(171, 187);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(151, 38);
			this.button3.TabIndex = 7;
			this.button3.Text = "Remover";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// rbAuto
			// 
			this.rbAuto.AutoSize = true;
			this.rbAuto.Checked = true;
			this.rbAuto.Location = new System.Drawing.Point(25, 40);
			this.rbAuto.Name = "rbAuto";
			this.rbAuto.Size = new System.Drawing.Size(120, 26);
			this.rbAuto.TabIndex = 8;
			this.rbAuto.TabStop = true;
			this.rbAuto.Text = "Automático";
			this.rbAuto.UseVisualStyleBackColor = true;
			this.rbAuto.CheckedChanged += new System.EventHandler(this.rbAuto_CheckedChanged);
			// 
			// rbManual
			// 
			this.rbManual.AutoSize = true;
			this.rbManual.Location = new System.Drawing.Point(161, 40);
			this.rbManual.Name = "rbManual";
			this.rbManual.Size = new System.Drawing.Size(81, 26);
			this.rbManual.TabIndex = 9;
			this.rbManual.Text = "Fence";
			this.rbManual.UseVisualStyleBackColor = true;
			this.rbManual.CheckedChanged += new System.EventHandler(this.rbManual_CheckedChanged);
			// 
			// rbEach
			// 
			this.rbEach.AutoSize = true;
			this.rbEach.Location = new System.Drawing.Point(267, 40);
			this.rbEach.Name = "rbEach";
			this.rbEach.Size = new System.Drawing.Size(106, 26);
			this.rbEach.TabIndex = 10;
			this.rbEach.Text = "Individual";
			this.rbEach.UseVisualStyleBackColor = true;
			this.rbEach.CheckedChanged += new System.EventHandler(this.rbEach_CheckedChanged);
			// 
			// ZLOC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(425, 248);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ZLOC";
			this.Text = "Linhas de Orientação (Referência)";
			this.Load += new System.EventHandler(this.ZLOC_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nrSpc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nrStep)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
