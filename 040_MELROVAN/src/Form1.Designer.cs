namespace MELROVAN
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.lcampos = new System.Windows.Forms.ListBox();
            this.btnGMT = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.barraCampos = new System.Windows.Forms.ProgressBar();
            this.btnIC = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnFC = new System.Windows.Forms.Button();
            this.btnQN = new System.Windows.Forms.Button();
            this.numQuebras = new System.Windows.Forms.NumericUpDown();
            this.txtFaixas = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMed = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtQtd = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nomeArq = new System.Windows.Forms.TextBox();
            this.btnEscolheArq = new System.Windows.Forms.Button();
            this.txtMessage = new System.Windows.Forms.Label();
            this.lv = new System.Windows.Forms.ListView();
            this.btnCarregar = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.paletas = new System.Windows.Forms.ComboBox();
            this.chkAjustar = new System.Windows.Forms.CheckBox();
            this.chkInverter = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.OUT_MAX = new System.Windows.Forms.TextBox();
            this.OUT_MIN = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.passoLei = new System.Windows.Forms.NumericUpDown();
            this.txtArestaMax = new System.Windows.Forms.NumericUpDown();
            this.btnFiltraDatas = new System.Windows.Forms.Button();
            this.btnDV = new System.Windows.Forms.Button();
            this.tolMais = new System.Windows.Forms.NumericUpDown();
            this.tolMenos = new System.Windows.Forms.NumericUpDown();
            this.vAlvo = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.chkFiltroTemp = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.dataDE = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.campoData = new System.Windows.Forms.ComboBox();
            this.dataATE = new System.Windows.Forms.DateTimePicker();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbInterpolado = new System.Windows.Forms.RadioButton();
            this.rbDireto = new System.Windows.Forms.RadioButton();
            this.rbConectado = new System.Windows.Forms.RadioButton();
            this.btnDis = new System.Windows.Forms.Button();
            this.btnStats = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lblGeometria = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQuebras)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passoLei)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArestaMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolMais)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolMenos)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // lcampos
            // 
            this.lcampos.FormattingEnabled = true;
            this.lcampos.ItemHeight = 21;
            this.lcampos.Location = new System.Drawing.Point(16, 46);
            this.lcampos.Margin = new System.Windows.Forms.Padding(4);
            this.lcampos.Name = "lcampos";
            this.lcampos.Size = new System.Drawing.Size(1093, 88);
            this.lcampos.TabIndex = 6;
            this.lcampos.SelectedIndexChanged += new System.EventHandler(this.lcampos_SelectedIndexChanged);
            this.lcampos.DoubleClick += new System.EventHandler(this.lcampos_SelectedIndexChanged);
            // 
            // btnGMT
            // 
            this.btnGMT.Location = new System.Drawing.Point(262, 153);
            this.btnGMT.Margin = new System.Windows.Forms.Padding(4);
            this.btnGMT.Name = "btnGMT";
            this.btnGMT.Size = new System.Drawing.Size(304, 41);
            this.btnGMT.TabIndex = 7;
            this.btnGMT.Text = "GERAR MTM";
            this.btnGMT.UseVisualStyleBackColor = true;
            this.btnGMT.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.OUT_MAX);
            this.groupBox1.Controls.Add(this.OUT_MIN);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.barraCampos);
            this.groupBox1.Controls.Add(this.btnGMT);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.lcampos);
            this.groupBox1.Location = new System.Drawing.Point(20, 593);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(1175, 365);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "3 - Escolha o campo e os parâmetros de geração do mapa";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 139);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(138, 21);
            this.label6.TabIndex = 12;
            this.label6.Text = "Comprim. vértices:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 174);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 21);
            this.label8.TabIndex = 11;
            this.label8.Text = "Cores GMT:";
            // 
            // barraCampos
            // 
            this.barraCampos.Location = new System.Drawing.Point(1112, 297);
            this.barraCampos.Margin = new System.Windows.Forms.Padding(4);
            this.barraCampos.MarqueeAnimationSpeed = 15;
            this.barraCampos.Name = "barraCampos";
            this.barraCampos.Size = new System.Drawing.Size(107, 23);
            this.barraCampos.Maximum = 15;
            this.barraCampos.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.barraCampos.TabIndex = 10;
            this.barraCampos.Visible = false;
            // 
            // btnIC
            // 
            this.btnIC.Location = new System.Drawing.Point(16, 166);
            this.btnIC.Margin = new System.Windows.Forms.Padding(4);
            this.btnIC.Name = "btnIC";
            this.btnIC.Size = new System.Drawing.Size(171, 85);
            this.btnIC.TabIndex = 4;
            this.btnIC.Text = "Intervalo Constante";
            this.btnIC.UseVisualStyleBackColor = true;
            this.btnIC.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(16, 46);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(171, 85);
            this.button2.TabIndex = 5;
            this.button2.Text = "Calcular Estatísticas";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnFC);
            this.groupBox2.Controls.Add(this.btnStats);
            this.groupBox2.Controls.Add(this.btnQN);
            this.groupBox2.Controls.Add(this.numQuebras);
            this.groupBox2.Controls.Add(this.txtFaixas);
            this.groupBox2.Controls.Add(this.btnIC);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.txtMed);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtMax);
            this.groupBox2.Controls.Add(this.txtMin);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtQtd);
            this.groupBox2.Location = new System.Drawing.Point(388, 266);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(720, 263);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "2 - Calcule estatísticas e/ou as quebras de intervalo";
            // 
            // btnFC
            // 
            this.btnFC.Location = new System.Drawing.Point(536, 166);
            this.btnFC.Margin = new System.Windows.Forms.Padding(4);
            this.btnFC.Name = "btnFC";
            this.btnFC.Size = new System.Drawing.Size(171, 85);
            this.btnFC.TabIndex = 14;
            this.btnFC.Text = "Intervalo ajustado";
            this.btnFC.UseVisualStyleBackColor = true;
            this.btnFC.Click += new System.EventHandler(this.btnFC_Click);
            // 
            // btnQN
            // 
            this.btnQN.Location = new System.Drawing.Point(336, 166);
            this.btnQN.Margin = new System.Windows.Forms.Padding(4);
            this.btnQN.Name = "btnQN";
            this.btnQN.Size = new System.Drawing.Size(171, 85);
            this.btnQN.TabIndex = 5;
            this.btnQN.Text = "Quebras Naturais";
            this.btnQN.UseVisualStyleBackColor = true;
            this.btnQN.Click += new System.EventHandler(this.btnQN_Click);
            // 
            // numQuebras
            // 
            this.numQuebras.Location = new System.Drawing.Point(339, 133);
            this.numQuebras.Margin = new System.Windows.Forms.Padding(4);
            this.numQuebras.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numQuebras.Name = "numQuebras";
            this.numQuebras.Size = new System.Drawing.Size(77, 29);
            this.numQuebras.TabIndex = 12;
            this.numQuebras.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numQuebras.ValueChanged += new System.EventHandler(this.numQuebras_ValueChanged);
            // 
            // txtFaixas
            // 
            this.txtFaixas.Location = new System.Drawing.Point(419, 133);
            this.txtFaixas.Margin = new System.Windows.Forms.Padding(4);
            this.txtFaixas.Name = "txtFaixas";
            this.txtFaixas.ReadOnly = true;
            this.txtFaixas.Size = new System.Drawing.Size(287, 29);
            this.txtFaixas.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 139);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 21);
            this.label3.TabIndex = 11;
            this.label3.Text = "Valor médio:                  ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 179);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 21);
            this.label2.TabIndex = 11;
            this.label2.Text = "Valor mínimo:";
            // 
            // txtMed
            // 
            this.txtMed.Location = new System.Drawing.Point(149, 133);
            this.txtMed.Margin = new System.Windows.Forms.Padding(4);
            this.txtMed.Name = "txtMed";
            this.txtMed.ReadOnly = true;
            this.txtMed.Size = new System.Drawing.Size(180, 29);
            this.txtMed.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 215);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 21);
            this.label1.TabIndex = 11;
            this.label1.Text = "Valor máximo:";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(149, 211);
            this.txtMax.Margin = new System.Windows.Forms.Padding(4);
            this.txtMax.Name = "txtMax";
            this.txtMax.ReadOnly = true;
            this.txtMax.Size = new System.Drawing.Size(180, 29);
            this.txtMax.TabIndex = 10;
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(149, 174);
            this.txtMin.Margin = new System.Windows.Forms.Padding(4);
            this.txtMin.Name = "txtMin";
            this.txtMin.ReadOnly = true;
            this.txtMin.Size = new System.Drawing.Size(180, 29);
            this.txtMin.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 29);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 21);
            this.label4.TabIndex = 11;
            this.label4.Text = "Valores nulos:";
            // 
            // txtQtd
            // 
            this.txtQtd.Location = new System.Drawing.Point(139, 24);
            this.txtQtd.Margin = new System.Windows.Forms.Padding(4);
            this.txtQtd.Name = "txtQtd";
            this.txtQtd.ReadOnly = true;
            this.txtQtd.Size = new System.Drawing.Size(100, 29);
            this.txtQtd.TabIndex = 10;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Location = new System.Drawing.Point(20, 16);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(1175, 259);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "1 - Escolha o arquivo de dados / simulações inerciais (.SHP) ";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.nomeArq);
            this.panel1.Controls.Add(this.btnEscolheArq);
            this.panel1.Controls.Add(this.txtMessage);
            this.panel1.Controls.Add(this.lv);
            this.panel1.Controls.Add(this.btnCarregar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 25);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1167, 230);
            this.panel1.TabIndex = 5;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // nomeArq
            // 
            this.nomeArq.Location = new System.Drawing.Point(14, 16);
            this.nomeArq.Margin = new System.Windows.Forms.Padding(4);
            this.nomeArq.Name = "nomeArq";
            this.nomeArq.ReadOnly = true;
            this.nomeArq.Size = new System.Drawing.Size(575, 29);
            this.nomeArq.TabIndex = 2;
            // 
            // btnEscolheArq
            // 
            this.btnEscolheArq.Location = new System.Drawing.Point(627, 8);
            this.btnEscolheArq.Margin = new System.Windows.Forms.Padding(4);
            this.btnEscolheArq.Name = "btnEscolheArq";
            this.btnEscolheArq.Size = new System.Drawing.Size(419, 46);
            this.btnEscolheArq.TabIndex = 3;
            this.btnEscolheArq.Text = "Selecionar .shp";
            this.btnEscolheArq.UseVisualStyleBackColor = true;
            this.btnEscolheArq.Click += new System.EventHandler(this.btnEscolheArq_Click);
            // 
            // txtMessage
            // 
            this.txtMessage.AutoSize = true;
            this.txtMessage.Location = new System.Drawing.Point(338, 83);
            this.txtMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(89, 21);
            this.txtMessage.TabIndex = 9;
            this.txtMessage.Text = "Mensagem";
            this.txtMessage.Visible = false;
            // 
            // lv
            // 
            this.lv.CheckBoxes = true;
            this.lv.GridLines = true;
            this.lv.Location = new System.Drawing.Point(14, 62);
            this.lv.Margin = new System.Windows.Forms.Padding(4);
            this.lv.Name = "lv";
            this.lv.Size = new System.Drawing.Size(1026, 150);
            this.lv.TabIndex = 8;
            this.lv.UseCompatibleStateImageBehavior = false;
            // 
            // btnCarregar
            // 
            this.btnCarregar.BackColor = System.Drawing.Color.White;
            this.btnCarregar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCarregar.Location = new System.Drawing.Point(1054, 62);
            this.btnCarregar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCarregar.Name = "btnCarregar";
            this.btnCarregar.Size = new System.Drawing.Size(102, 150);
            this.btnCarregar.TabIndex = 7;
            this.btnCarregar.Text = "CARREGAR CAMPOS";
            this.btnCarregar.UseVisualStyleBackColor = false;
            this.btnCarregar.Click += new System.EventHandler(this.btnCarregar_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "shp";
            this.openFileDialog1.Filter = "Polyline Shape Files|*.shp";
            this.openFileDialog1.Title = "Escolha o polyline.shp a carregar...";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Lucida Console", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(540, 4);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(165, 28);
            this.label5.TabIndex = 10;
            this.label5.Text = "MAPA MELROVAN";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.paletas);
            this.groupBox4.Controls.Add(this.chkAjustar);
            this.groupBox4.Controls.Add(this.chkInverter);
            this.groupBox4.Location = new System.Drawing.Point(1204, 593);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(255, 259);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "4 - Escolha a Paleta de Cores";
            // 
            // paletas
            // 
            this.paletas.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.paletas.DropDownHeight = 240;
            this.paletas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paletas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.paletas.FormattingEnabled = true;
            this.paletas.IntegralHeight = false;
            this.paletas.Location = new System.Drawing.Point(21, 33);
            this.paletas.Margin = new System.Windows.Forms.Padding(4);
            this.paletas.Name = "paletas";
            this.paletas.Size = new System.Drawing.Size(214, 24);
            this.paletas.TabIndex = 1;
            this.paletas.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.paletas_DrawItem);
            // 
            // chkAjustar
            // 
            this.chkAjustar.AutoSize = true;
            this.chkAjustar.Checked = true;
            this.chkAjustar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAjustar.Location = new System.Drawing.Point(16, 105);
            this.chkAjustar.Margin = new System.Windows.Forms.Padding(4);
            this.chkAjustar.Name = "chkAjustar";
            this.chkAjustar.Size = new System.Drawing.Size(224, 25);
            this.chkAjustar.TabIndex = 0;
            this.chkAjustar.Text = "Melhor distribução de cores";
            this.chkAjustar.UseVisualStyleBackColor = true;
            // 
            // chkInverter
            // 
            this.chkInverter.AutoSize = true;
            this.chkInverter.Location = new System.Drawing.Point(16, 72);
            this.chkInverter.Margin = new System.Windows.Forms.Padding(4);
            this.chkInverter.Name = "chkInverter";
            this.chkInverter.Size = new System.Drawing.Size(151, 25);
            this.chkInverter.TabIndex = 0;
            this.chkInverter.Text = "Inverter sentido";
            this.chkInverter.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(262, 49);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(129, 21);
            this.label9.TabIndex = 13;
            this.label9.Text = "Total de pontos:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(262, 91);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(166, 21);
            this.label10.TabIndex = 14;
            this.label10.Text = "Total de polilinhas:";
            // 
            // OUT_MAX
            // 
            this.OUT_MAX.Location = new System.Drawing.Point(436, 88);
            this.OUT_MAX.Margin = new System.Windows.Forms.Padding(4);
            this.OUT_MAX.Name = "OUT_MAX";
            this.OUT_MAX.ReadOnly = true;
            this.OUT_MAX.Size = new System.Drawing.Size(128, 29);
            this.OUT_MAX.TabIndex = 15;
            // 
            // OUT_MIN
            // 
            this.OUT_MIN.Location = new System.Drawing.Point(436, 46);
            this.OUT_MIN.Margin = new System.Windows.Forms.Padding(4);
            this.OUT_MIN.Name = "OUT_MIN";
            this.OUT_MIN.ReadOnly = true;
            this.OUT_MIN.Size = new System.Drawing.Size(128, 29);
            this.OUT_MIN.TabIndex = 16;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.passoLei);
            this.groupBox5.Controls.Add(this.txtArestaMax);
            this.groupBox5.Location = new System.Drawing.Point(372, 16);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(253, 110);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "5 - Parâmetros do mapa";
            // 
            // passoLei
            // 
            this.passoLei.Location = new System.Drawing.Point(185, 27);
            this.passoLei.Margin = new System.Windows.Forms.Padding(4);
            this.passoLei.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.passoLei.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.passoLei.Name = "passoLei";
            this.passoLei.Size = new System.Drawing.Size(52, 29);
            this.passoLei.TabIndex = 11;
            this.toolTip2.SetToolTip(this.passoLei, "Distancia entre os vértices (em metros) das polilinhas desenhadas.");
            this.passoLei.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.passoLei.ValueChanged += new System.EventHandler(this.passoLei_ValueChanged);
            // 
            // txtArestaMax
            // 
            this.txtArestaMax.Location = new System.Drawing.Point(185, 66);
            this.txtArestaMax.Margin = new System.Windows.Forms.Padding(4);
            this.txtArestaMax.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtArestaMax.Name = "txtArestaMax";
            this.txtArestaMax.Size = new System.Drawing.Size(52, 29);
            this.txtArestaMax.TabIndex = 14;
            this.toolTip1.SetToolTip(this.txtArestaMax, "Comprimento máximo das totalidades de aresta (em metros)");
            this.txtArestaMax.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.txtArestaMax.ValueChanged += new System.EventHandler(this.txtArestaMax_ValueChanged);
            // 
            // btnFiltraDatas
            // 
            this.btnFiltraDatas.BackColor = System.Drawing.SystemColors.Control;
            this.btnFiltraDatas.Location = new System.Drawing.Point(160, 139);
            this.btnFiltraDatas.Margin = new System.Windows.Forms.Padding(4);
            this.btnFiltraDatas.Name = "btnFiltraDatas";
            this.btnFiltraDatas.Size = new System.Drawing.Size(435, 46);
            this.btnFiltraDatas.TabIndex = 17;
            this.btnFiltraDatas.Text = "APLICAR FILTRO";
            this.btnFiltraDatas.UseVisualStyleBackColor = false;
            this.btnFiltraDatas.Click += new System.EventHandler(this.btnFiltraDatas_Click);
            // 
            // btnDV
            // 
            this.btnDV.Location = new System.Drawing.Point(533, 23);
            this.btnDV.Margin = new System.Windows.Forms.Padding(4);
            this.btnDV.Name = "btnDV";
            this.btnDV.Size = new System.Drawing.Size(163, 103);
            this.btnDV.TabIndex = 18;
            this.btnDV.Text = "Delimitar Velocidade";
            this.btnDV.UseVisualStyleBackColor = true;
            this.btnDV.Click += new System.EventHandler(this.btnDV_Click);
            // 
            // tolMais
            // 
            this.tolMais.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.tolMais.Location = new System.Drawing.Point(116, 54);
            this.tolMais.Margin = new System.Windows.Forms.Padding(4);
            this.tolMais.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.tolMais.Name = "tolMais";
            this.tolMais.Size = new System.Drawing.Size(58, 29);
            this.tolMais.TabIndex = 19;
            this.tolMais.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.tolMais.ValueChanged += new System.EventHandler(this.tolMais_ValueChanged);
            // 
            // tolMenos
            // 
            this.tolMenos.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.tolMenos.Location = new System.Drawing.Point(116, 91);
            this.tolMenos.Margin = new System.Windows.Forms.Padding(4);
            this.tolMenos.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.tolMenos.Name = "tolMenos";
            this.tolMenos.Size = new System.Drawing.Size(58, 29);
            this.tolMenos.TabIndex = 19;
            this.tolMenos.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.tolMenos.ValueChanged += new System.EventHandler(this.tolMenos_ValueChanged);
            // 
            // vAlvo
            // 
            this.vAlvo.Location = new System.Drawing.Point(93, 19);
            this.vAlvo.Margin = new System.Windows.Forms.Padding(4);
            this.vAlvo.Name = "vAlvo";
            this.vAlvo.Size = new System.Drawing.Size(79, 29);
            this.vAlvo.TabIndex = 20;
            this.vAlvo.TextChanged += new System.EventHandler(this.vAlvo_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(191, 97);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(23, 21);
            this.label16.TabIndex = 23;
            this.label16.Text = "%";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(191, 60);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(23, 21);
            this.label15.TabIndex = 23;
            this.label15.Text = "%";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(192, 23);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 21);
            this.label14.TabIndex = 23;
            this.label14.Text = "km/h";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 23);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(83, 21);
            this.label13.TabIndex = 23;
            this.label13.Text = "Velocidade";
            // 
            // chkFiltroTemp
            // 
            this.chkFiltroTemp.AutoSize = true;
            this.chkFiltroTemp.Location = new System.Drawing.Point(24, 148);
            this.chkFiltroTemp.Margin = new System.Windows.Forms.Padding(4);
            this.chkFiltroTemp.Name = "chkFiltroTemp";
            this.chkFiltroTemp.Size = new System.Drawing.Size(128, 25);
            this.chkFiltroTemp.TabIndex = 24;
            this.chkFiltroTemp.Text = "Filtro temporal";
            this.chkFiltroTemp.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(203, 212);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(21, 21);
            this.label11.TabIndex = 32;
            this.label11.Text = "da";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(16, 212);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(103, 21);
            this.label17.TabIndex = 32;
            this.label17.Text = "Paleta normal";
            // 
            // dataDE
            // 
            this.dataDE.Location = new System.Drawing.Point(136, 204);
            this.dataDE.Margin = new System.Windows.Forms.Padding(4);
            this.dataDE.Name = "dataDE";
            this.dataDE.ShowCheckBox = true;
            this.dataDE.Size = new System.Drawing.Size(296, 29);
            this.dataDE.TabIndex = 25;
            this.dataDE.ValueChanged += new System.EventHandler(this.dataDE_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(203, 247);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(33, 21);
            this.label12.TabIndex = 32;
            this.label12.Text = "até";
            // 
            // campoData
            // 
            this.campoData.FormattingEnabled = true;
            this.campoData.Location = new System.Drawing.Point(153, 180);
            this.campoData.Margin = new System.Windows.Forms.Padding(4);
            this.campoData.Name = "campoData";
            this.campoData.Size = new System.Drawing.Size(442, 24);
            this.campoData.TabIndex = 30;
            this.campoData.SelectedIndexChanged += new System.EventHandler(this.campoData_SelectedIndexChanged);
            // 
            // dataATE
            // 
            this.dataATE.Location = new System.Drawing.Point(248, 239);
            this.dataATE.Margin = new System.Windows.Forms.Padding(4);
            this.dataATE.Name = "dataATE";
            this.dataATE.Size = new System.Drawing.Size(335, 29);
            this.dataATE.TabIndex = 26;
            this.dataATE.ValueChanged += new System.EventHandler(this.dataATE_ValueChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbInterpolado);
            this.groupBox6.Controls.Add(this.rbDireto);
            this.groupBox6.Controls.Add(this.rbConectado);
            this.groupBox6.Location = new System.Drawing.Point(372, 135);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox6.Size = new System.Drawing.Size(253, 110);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "6 - Tipo de desenho";
            // 
            // rbInterpolado
            // 
            this.rbInterpolado.AutoSize = true;
            this.rbInterpolado.Location = new System.Drawing.Point(11, 80);
            this.rbInterpolado.Name = "rbInterpolado";
            this.rbInterpolado.Size = new System.Drawing.Size(112, 25);
            this.rbInterpolado.TabIndex = 0;
            this.rbInterpolado.Text = "radioButton1";
            this.rbInterpolado.UseVisualStyleBackColor = true;
            // 
            // rbDireto
            // 
            this.rbDireto.AutoSize = true;
            this.rbDireto.Checked = true;
            this.rbDireto.Location = new System.Drawing.Point(11, 22);
            this.rbDireto.Name = "rbDireto";
            this.rbDireto.Size = new System.Drawing.Size(112, 25);
            this.rbDireto.TabIndex = 0;
            this.rbDireto.TabStop = true;
            this.rbDireto.Text = "radioButton1";
            this.rbDireto.UseVisualStyleBackColor = true;
            // 
            // rbConectado
            // 
            this.rbConectado.AutoSize = true;
            this.rbConectado.Location = new System.Drawing.Point(11, 51);
            this.rbConectado.Name = "rbConectado";
            this.rbConectado.Size = new System.Drawing.Size(112, 25);
            this.rbConectado.TabIndex = 0;
            this.rbConectado.Text = "radioButton1";
            this.rbConectado.UseVisualStyleBackColor = true;
            // 
            // btnDis
            // 
            this.btnDis.Location = new System.Drawing.Point(24, 21);
            this.btnDis.Margin = new System.Windows.Forms.Padding(4);
            this.btnDis.Name = "btnDis";
            this.btnDis.Size = new System.Drawing.Size(501, 46);
            this.btnDis.TabIndex = 31;
            this.btnDis.Text = "DISTRIBUIÇÃO DE FREQUÊNCIAS E MAPEAMENTO ESPACIAL DE CLASSES VÁLIDAS DE VELOCIDAD" +
    "E (\"MELROVAN\"), POR VOLUME E RELEVÂNCIA.";
            this.btnDis.UseVisualStyleBackColor = true;
            this.btnDis.Visible = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lblGeometria);
            this.groupBox7.Location = new System.Drawing.Point(1204, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(255, 110);
            this.groupBox7.TabIndex = 33;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "GEOMETRIA";
            // 
            // lblGeometria
            // 
            this.lblGeometria.AutoSize = true;
            this.lblGeometria.Location = new System.Drawing.Point(12, 34);
            this.lblGeometria.Name = "lblGeometria";
            this.lblGeometria.Size = new System.Drawing.Size(290, 21);
            this.lblGeometria.TabIndex = 0;
            this.lblGeometria.Text = "(Projetada ou Geográfica) - Aviso de geometria";
            // 
            // btnStats
            // 
            this.btnStats.Location = new System.Drawing.Point(193, 46);
            this.btnStats.Margin = new System.Windows.Forms.Padding(4);
            this.btnStats.Name = "btnStats";
            this.btnStats.Size = new System.Drawing.Size(514, 85);
            this.btnStats.TabIndex = 5;
            this.btnStats.Text = "Frequência das classes de velocidade individuais (km/h) por quantidade de segment" +
    "o/aresta";
            this.btnStats.UseVisualStyleBackColor = true;
            this.btnStats.Click += new System.EventHandler(this.btnStats_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "Comprimento máximo das totalidades de arestas";
            // 
            // toolTip2
            // 
            this.toolTip2.ToolTipTitle = "Distancia entre os vértices (em metros) das polilinhas desenhadas.";
            // 
            // toolTip3
            // 
            this.toolTip3.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip3.ToolTipTitle = "Redução da área de originação dos polígonos de velocidade";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1465, 973);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.btnDis);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.dataATE);
            this.Controls.Add(this.campoData);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.dataDE);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.chkFiltroTemp);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.vAlvo);
            this.Controls.Add(this.tolMenos);
            this.Controls.Add(this.tolMais);
            this.Controls.Add(this.btnDV);
            this.Controls.Add(this.btnFiltraDatas);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQuebras)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.passoLei)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArestaMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolMais)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolMenos)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lcampos;
        private System.Windows.Forms.Button btnGMT;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtFaixas;
        private System.Windows.Forms.TextBox txtMed;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.TextBox txtQtd;
        private System.Windows.Forms.ProgressBar barraCampos;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnIC;
        private System.Windows.Forms.Button btnQN;
        private System.Windows.Forms.TextBox nomeArq;
        private System.Windows.Forms.Button btnCarregar;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnEscolheArq;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ListView lv;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown txtArestaMax;
        private System.Windows.Forms.CheckBox chkAjustar;
        private System.Windows.Forms.ComboBox paletas;
        private System.Windows.Forms.NumericUpDown passoLei;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.NumericUpDown numQuebras;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnFC;
        private System.Windows.Forms.Label txtMessage;
        private System.Windows.Forms.CheckBox chkInverter;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox OUT_MAX;
        private System.Windows.Forms.TextBox OUT_MIN;
        private System.Windows.Forms.Button btnFiltraDatas;
        private System.Windows.Forms.Button btnDV;
        private System.Windows.Forms.NumericUpDown tolMais;
        private System.Windows.Forms.NumericUpDown tolMenos;
        private System.Windows.Forms.TextBox vAlvo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chkFiltroTemp;
        private System.Windows.Forms.ComboBox campoData;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dataDE;
        private System.Windows.Forms.DateTimePicker dataATE;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbInterpolado;
        private System.Windows.Forms.RadioButton rbDireto;
        private System.Windows.Forms.RadioButton rbConectado;
        private System.Windows.Forms.Button btnDis;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label lblGeometria;
        private System.Windows.Forms.Button btnStats;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolTip toolTip3;
    }
}
