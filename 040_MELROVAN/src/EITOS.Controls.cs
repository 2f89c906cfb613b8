/*
 * Defines a Windows Forms dialog that works with AutoCAD drawing objects through ObjectId lists.
 * InitializeComponent builds and lays out its grid, buttons, check box and numeric inputs, and
 * wires their events to the form's handlers. Two nested classes carry values for each group and
 * each theme.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.Drawing;
using DotSpatial.Projections;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;

namespace MELROVAN
{
    public partial class EITOS : Form
    {
        private Panel panel1;
        private Button btnSair;
        private Button btnEitos;
        private DataGridView dgEitos;
        private Button btnCla;
        private Button btnEntrada;
        private GroupBox grpTemas;
        private Button btnMapCols;
        private Button btnMapEitos;
        private Button btnMapBlocos;
        private GroupBox grpOperacoes;
        private CheckBox chkLegendas;
        private Button button1;
        /// <summary>
        /// InitializeComponent sets this to a range of 0.1 to 9999, with a step of 0.1 and a start
        /// value of 10. The decimal int array { 1, 0, 0, 65536 } means 1 at scale 1, which is 0.1.
        /// </summary>
        private NumericUpDown nrMaxDist;
        /// <summary>
        /// Range is 30 to 179, with a step of 0.5 ({ 5, 0, 0, 65536 }) and a start value of 150.
        /// </summary>
        private NumericUpDown nrMinAng;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Static, so all instances of the form share these lists, and they keep their contents
        /// after the form closes.
        /// </summary>
        static List<INFOBLOCO> LINFOBLOCOS = new List<INFOBLOCO>();
        static List<int> LIDXBLOCOS = new List<int>();

        /// <summary>
        /// Fields keep these defaults until assigned; COR starts as opaque white.
        /// </summary>
        private class INFOBLOCO
        {
            public int NRO = 0;
            public int QTDLIN = 0;
            public double CMPTOT = 0.0;
            public double AREACOB = 0.0;
            public double PRODTOT = 0.0;
            public double PRODMAQ = 0.0;
            public List<ObjectId> IDSLINHAS = new List<ObjectId>();
            public ObjectId IDSTART = ObjectId.Null;
            public double NCOLHE = 1;
            public double VELMAQ = 5.0;
            public double TMANO = 1.0;
            public double TCH = 75.0;
            public string TPERCTOT = "";
            public string TMANOTOT = "";
            public string TTOTALOP = "";
            public string TPORMAQ = "";
            public System.Drawing.Color COR = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        private class INFOTEMA
        {
            public string CODIGO;
            public double ANGRAD = 0.0;
            public List<ObjectId> IDS = new List<ObjectId>();
            public Point3d PTINS = Point3d.Origin;
        }

        /// <summary>
        /// Layout is suspended and BeginInit is called before any property is set, then resumed and
        /// ended at the end, so the controls settle in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.grpOperacoes = new GroupBox();
            this.button1 = new Button();
            this.btnEntrada = new Button();
            this.btnEitos = new Button();
            this.btnCla = new Button();
            this.grpTemas = new GroupBox();
            this.chkLegendas = new CheckBox();
            this.btnMapCols = new Button();
            this.btnMapEitos = new Button();
            this.btnMapBlocos = new Button();
            this.dgEitos = new DataGridView();
            this.btnSair = new Button();
            this.nrMaxDist = new NumericUpDown();
            this.label1 = new Label();
            this.label2 = new Label();
            this.nrMinAng = new NumericUpDown();
            panel1.SuspendLayout();
            this.grpOperacoes.SuspendLayout();
            this.grpTemas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgEitos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nrMaxDist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nrMinAng).BeginInit();
            this.SuspendLayout();

            // panel1
            this.panel1.Controls.Add(this.grpOperacoes);
            this.panel1.Controls.Add(this.grpTemas);
            this.panel1.Controls.Add(this.dgEitos);
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1226, 461);
            this.panel1.TabIndex = 5;
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);

            // grpOperacoes
            this.grpOperacoes.BackColor = System.Drawing.Color.LightSlateGray;
            this.grpOperacoes.Controls.Add(this.nrMinAng);
            this.grpOperacoes.Controls.Add(this.label2);
            this.grpOperacoes.Controls.Add(this.label1);
            this.grpOperacoes.Controls.Add(this.nrMaxDist);
            this.grpOperacoes.Controls.Add(this.button1);
            this.grpOperacoes.Controls.Add(this.btnEntrada);
            this.grpOperacoes.Controls.Add(this.btnEitos);
            this.grpOperacoes.Controls.Add(this.btnCla);
            this.grpOperacoes.Location = new System.Drawing.Point(11, 337);
            this.grpOperacoes.Name = "grpOperacoes";
            this.grpOperacoes.Size = new System.Drawing.Size(621, 110);
            this.grpOperacoes.TabIndex = 11;
            this.grpOperacoes.TabStop = false;
            this.grpOperacoes.Text = "Operações";

            // button1
            this.button1.Location = new System.Drawing.Point(460, 32);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(143, 34);
            this.button1.TabIndex = 10;
            this.button1.Text = "Modificar Eitos";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);

            // btnEntrada
            this.btnEntrada.Location = new System.Drawing.Point(186, 32);
            this.btnEntrada.Name = "btnEntrada";
            this.btnEntrada.Size = new System.Drawing.Size(152, 34);
            this.btnEntrada.TabIndex = 9;
            this.btnEntrada.Text = "Alterar Entradas";
            this.btnEntrada.UseVisualStyleBackColor = true;
            this.btnEntrada.Click += new EventHandler(this.btnEntrada_Click);

            // btnEitos
            this.btnEitos.Location = new System.Drawing.Point(344, 32);
            this.btnEitos.Name = "btnEitos";
            this.btnEitos.Size = new System.Drawing.Size(110, 34);
            this.btnEitos.TabIndex = 5;
            this.btnEitos.Text = "Criar Eitos";
            this.btnEitos.UseVisualStyleBackColor = true;
            this.btnEitos.Click += new EventHandler(this.btnEitos_Click);

            // btnCla
            this.btnCla.Location = new System.Drawing.Point(16, 32);
            this.btnCla.Name = "btnCla";
            this.btnCla.Size = new System.Drawing.Size(164, 34);
            this.btnCla.TabIndex = 8;
            this.btnCla.Text = "Definir Grupos";
            this.btnCla.UseVisualStyleBackColor = true;
            this.btnCla.Click += new EventHandler(this.btnCla_Click);

            // grpTemas
            this.grpTemas.BackColor = System.Drawing.Color.LightSteelBlue;
            this.grpTemas.Controls.Add(this.chkLegendas);
            this.grpTemas.Controls.Add(this.btnMapCols);
            this.grpTemas.Controls.Add(this.btnMapEitos);
            this.grpTemas.Controls.Add(this.btnMapBlocos);
            this.grpTemas.Location = new System.Drawing.Point(638, 337);
            this.grpTemas.Name = "grpTemas";
            this.grpTemas.Size = new System.Drawing.Size(491, 110);
            this.grpTemas.TabIndex = 10;
            this.grpTemas.TabStop = false;
            this.grpTemas.Text = "Mapas Temáticos";

            // chkLegendas
            this.chkLegendas.Location = new System.Drawing.Point(14, 76);
            this.chkLegendas.Name = "chkLegendas";
            this.chkLegendas.Size = new System.Drawing.Size(462, 24);
            this.chkLegendas.TabIndex = 3;
            this.chkLegendas.Text = "Inserir legendas, se estiverem disponíveis";
            this.chkLegendas.UseVisualStyleBackColor = true;

            // btnMapCols
            this.btnMapCols.Location = new System.Drawing.Point(322, 32);
            this.btnMapCols.Name = "btnMapCols";
            this.btnMapCols.Size = new System.Drawing.Size(154, 34);
            this.btnMapCols.TabIndex = 2;
            this.btnMapCols.Text = "Colorir Eitos";
            this.btnMapCols.UseVisualStyleBackColor = true;
            this.btnMapCols.Click += new EventHandler(this.btnMapCols_Click);

            // btnMapEitos
            this.btnMapEitos.Location = new System.Drawing.Point(129, 32);
            this.btnMapEitos.Name = "btnMapEitos";
            this.btnMapEitos.Size = new System.Drawing.Size(187, 34);
            this.btnMapEitos.TabIndex = 1;
            this.btnMapEitos.Text = "Identificar Eitos";
            this.btnMapEitos.UseVisualStyleBackColor = true;
            this.btnMapEitos.Click += new EventHandler(this.btnMapEitos_Click);

            // btnMapBlocos
            this.btnMapBlocos.Location = new System.Drawing.Point(14, 32);
            this.btnMapBlocos.Name = "btnMapBlocos";
            this.btnMapBlocos.Size = new System.Drawing.Size(109, 34);
            this.btnMapBlocos.TabIndex = 0;
            this.btnMapBlocos.Text = "Grupos";
            this.btnMapBlocos.UseVisualStyleBackColor = true;
            this.btnMapBlocos.Click += new EventHandler(this.btnMapBlocos_Click);

            // dgEitos
            this.dgEitos.AllowUserToAddRows = false;
            this.dgEitos.AllowUserToDeleteRows = false;
            this.dgEitos.AllowUserToResizeColumns = false;
            this.dgEitos.AllowUserToResizeRows = false;
            DataGridViewCellStyle cellStyle1 = new DataGridViewCellStyle();
            cellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.dgEitos.AlternatingRowsDefaultCellStyle = cellStyle1;
            this.dgEitos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgEitos.Location = new System.Drawing.Point(11, 11);
            this.dgEitos.MultiSelect = false;
            this.dgEitos.Name = "dgEitos";
            this.dgEitos.RowHeadersWidth = 51;
            this.dgEitos.RowTemplate.Height = 24;
            this.dgEitos.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgEitos.Size = new System.Drawing.Size(1203, 320);
            this.dgEitos.TabIndex = 6;
            this.dgEitos.CellContentClick += new DataGridViewCellEventHandler(this.dgEitos_CellContentClick_1);
            this.dgEitos.CellValidated += new DataGridViewCellEventHandler(this.dgEitos_CellValidated);
            this.dgEitos.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgEitos_CellValidating);

            // btnSair
            this.btnSair.Location = new System.Drawing.Point(1145, 369);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(69, 57);
            this.btnSair.TabIndex = 6;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);

            // nrMaxDist
            this.nrMaxDist.DecimalPlaces = 2;
            this.nrMaxDist.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nrMaxDist.Location = new System.Drawing.Point(287, 72);
            this.nrMaxDist.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nrMaxDist.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nrMaxDist.Name = "nrMaxDist";
            this.nrMaxDist.Size = new System.Drawing.Size(95, 27);
            this.nrMaxDist.TabIndex = 11;
            this.nrMaxDist.TextAlign = HorizontalAlignment.Center;
            this.nrMaxDist.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.nrMaxDist.ValueChanged += new EventHandler(this.nrMaxDist_ValueChanged);

            // label1
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(269, 26);
            this.label1.TabIndex = 12;
            this.label1.Text = "Conectar Linhas SE distância <";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // label2
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(388, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 26);
            this.label2.TabIndex = 13;
            this.label2.Text = "e ângulo > ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // nrMinAng
            this.nrMinAng.DecimalPlaces = 2;
            this.nrMinAng.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.nrMinAng.Location = new System.Drawing.Point(508, 72);
            this.nrMinAng.Maximum = new decimal(new int[] { 179, 0, 0, 0 });
            this.nrMinAng.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nrMinAng.Name = "nrMinAng";
            this.nrMinAng.Size = new System.Drawing.Size(95, 27);
            this.nrMinAng.TabIndex = 14;
            this.nrMinAng.TextAlign = HorizontalAlignment.Center;
            this.nrMinAng.Value = new decimal(new int[] { 150, 0, 0, 0 });
            this.nrMinAng.ValueChanged += new EventHandler(this.nrMinAng_ValueChanged);

            // EITOS
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1227, 466);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "EITOS";
            this.Text = "Abertura de Eitos";
            this.Load += new EventHandler(this.EITOS_Load);
            panel1.ResumeLayout(false);
            this.grpOperacoes.ResumeLayout(false);
            this.grpTemas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgEitos).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nrMaxDist).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nrMinAng).EndInit();
            this.ResumeLayout(false);
        }
    }
}
