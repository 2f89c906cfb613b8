/*
 * Adds the AutoCAD command ZLOC, which opens a modeless dialog for placing or removing reference
 * lines. Step, spacing and mode are loaded from keys ZLC_01 to ZLC_03 through AGENGINE, and each
 * edit saves its key again. Adicionar closes the form and runs the PARALELISMO routine matching
 * the selected mode. Remover closes it and runs the removal routine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using AGE;

namespace MELROVAN
{
	public class ZLOC : Form
	{
		/// <summary>
		/// Used to parse stored numbers with a dot as the decimal separator whatever the user's
		/// locale.
		/// </summary>
		public static System.Globalization.CultureInfo INVARIANT = System.Globalization.CultureInfo.InvariantCulture;
		public ZLOC()
		{
			InitializeComponent();
		}
		/// <summary>
		/// ShowModelessDialog returns immediately, leaving the drawing editable while the form is
		/// open.
		/// </summary>
		[Autodesk.AutoCAD.Runtime.CommandMethod("ZLOC")]
		public static void Seleciona_Proximidade()
		{
			Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new ZLOC());
		}
		protected override bool ProcessDialogKey(Keys keyData)
		{

			// Only a bare Escape cancels and closes, and the base handler still receives the key.
			if (ModifierKeys == 0 && keyData == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			return base.ProcessDialogKey(keyData);
		}

		private void ZLOC_Load(object sender, EventArgs e)
		{
			// Setting Value to a stored number outside the box's range throws. A changed value
			// raises ValueChanged and saves the key again.
			nrStep.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("ZLC_01", "5"), INVARIANT);
			nrSpc.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("ZLC_02", "3.0"), INVARIANT);
			int index = Convert.ToInt32(AGENGINE.AGE_GETKEY("ZLC_03", "0"));

			// Unknown indexes keep the designer's default mode, Automatic.
			if (index == 0) { rbAuto.Checked = true; }
			if (index == 1) { rbManual.Checked = true; }
			if (index == 2) { rbEach.Checked = true; }
		}

		private void btnSel_Click(object sender, EventArgs e)
		{
			// Closing before PARALELISMO is called keeps the dialog off screen during the drawing
			// work.
			DialogResult = DialogResult.OK;
			Close();
			this.Hide();

			// For example, step 4 and spacing 2.5 go to Adiciona_Linhas_Ref as 4 and 2.5.
			// Individual passes 1 instead of the step box's value.
			int p1 = Convert.ToInt32(nrStep.Value);

			double p2 = Convert.ToDouble(nrSpc.Value);

			if (rbAuto.Checked) { PARALELISMO.Adiciona_Linhas_Ref(p1, p2); }
			if (rbManual.Checked) { PARALELISMO.adicionar_referencias_manuais(p1); }
			if (rbEach.Checked) { PARALELISMO.adicionar_referencias_manuais(1); }

		}

		private void btnSair_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void nrStep_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// The step is stored as a whole number. On failure the box falls back to 5, which
				// triggers another save attempt if the value changed.
				AGENGINE.AGE_SETKEY("ZLC_01", nrStep.Value.ToString("0", INVARIANT));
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

				// Two decimals are kept, so 2.25 is stored as "2.25". On failure the box falls
				// back to 3.
				AGENGINE.AGE_SETKEY("ZLC_02", nrSpc.Value.ToString("0.00", INVARIANT));
			}
			catch
			{
				nrSpc.Value = Convert.ToDecimal(3);
			}

		}

		private void button2_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
			this.Hide();
			PARALELISMO.adicionar_referencias_manuais(Convert.ToInt32(nrStep.Value));
		}

		private void button3_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
			this.Hide();
			int p1 = Convert.ToInt32(nrStep.Value);
			PARALELISMO.remover_referencias_manuais();
		}

		private void btnEach_Click(object sender, EventArgs e)
		{

		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Saves mode 0 and enables both inputs, since automatic placement uses step and spacing.
		/// </summary>
		private void rbAuto_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				AGENGINE.AGE_SETKEY("ZLC_03", "0");
			}
			catch
			{ }

			nrStep.Enabled = true;
			lblStep.Enabled = true;

			nrSpc.Enabled = true;
			lblSpc.Enabled = true;
		}

		/// <summary>
		/// Saves mode 1 and disables spacing, because Fence passes only the step.
		/// </summary>
		private void rbManual_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				AGENGINE.AGE_SETKEY("ZLC_03", "1");
			} catch { }
			nrStep.Enabled = true;
			lblStep.Enabled = true;

			nrSpc.Enabled = false;
			lblSpc.Enabled = false;
		}

		/// <summary>
		/// Saves mode 2 and disables both inputs, because Individual always uses a step of 1.
		/// </summary>
		private void rbEach_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				AGENGINE.AGE_SETKEY("ZLC_03", "2");
			}
			catch { }

			nrStep.Enabled = false;
			lblStep.Enabled = false;

			nrSpc.Enabled = false;
			lblSpc.Enabled = false;
		}

		private System.ComponentModel.IContainer components = null;
		private Panel panel1;
		private NumericUpDown nrStep;
		private Label lblStep;
		private Button btnSair;
		private Button btnSel;
		private Label lblSpc;
		private NumericUpDown nrSpc;
		private GroupBox groupBox1;
		private Button button3;
		private RadioButton rbEach;
		private RadioButton rbManual;
		private RadioButton rbAuto;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// nrStep has Minimum 2, and nrSpc has Minimum 1 with two decimals. The form has no
		/// title-bar buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.btnSair = new Button();
			this.btnSel = new Button();
			this.lblSpc = new Label();
			this.nrSpc = new NumericUpDown();
			this.lblStep = new Label();
			this.nrStep = new NumericUpDown();
			this.groupBox1 = new GroupBox();
			this.button3 = new Button();
			this.rbAuto = new RadioButton();
			this.rbManual = new RadioButton();
			this.rbEach = new RadioButton();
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
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(424, 247);
			this.panel1.TabIndex = 0;
			// 
			// btnSair
			// 
			this.btnSair.Location = new Point(328, 187);
			this.btnSair.Name = "btnSair";
			this.btnSair.Size = new Size(80, 38);
			this.btnSair.TabIndex = 5;
			this.btnSair.Text = "Sair";
			this.btnSair.UseVisualStyleBackColor = true;
			this.btnSair.Click += new EventHandler(this.btnSair_Click);
			// 
			// btnSel
			// 
			this.btnSel.Location = new Point(14, 187);
			this.btnSel.Name = "btnSel";
			this.btnSel.Size = new Size(151, 38);
			this.btnSel.TabIndex = 4;
			this.btnSel.Text = "Adicionar";
			this.btnSel.UseVisualStyleBackColor = true;
			this.btnSel.Click += new EventHandler(this.btnSel_Click);
			// 
			// lblSpc
			// 
			this.lblSpc.AutoSize = true;
			this.lblSpc.Location = new Point(21, 121);
			this.lblSpc.Name = "lblSpc";
			this.lblSpc.Size = new Size(221, 22);
			this.lblSpc.TabIndex = 3;
			this.lblSpc.Text = "Distância Entre Linhas (m)";
			// 
			// nrSpc
			// 
			this.nrSpc.DecimalPlaces = 2;
			this.nrSpc.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
			this.nrSpc.Location = new Point(274, 119);
			this.nrSpc.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nrSpc.Name = "nrSpc";
			this.nrSpc.Size = new Size(99, 28);
			this.nrSpc.TabIndex = 2;
			this.nrSpc.TextAlign = HorizontalAlignment.Center;
			this.nrSpc.Value = new decimal(new int[] { 3, 0, 0, 0 });
			this.nrSpc.ValueChanged += new EventHandler(this.nrSpc_ValueChanged);
			// 
			// lblStep
			// 
			this.lblStep.AutoSize = true;
			this.lblStep.Location = new Point(21, 87);
			this.lblStep.Name = "lblStep";
			this.lblStep.Size = new Size(216, 22);
			this.lblStep.TabIndex = 1;
			this.lblStep.Text = "Marcar uma Linha a Cada";
			// 
			// nrStep
			// 
			this.nrStep.Location = new Point(274, 85);
			this.nrStep.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
			this.nrStep.Name = "nrStep";
			this.nrStep.Size = new Size(99, 28);
			this.nrStep.TabIndex = 0;
			this.nrStep.TextAlign = HorizontalAlignment.Center;
			this.nrStep.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.nrStep.ValueChanged += new EventHandler(this.nrStep_ValueChanged);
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
			this.groupBox1.Location = new Point(14, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(394, 163);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Métodos para Adicionar Linhas";
			this.groupBox1.Enter += new EventHandler(this.groupBox1_Enter);
			// 
			// button3
			// 
			this.button3.Location = new Point(171, 187);
			this.button3.Name = "button3";
			this.button3.Size = new Size(151, 38);
			this.button3.TabIndex = 7;
			this.button3.Text = "Remover";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
			// 
			// rbAuto
			// 
			this.rbAuto.AutoSize = true;
			this.rbAuto.Checked = true;
			this.rbAuto.Location = new Point(25, 40);
			this.rbAuto.Name = "rbAuto";
			this.rbAuto.Size = new Size(120, 26);
			this.rbAuto.TabIndex = 8;
			this.rbAuto.TabStop = true;
			this.rbAuto.Text = "Automático";
			this.rbAuto.UseVisualStyleBackColor = true;
			this.rbAuto.CheckedChanged += new EventHandler(this.rbAuto_CheckedChanged);
			// 
			// rbManual
			// 
			this.rbManual.AutoSize = true;
			this.rbManual.Location = new Point(161, 40);
			this.rbManual.Name = "rbManual";
			this.rbManual.Size = new Size(81, 26);
			this.rbManual.TabIndex = 9;
			this.rbManual.Text = "Fence";
			this.rbManual.UseVisualStyleBackColor = true;
			this.rbManual.CheckedChanged += new EventHandler(this.rbManual_CheckedChanged);
			// 
			// rbEach
			// 
			this.rbEach.AutoSize = true;
			this.rbEach.Location = new Point(267, 40);
			this.rbEach.Name = "rbEach";
			this.rbEach.Size = new Size(106, 26);
			this.rbEach.TabIndex = 10;
			this.rbEach.Text = "Individual";
			this.rbEach.UseVisualStyleBackColor = true;
			this.rbEach.CheckedChanged += new EventHandler(this.rbEach_CheckedChanged);
			// 
			// ZLOC
			// 
			this.AutoScaleDimensions = new SizeF(120F, 120F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ClientSize = new Size(425, 248);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Name = "ZLOC";
			this.Text = "Linhas de Orientação (Referência)";
			this.Load += new EventHandler(this.ZLOC_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nrSpc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nrStep)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
	
}
