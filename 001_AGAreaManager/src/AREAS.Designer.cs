namespace AGAreaManager
{
    partial class AREAS : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.lvBoundaries = new global::System.Windows.Forms.ListView();
            this.imListSmall = new global::System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
            this.btnCadastrar = new global::System.Windows.Forms.Button();
            this.btnSair = new global::System.Windows.Forms.Button();
            this.gbArea = new global::System.Windows.Forms.GroupBox();
            this.lbAreaComprada = new global::System.Windows.Forms.Label();
            this.lbAreaDisponivel = new global::System.Windows.Forms.Label();
            this.lbAreaTotal = new global::System.Windows.Forms.Label();
            this.lbAreaSelecionada = new global::System.Windows.Forms.Label();
            this.btnDraw = new global::System.Windows.Forms.Button();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvBoundaries
            // 
            this.lvBoundaries.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvBoundaries.HeaderStyle = global::System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvBoundaries.HideSelection = false;
            this.lvBoundaries.LargeImageList = this.imListSmall;
            this.lvBoundaries.Location = new global::System.Drawing.Point(12, 76);
            this.lvBoundaries.Name = "lvBoundaries";
            this.lvBoundaries.Size = new global::System.Drawing.Size(350, 430);
            this.lvBoundaries.SmallImageList = this.imListSmall;
            this.lvBoundaries.StateImageList = this.imListSmall;
            this.lvBoundaries.TabIndex = 0;
            this.lvBoundaries.TileSize = new global::System.Drawing.Size(320, 37);
            this.lvBoundaries.UseCompatibleStateImageBehavior = false;
            this.lvBoundaries.View = global::System.Windows.Forms.View.Tile;
            this.lvBoundaries.ItemSelectionChanged += new global::System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvBoundaries_ItemSelectionChanged);
            // 
            // imListSmall
            // 
            this.imListSmall.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imListSmall.ImageSize = new global::System.Drawing.Size(36, 36);
            this.imListSmall.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new global::System.Drawing.Point(368, 76);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new global::System.Drawing.Size(437, 430);
            this.pictureBox1.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btnCadastrar
            // 
            this.btnCadastrar.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.btnCadastrar.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.btnCadastrar.Enabled = false;
            this.btnCadastrar.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCadastrar.Location = new global::System.Drawing.Point(12, 512);
            this.btnCadastrar.Name = "btnCadastrar";
            this.btnCadastrar.Size = new global::System.Drawing.Size(260, 43);
            this.btnCadastrar.TabIndex = 2;
            this.btnCadastrar.Text = "Cadastrar Novo Limite";
            this.btnCadastrar.UseVisualStyleBackColor = true;
            this.btnCadastrar.Click += new global::System.EventHandler(this.btnCadastrar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.btnSair.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnSair.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSair.Location = new global::System.Drawing.Point(545, 512);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new global::System.Drawing.Size(260, 43);
            this.btnSair.TabIndex = 2;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new global::System.EventHandler(this.btnSair_Click);
            // 
            // gbArea
            // 
            this.gbArea.Controls.Add(this.lbAreaComprada);
            this.gbArea.Controls.Add(this.lbAreaDisponivel);
            this.gbArea.Controls.Add(this.lbAreaTotal);
            this.gbArea.Controls.Add(this.lbAreaSelecionada);
            this.gbArea.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.2F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbArea.Location = new global::System.Drawing.Point(12, 13);
            this.gbArea.Name = "gbArea";
            this.gbArea.Size = new global::System.Drawing.Size(793, 57);
            this.gbArea.TabIndex = 5;
            this.gbArea.TabStop = false;
            this.gbArea.Text = "Informações das Áreas";
            // 
            // lbAreaComprada
            // 
            this.lbAreaComprada.AutoSize = true;
            this.lbAreaComprada.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAreaComprada.Location = new global::System.Drawing.Point(604, 24);
            this.lbAreaComprada.Name = "lbAreaComprada";
            this.lbAreaComprada.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.lbAreaComprada.Size = new global::System.Drawing.Size(105, 24);
            this.lbAreaComprada.TabIndex = 7;
            this.lbAreaComprada.Text = "lbAreaCom";
            // 
            // lbAreaDisponivel
            // 
            this.lbAreaDisponivel.AutoSize = true;
            this.lbAreaDisponivel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAreaDisponivel.Location = new global::System.Drawing.Point(393, 24);
            this.lbAreaDisponivel.Name = "lbAreaDisponivel";
            this.lbAreaDisponivel.Size = new global::System.Drawing.Size(91, 24);
            this.lbAreaDisponivel.TabIndex = 6;
            this.lbAreaDisponivel.Text = "lbAreaDis";
            // 
            // lbAreaTotal
            // 
            this.lbAreaTotal.AutoSize = true;
            this.lbAreaTotal.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAreaTotal.Location = new global::System.Drawing.Point(197, 24);
            this.lbAreaTotal.Name = "lbAreaTotal";
            this.lbAreaTotal.Size = new global::System.Drawing.Size(92, 24);
            this.lbAreaTotal.TabIndex = 6;
            this.lbAreaTotal.Text = "lbAreaTot";
            // 
            // lbAreaSelecionada
            // 
            this.lbAreaSelecionada.AutoSize = true;
            this.lbAreaSelecionada.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAreaSelecionada.Location = new global::System.Drawing.Point(6, 24);
            this.lbAreaSelecionada.Name = "lbAreaSelecionada";
            this.lbAreaSelecionada.Size = new global::System.Drawing.Size(92, 24);
            this.lbAreaSelecionada.TabIndex = 5;
            this.lbAreaSelecionada.Text = "lbAreaSel";
            // 
            // btnDraw
            // 
            this.btnDraw.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.btnDraw.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.btnDraw.Enabled = false;
            this.btnDraw.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDraw.Location = new global::System.Drawing.Point(278, 512);
            this.btnDraw.Name = "btnDraw";
            this.btnDraw.Size = new global::System.Drawing.Size(260, 43);
            this.btnDraw.TabIndex = 2;
            this.btnDraw.Text = "Desenhar selecionados";
            this.btnDraw.UseVisualStyleBackColor = true;
            this.btnDraw.Click += new global::System.EventHandler(this.btnDraw_Click);
            // 
            // AREAS
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new global::System.Drawing.Size(818, 565);
            this.ControlBox = false;
            this.Controls.Add(this.gbArea);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnDraw);
            this.Controls.Add(this.btnCadastrar);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lvBoundaries);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AREAS";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CADASTRO DE LIMITES";
            this.Load += new global::System.EventHandler(this.AREAS_Load);
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbArea.ResumeLayout(false);
            this.gbArea.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private global::System.Windows.Forms.ListView lvBoundaries;
        private global::System.Windows.Forms.ImageList imListSmall;
        private global::System.Windows.Forms.PictureBox pictureBox1;
        private global::System.Windows.Forms.Button btnCadastrar;
        private global::System.Windows.Forms.Button btnSair;
        private global::System.Windows.Forms.GroupBox gbArea;
        private global::System.Windows.Forms.Label lbAreaTotal;
        private global::System.Windows.Forms.Label lbAreaSelecionada;
        private global::System.Windows.Forms.Label lbAreaDisponivel;
        private global::System.Windows.Forms.Label lbAreaComprada;
        private global::System.Windows.Forms.Button btnDraw;
    }
}
