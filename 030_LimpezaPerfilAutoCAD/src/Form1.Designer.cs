namespace Limpeza_Perfil_AutoCAD
{
    partial class Form1
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ckbRegUser = new System.Windows.Forms.CheckBox();
            this.ckbRegInstall = new System.Windows.Forms.CheckBox();
            this.btnExecute = new System.Windows.Forms.Button();
            this.ckbFolderUser = new System.Windows.Forms.CheckBox();
            this.ckbFolderInstall = new System.Windows.Forms.CheckBox();
            this.gbPerfil = new System.Windows.Forms.GroupBox();
            this.gbInstall = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbPerfil.SuspendLayout();
            this.gbInstall.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckbRegUser
            // 
            this.ckbRegUser.AutoSize = true;
            this.ckbRegUser.Checked = true;
            this.ckbRegUser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbRegUser.Location = new System.Drawing.Point(39, 34);
            this.ckbRegUser.Name = "ckbRegUser";
            this.ckbRegUser.Size = new System.Drawing.Size(173, 22);
            this.ckbRegUser.TabIndex = 0;
            this.ckbRegUser.Text = "Registro do Windows";
            this.ckbRegUser.UseVisualStyleBackColor = true;
            // 
            // ckbRegInstall
            // 
            this.ckbRegInstall.AutoSize = true;
            this.ckbRegInstall.Location = new System.Drawing.Point(39, 75);
            this.ckbRegInstall.Name = "ckbRegInstall";
            this.ckbRegInstall.Size = new System.Drawing.Size(173, 22);
            this.ckbRegInstall.TabIndex = 1;
            this.ckbRegInstall.Text = "Registro do Windows";
            this.ckbRegInstall.UseVisualStyleBackColor = true;
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExecute.AutoSize = true;
            this.btnExecute.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnExecute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExecute.Location = new System.Drawing.Point(43, 250);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(152, 28);
            this.btnExecute.TabIndex = 2;
            this.btnExecute.Text = "Executar Limpeza";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // ckbFolderUser
            // 
            this.ckbFolderUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbFolderUser.AutoSize = true;
            this.ckbFolderUser.Location = new System.Drawing.Point(280, 34);
            this.ckbFolderUser.Name = "ckbFolderUser";
            this.ckbFolderUser.Size = new System.Drawing.Size(76, 22);
            this.ckbFolderUser.TabIndex = 1;
            this.ckbFolderUser.Text = "Pastas";
            this.ckbFolderUser.UseVisualStyleBackColor = true;
            // 
            // ckbFolderInstall
            // 
            this.ckbFolderInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbFolderInstall.AutoSize = true;
            this.ckbFolderInstall.Location = new System.Drawing.Point(280, 75);
            this.ckbFolderInstall.Name = "ckbFolderInstall";
            this.ckbFolderInstall.Size = new System.Drawing.Size(76, 22);
            this.ckbFolderInstall.TabIndex = 1;
            this.ckbFolderInstall.Text = "Pastas";
            this.ckbFolderInstall.UseVisualStyleBackColor = true;
            // 
            // gbPerfil
            // 
            this.gbPerfil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPerfil.AutoSize = true;
            this.gbPerfil.Controls.Add(this.ckbFolderUser);
            this.gbPerfil.Controls.Add(this.ckbRegUser);
            this.gbPerfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPerfil.Location = new System.Drawing.Point(12, 12);
            this.gbPerfil.Name = "gbPerfil";
            this.gbPerfil.Size = new System.Drawing.Size(402, 79);
            this.gbPerfil.TabIndex = 3;
            this.gbPerfil.TabStop = false;
            this.gbPerfil.Text = "Limpeza do Perfil do Usuário";
            // 
            // gbInstall
            // 
            this.gbInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInstall.AutoSize = true;
            this.gbInstall.Controls.Add(this.label1);
            this.gbInstall.Controls.Add(this.ckbRegInstall);
            this.gbInstall.Controls.Add(this.ckbFolderInstall);
            this.gbInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbInstall.Location = new System.Drawing.Point(12, 109);
            this.gbInstall.Name = "gbInstall";
            this.gbInstall.Size = new System.Drawing.Size(405, 120);
            this.gbInstall.TabIndex = 3;
            this.gbInstall.TabStop = false;
            this.gbInstall.Text = "Limpeza para Reinstalação";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(28, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(353, 36);
            this.label1.TabIndex = 2;
            this.label1.Text = "ATENÇÃO! Use essas opções somente após \ndesinstalar o software no Painel de Cont" +
    "role";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AutoSize = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(240, 250);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(152, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(426, 298);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.gbInstall);
            this.Controls.Add(this.gbPerfil);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Limpeza Autodesk";
            this.gbPerfil.ResumeLayout(false);
            this.gbPerfil.PerformLayout();
            this.gbInstall.ResumeLayout(false);
            this.gbInstall.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox ckbRegUser;
        private System.Windows.Forms.CheckBox ckbRegInstall;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.CheckBox ckbFolderUser;
        private System.Windows.Forms.CheckBox ckbFolderInstall;
        private System.Windows.Forms.GroupBox gbPerfil;
        private System.Windows.Forms.GroupBox gbInstall;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
    }
}
