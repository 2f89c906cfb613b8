/*
 * Shows a modeless AutoCAD dialog, opened by the xtr command, where the user picks which surface
 * objects to extract: borders, major contours or minor contours. The three choices are kept in
 * static flags, so they outlast each form instance and are loaded back into the checkboxes when
 * the form loads. Each checkbox handler updates its flag and enables Extract only while at least
 * one flag is set. Extract closes the form and then calls PARALELISMO.extrai_curvas.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using AGE;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;


using AGK_Translation_Loader;

namespace MELROVAN
{
	public class XTRACTCONTOURS : Form
	{
		public XTRACTCONTOURS()
		{
			InitializeComponent();
			// The translated texts replace the designer defaults, so they must be set after
			// InitializeComponent.
			this.Text = I18n.TXT("@XTRACTCONTOURS_XTRACTCONTOURS");
			chkBorder.Text = (I18n.TXT("@XTRACTCONTOURS_chkBorder"));
			chkMajor.Text = (I18n.TXT("@XTRACTCONTOURS_chkMajor"));
			chkMinor.Text = (I18n.TXT("@XTRACTCONTOURS_chkMinor"));
			btnCancel.Text = (I18n.TXT("@XTRACTCONTOURS_btnCancel"));
			btnExtract.Text = (I18n.TXT("@XTRACTCONTOURS_btnExtract"));

		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// These are static, so the last choice carries over to the next dialog opened with xtr in
		/// the same session.
		/// </summary>
		public static bool XMINOR = false;
		public static bool XMAJOR = false;
		public static bool XBORDER = false;

		private void chkBorder_CheckedChanged(object sender, EventArgs e)
		{
			XBORDER = chkBorder.Checked;

			// Extract is enabled only while at least one flag is true; the other handlers and Load
			// apply the same rule.
			if (XBORDER || XMAJOR || XMINOR)
			{
				btnExtract.Enabled = true;
			}
			else
			{
				btnExtract.Enabled = false;
			}
		}

		private void chkMinor_CheckedChanged(object sender, EventArgs e)
		{
			XMINOR = chkMinor.Checked;
			if (XBORDER || XMAJOR || XMINOR)
			{
				btnExtract.Enabled = true;
			}
			else
			{
				btnExtract.Enabled = false;
			}

		}

		private void chkMajor_CheckedChanged(object sender, EventArgs e)
		{
			XMAJOR = chkMajor.Checked;
			if (XBORDER || XMAJOR || XMINOR)
			{
				btnExtract.Enabled = true;
			}
			else
			{
				btnExtract.Enabled = false;
			}

		}

		[Autodesk.AutoCAD.Runtime.CommandMethod("xtr")]
		public static void extrai_curvas()
		{
			// Because the dialog is modeless, the command returns at once and the drawing stays
			// usable while the form is open.
			Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new XTRACTCONTOURS());
		}

		private void btnExtract_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Hide();
			Close();

			// Runs after the form is hidden and closed, so the dialog is off screen before
			// extraction starts.
			PARALELISMO.extrai_curvas();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Hide();
			Close();
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{

			// Escape pressed with no modifier cancels and closes the form; the key is still passed
			// on to the base handler.
			if (ModifierKeys == 0 && keyData == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			return base.ProcessDialogKey(keyData);
		}

		private void XTRACTCONTOURS_Load(object sender, EventArgs e)
		{
			// Setting Checked to a new value fires the CheckedChanged handlers, which write the
			// same value back to the flags.
			chkBorder.Checked = XBORDER;
			chkMajor.Checked = XMAJOR;
			chkMinor.Checked = XMINOR;


			if (XBORDER || XMAJOR || XMINOR)
			{
				btnExtract.Enabled = true;
			}
			else
			{
				btnExtract.Enabled = false;
			}
		}

		private System.ComponentModel.IContainer components = null;
		private Panel panel1;
		private CheckBox chkBorder;
		private CheckBox chkMajor;
		private CheckBox chkMinor;
		private Button btnCancel;
		private Button btnExtract;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.btnCancel = new Button();
			this.btnExtract = new Button();
			this.chkMajor = new CheckBox();
			this.chkMinor = new CheckBox();
			this.chkBorder = new CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnExtract);
			this.panel1.Controls.Add(this.chkMajor);
			this.panel1.Controls.Add(this.chkMinor);
			this.panel1.Controls.Add(this.chkBorder);
			this.panel1.Location = new Point(2, 2);
			this.panel1.Margin = new Padding(4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(285, 193);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new Point(163, 139);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(100, 33);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnExtract
			// 
			this.btnExtract.Location = new Point(21, 139);
			this.btnExtract.Name = "btnExtract";
			this.btnExtract.Size = new Size(136, 33);
			this.btnExtract.TabIndex = 3;
			this.btnExtract.Text = "Extract";
			this.btnExtract.UseVisualStyleBackColor = true;
			this.btnExtract.Click += new EventHandler(this.btnExtract_Click);
			// 
			// chkMajor
			// 
			this.chkMajor.AutoSize = true;
			this.chkMajor.Location = new Point(21, 95);
			this.chkMajor.Name = "chkMajor";
			this.chkMajor.Size = new Size(146, 24);
			this.chkMajor.TabIndex = 2;
			this.chkMajor.Text = "Major Contours";
			this.chkMajor.UseVisualStyleBackColor = true;
			this.chkMajor.CheckedChanged += new EventHandler(this.chkMajor_CheckedChanged);
			// 
			// chkMinor
			// 
			this.chkMinor.AutoSize = true;
			this.chkMinor.Location = new Point(21, 58);
			this.chkMinor.Name = "chkMinor";
			this.chkMinor.Size = new Size(146, 24);
			this.chkMinor.TabIndex = 1;
			this.chkMinor.Text = "Minor Contours";
			this.chkMinor.UseVisualStyleBackColor = true;
			this.chkMinor.CheckedChanged += new EventHandler(this.chkMinor_CheckedChanged);
			// 
			// chkBorder
			// 
			this.chkBorder.AutoSize = true;
			this.chkBorder.Location = new Point(21, 21);
			this.chkBorder.Name = "chkBorder";
			this.chkBorder.Size = new Size(91, 24);
			this.chkBorder.TabIndex = 0;
			this.chkBorder.Text = "Borders";
			this.chkBorder.UseVisualStyleBackColor = true;
			this.chkBorder.CheckedChanged += new EventHandler(this.chkBorder_CheckedChanged);
			// 
			// XTRACTCONTOURS
			// 
			this.AutoScaleDimensions = new SizeF(120F, 120F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ClientSize = new Size(288, 197);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(4);
			this.Name = "XTRACTCONTOURS";
			this.Text = "Extract Surface Objects";
			this.Load += new EventHandler(this.XTRACTCONTOURS_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
