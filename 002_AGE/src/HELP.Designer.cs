namespace AGE
{
    partial class HELP
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgHelp = new System.Windows.Forms.DataGridView();
            this.txtBusca = new System.Windows.Forms.TextBox();
            this.pctLupa = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnWNew = new System.Windows.Forms.Button();
            this.lblOrdem = new System.Windows.Forms.Label();
            this.cbOrdem = new System.Windows.Forms.ComboBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.chkTopicos = new System.Windows.Forms.CheckBox();
            this.chkComandos = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctLupa)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgHelp
            // 
            this.dgHelp.AllowUserToAddRows = false;
            this.dgHelp.AllowUserToDeleteRows = false;
            this.dgHelp.AllowUserToResizeColumns = false;
            this.dgHelp.AllowUserToResizeRows = false;
            this.dgHelp.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgHelp.BackgroundColor = System.Drawing.Color.White;
            this.dgHelp.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgHelp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgHelp.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(10);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgHelp.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgHelp.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgHelp.Location = new System.Drawing.Point(15, 64);
            this.dgHelp.Margin = new System.Windows.Forms.Padding(10);
            this.dgHelp.MultiSelect = false;
            this.dgHelp.Name = "dgHelp";
            this.dgHelp.RowHeadersVisible = false;
            this.dgHelp.RowHeadersWidth = 51;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(10);
            this.dgHelp.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgHelp.RowTemplate.Height = 24;
            this.dgHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgHelp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgHelp.Size = new System.Drawing.Size(850, 355);
            this.dgHelp.TabIndex = 0;
            this.dgHelp.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgHelp_CellContentClick);
            this.dgHelp.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgHelp_CellDoubleClick);
            this.dgHelp.MouseLeave += new System.EventHandler(this.dgHelp_MouseLeave);
            this.dgHelp.MouseHover += new System.EventHandler(this.dgHelp_MouseHover);
            // 
            // txtBusca
            // 
            this.txtBusca.BackColor = System.Drawing.Color.White;
            this.txtBusca.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBusca.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBusca.Location = new System.Drawing.Point(15, 10);
            this.txtBusca.Name = "txtBusca";
            this.txtBusca.Size = new System.Drawing.Size(317, 38);
            this.txtBusca.TabIndex = 1;
            this.txtBusca.TextChanged += new System.EventHandler(this.txtBusca_TextChanged);
            this.txtBusca.MouseLeave += new System.EventHandler(this.txtBusca_MouseLeave);
            this.txtBusca.MouseHover += new System.EventHandler(this.txtBusca_MouseHover);
            // 
            // pctLupa
            // 
            this.pctLupa.Location = new System.Drawing.Point(348, 20);
            this.pctLupa.Name = "pctLupa";
            this.pctLupa.Size = new System.Drawing.Size(20, 20);
            this.pctLupa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctLupa.TabIndex = 2;
            this.pctLupa.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnWNew);
            this.panel1.Controls.Add(this.lblOrdem);
            this.panel1.Controls.Add(this.cbOrdem);
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.chkTopicos);
            this.panel1.Controls.Add(this.chkComandos);
            this.panel1.Controls.Add(this.pctLupa);
            this.panel1.Controls.Add(this.txtBusca);
            this.panel1.Controls.Add(this.dgHelp);
            this.panel1.Location = new System.Drawing.Point(2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(882, 451);
            this.panel1.TabIndex = 3;
            this.panel1.MouseHover += new System.EventHandler(this.panel1_MouseHover);
            // 
            // btnWNew
            // 
            this.btnWNew.BackColor = System.Drawing.Color.LightBlue;
            this.btnWNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnWNew.Location = new System.Drawing.Point(530, 423);
            this.btnWNew.Margin = new System.Windows.Forms.Padding(0);
            this.btnWNew.Name = "btnWNew";
            this.btnWNew.Size = new System.Drawing.Size(141, 26);
            this.btnWNew.TabIndex = 9;
            this.btnWNew.Text = "NOVIDADES!";
            this.btnWNew.UseVisualStyleBackColor = false;
            this.btnWNew.Click += new System.EventHandler(this.btnWNew_Click);
            // 
            // lblOrdem
            // 
            this.lblOrdem.AutoSize = true;
            this.lblOrdem.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblOrdem.Location = new System.Drawing.Point(622, 10);
            this.lblOrdem.Name = "lblOrdem";
            this.lblOrdem.Size = new System.Drawing.Size(82, 16);
            this.lblOrdem.TabIndex = 8;
            this.lblOrdem.Text = "ORDENAR";
            // 
            // cbOrdem
            // 
            this.cbOrdem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrdem.FormattingEnabled = true;
            this.cbOrdem.Location = new System.Drawing.Point(619, 32);
            this.cbOrdem.Name = "cbOrdem";
            this.cbOrdem.Size = new System.Drawing.Size(141, 24);
            this.cbOrdem.TabIndex = 7;
            this.cbOrdem.SelectedIndexChanged += new System.EventHandler(this.cbOrdem_SelectedIndexChanged);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(686, 423);
            this.btnSair.Margin = new System.Windows.Forms.Padding(0);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(74, 26);
            this.btnSair.TabIndex = 6;
            this.btnSair.Text = "SAIR";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblMessage.Location = new System.Drawing.Point(27, 426);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(592, 21);
            this.lblMessage.TabIndex = 5;
            this.lblMessage.Text = "XXXXXXXXX";
            // 
            // chkTopicos
            // 
            this.chkTopicos.Checked = true;
            this.chkTopicos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTopicos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTopicos.Location = new System.Drawing.Point(506, 23);
            this.chkTopicos.Name = "chkTopicos";
            this.chkTopicos.Size = new System.Drawing.Size(109, 22);
            this.chkTopicos.TabIndex = 4;
            this.chkTopicos.Text = "Tutoriais";
            this.chkTopicos.UseVisualStyleBackColor = true;
            this.chkTopicos.CheckedChanged += new System.EventHandler(this.chkTopicos_CheckedChanged);
            // 
            // chkComandos
            // 
            this.chkComandos.Checked = true;
            this.chkComandos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkComandos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkComandos.Location = new System.Drawing.Point(393, 22);
            this.chkComandos.Name = "chkComandos";
            this.chkComandos.Size = new System.Drawing.Size(117, 22);
            this.chkComandos.TabIndex = 3;
            this.chkComandos.Text = "Comandos";
            this.chkComandos.UseVisualStyleBackColor = true;
            this.chkComandos.CheckedChanged += new System.EventHandler(this.chkComandos_CheckedChanged);
            // 
            // HELP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(887, 455);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 250);
            this.Name = "HELP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "CENTRAL DO CONHECIMENTO";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HELP_FormClosing);
            this.Load += new System.EventHandler(this.HELP_Load);
            this.Resize += new System.EventHandler(this.HELP_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctLupa)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox txtBusca;
        private System.Windows.Forms.PictureBox pctLupa;
        public System.Windows.Forms.DataGridView dgHelp;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkTopicos;
        private System.Windows.Forms.CheckBox chkComandos;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Label lblOrdem;
        private System.Windows.Forms.ComboBox cbOrdem;
        private System.Windows.Forms.Button btnWNew;
    }
}
