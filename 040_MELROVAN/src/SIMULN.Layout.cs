// SIMULN's window layout, which no piece holds: SIMULN.Curves.cs declares the controls and
// the other pieces their handlers; InitializeComponent places the controls and wires each to its handler. The
// parameters tab holds the slopes, parallels and curves groups, the statistics and the parameter files; the second
// tab the scenarios (lvCena) and the field boundary.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MELROVAN
{
    public partial class SIMULN
    {
        /// <summary>
        /// Each local helper stores the new control in its field through ref and returns it, so one
        /// AddRange entry both creates and keeps it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();

            Label Rotulo(ref Label l, string nome, string texto, int x, int y, int largura = 130)
            {
                l = new Label { Name = nome, Text = texto, Location = new Point(x, y + 3), Size = new Size(largura, 17) };
                return l;
            }
            NumericUpDown Numero(ref NumericUpDown n, string nome, int x, int y, decimal minimo, decimal maximo, int casas, decimal passo, EventHandler mudou)
            {
                n = new NumericUpDown { Name = nome, Location = new Point(x, y), Size = new Size(70, 20), DecimalPlaces = casas, Minimum = minimo, Maximum = maximo, Increment = passo };
                n.ValueChanged += mudou;
                return n;
            }
            Button Botao(ref Button b, string nome, string texto, int x, int y, int largura, EventHandler clique)
            {
                b = new Button { Name = nome, Text = texto, Location = new Point(x, y), Size = new Size(largura, 25), UseVisualStyleBackColor = true };
                b.Click += clique;
                return b;
            }

            // Slopes: longitudinal and transverse limits (%) with their pictures, the stretch ignored and the samples.
            grpDeclividade = new GroupBox { Name = "grpDeclividade", Text = "Declividade", Location = new Point(6, 6), Size = new Size(330, 150) };
            chkLong = new CheckBox { Name = "chkLong", Text = "Longitudinal", Location = new Point(10, 20), AutoSize = true };
            chkLong.CheckedChanged += chkLong_CheckedChanged;
            pctLong = new PictureBox { Name = "pctLong", Location = new Point(110, 18), Size = new Size(40, 24), SizeMode = PictureBoxSizeMode.Zoom };
            chkLat = new CheckBox { Name = "chkLat", Text = "Transversal", Location = new Point(10, 48), AutoSize = true };
            chkLat.CheckedChanged += chkLat_CheckedChanged;
            pctLat = new PictureBox { Name = "pctLat", Location = new Point(110, 46), Size = new Size(40, 24), SizeMode = PictureBoxSizeMode.Zoom };
            grpDeclividade.Controls.AddRange(new Control[]
            {
                chkLong, pctLong, Numero(ref nrLong, "nrLong", 160, 18, 0, 100, 2, 0.1m, nrLong_ValueChanged), Rotulo(ref lblpct1, "lblpct1", "%", 235, 18, 20),
                chkLat, pctLat, Numero(ref nrLat, "nrLat", 160, 46, 0, 100, 2, 0.1m, numericUpDown1_ValueChanged), Rotulo(ref lblpct2, "lblpct2", "%", 235, 46, 20),
                Rotulo(ref lblIgnorar, "lblIgnorar", "Ignorar trechos até (m)", 10, 76, 145), Numero(ref nrIgnorar, "nrIgnorar", 160, 76, 0, 1000, 2, 0.5m, nrIgnorar_ValueChanged),
                Rotulo(ref lblAmoCmp, "lblAmoCmp", "Amostras a cada (m)", 10, 100, 145), Numero(ref nrAmoLong, "nrAmoLong", 160, 100, 0.1m, 1000, 2, 1, nrAmoLong_ValueChanged),
                Rotulo(ref lblMedEixo, "lblMedEixo", "Bitola / eixo (m)", 10, 124, 145), Numero(ref nrAmoLat, "nrAmoLat", 160, 124, 0.1m, 100, 2, 0.1m, nrAmoLat_ValueChanged),
            });

            // Parallels: spacing between lines, least and largest spacing, turning radius, angle, samples.
            grpParalelas = new GroupBox { Name = "grpParalelas", Text = "Paralelas", Location = new Point(6, 160), Size = new Size(330, 170) };
            grpParalelas.Controls.AddRange(new Control[]
            {
                Rotulo(ref lblEntre, "lblEntre", "Entrelinhas (m)", 10, 20), Numero(ref nrEntre, "nrEntre", 160, 20, 0.01m, 1000, 2, 0.5m, nrEntre_ValueChanged),
                Rotulo(ref lblEspMin, "lblEspMin", "Espaçamento mínimo (m)", 10, 44, 145), Numero(ref nrEspMin, "nrEspMin", 160, 44, 0, 1000, 2, 0.5m, nrEspMin_ValueChanged),
                Rotulo(ref lblEspMax, "lblEspMax", "Espaçamento máximo (m)", 10, 68, 145), Numero(ref nrEspMax, "nrEspMax", 160, 68, 0, 1000, 2, 0.5m, nrEspMax_ValueChanged),
                Rotulo(ref lblRaioGiro, "lblRaioGiro", "Raio de giro (m)", 10, 92), Numero(ref nrRaioGiro, "nrRaioGiro", 160, 92, 0, 1000, 2, 0.1m, nrRaioGiro_ValueChanged),
                Rotulo(ref lblAngInc, "lblAngInc", "Ângulo mínimo (°)", 10, 116), Numero(ref nrAngInc, "nrAngInc", 160, 116, 0, 180, 1, 1, nrAngInc_ValueChanged),
                Rotulo(ref lblAmostras, "lblAmostras", "Amostras (m)", 10, 140), Numero(ref nrAmostra, "nrAmostra", 160, 140, 0.1m, 10000, 1, 1, nrAmostra_ValueChanged),
            });

            // Curves: the curve picked (or changed), straight lines at an angle, a chosen angle, arbitrary lines, terraces.
            grpCurvas = new GroupBox { Name = "grpCurvas", Text = "Curvas", Location = new Point(6, 334), Size = new Size(330, 110) };
            grpCurvas.Controls.AddRange(new Control[]
            {
                Botao(ref btnEsCrv, "btnEsCrv", "Terraços", 10, 20, 100, btnEsCrv_Click),
                Botao(ref btnTrocaPT, "btnTrocaPT", "Trocar ponto", 115, 20, 100, button1_Click),
                Botao(ref btnArb, "btnArb", "Arbitrária", 220, 20, 100, btnArb_Click),
                Botao(ref btnRetas, "btnRetas", "Retas", 10, 50, 100, btnRetas_Click),
                Numero(ref nrgraus, "nrgraus", 115, 52, -0.5m, 180, 1, 0.5m, nrgraus_ValueChanged), Rotulo(ref lblgraus, "lblgraus", "graus", 190, 52, 40),
                Botao(ref btnSelAng, "btnSelAng", "Ângulo", 220, 50, 100, btnSelAng_Click),
                Botao(ref btnExtract, "btnExtract", "Extrair", 10, 80, 100, button1_Click_2),
                Botao(ref btnLimpar, "btnLimpar", "Limpar", 115, 80, 100, btnLimpar_Click),
            });

            // Statistics of the lines drawn (PreencheStats).
            grpStats = new GroupBox { Name = "grpStats", Text = "Estatísticas", Location = new Point(342, 6), Size = new Size(260, 230) };
            grpStats.Controls.AddRange(new Control[]
            {
                Rotulo(ref lblTitQtd, "lblTitQtd", "Quantidade", 10, 18, 240), Rotulo(ref lblQtd, "lblQtd", "0 linhas", 20, 36, 230),
                Rotulo(ref lblTitCmp, "lblTitCmp", "Comprimento", 10, 56, 240), Rotulo(ref lblCmpTot, "lblCmpTot", "", 20, 74, 230), Rotulo(ref lblCmpMed, "lblCmpMed", "", 20, 92, 230),
                Rotulo(ref lblTitLong, "lblTitLong", "Declividade longitudinal", 10, 112, 240), Rotulo(ref lblLongAlta, "lblLongAlta", "", 20, 130, 230), Rotulo(ref lblLongIdeal, "lblLongIdeal", "", 20, 148, 230),
                Rotulo(ref lblTitTrans, "lblTitTrans", "Declividade transversal", 10, 168, 240), Rotulo(ref lblTransAlta, "lblTransAlta", "", 20, 186, 230), Rotulo(ref lblTransIdeal, "lblTransIdeal", "", 20, 204, 230),
            });
            Rotulo(ref lblTitMata, "lblTitMata", "Mata", 350, 244, 60);
            Rotulo(ref lblMata, "lblMata", "0", 410, 244, 80);
            chkNoCutExt = new CheckBox { Name = "chkNoCutExt", Text = "Não cortar nas extremidades", Location = new Point(350, 268), AutoSize = true };
            chkNoCutExt.CheckedChanged += chkNoCutExt_CheckedChanged;

            tbParams = new TabPage { Name = "tbParams", Text = "Parâmetros", UseVisualStyleBackColor = true };
            tbParams.Controls.AddRange(new Control[]
            {
                grpDeclividade, grpParalelas, grpCurvas, grpStats, lblTitMata, lblMata, chkNoCutExt,
                Botao(ref btnSalvar, "btnSalvar", "Salvar", 350, 300, 80, button1_Click_1),
                Botao(ref btnCarregar, "btnCarregar", "Carregar", 435, 300, 80, btnCarregar_Click),
                Botao(ref btnPadrao, "btnPadrao", "Padrão", 520, 300, 80, btnPadrao_Click),
                Botao(ref btnGravaCen, "btnGravaCen", "Gravar cenário", 350, 340, 250, btnSalvarCen_Click),
                Botao(ref btnSair, "btnSair", "Sair", 520, 415, 80, btnSair_Click),
            });

            // Scenarios: their list (a layer each, renamed in place), update and delete; the field boundary and fixing.
            lvCena = new ListView { Name = "lvCena", Location = new Point(6, 24), Size = new Size(590, 300), View = View.Details, FullRowSelect = true, HideSelection = false, LabelEdit = true, MultiSelect = false };
            lvCena.Columns.Add("Cenário", 300);
            lvCena.SelectedIndexChanged += lvCena_SelectedIndexChanged;
            lvCena.MouseDoubleClick += lvCena_MouseDoubleClick;
            lvCena.BeforeLabelEdit += lvCena_BeforeLabelEdit;
            lvCena.AfterLabelEdit += lvCena_AfterLabelEdit;
            grpSlopesAdv = new GroupBox { Name = "grpSlopesAdv", Text = "Talhão", Location = new Point(6, 330), Size = new Size(590, 60) };
            grpSlopesAdv.Controls.AddRange(new Control[]
            {
                Botao(ref btnSelBnd, "btnSelBnd", "Selecionar limite", 10, 22, 140, btnSelBnd_Click),
                Botao(ref btnFixar, "btnFixar", "Fixar linhas", 160, 22, 140, btnFixar_Click),
            });
            tbAdvanced = new TabPage { Name = "tbAdvanced", Text = "Cenários", UseVisualStyleBackColor = true };
            tbAdvanced.Controls.AddRange(new Control[]
            {
                Rotulo(ref label1, "label1", "Cenários gravados (duplo clique restaura)", 6, 4, 400), lvCena, grpSlopesAdv,
                Botao(ref btnAtuCen, "btnAtuCen", "Atualizar", 6, 400, 100, btnAtuCen_Click),
                Botao(ref btnApagaCen, "btnApagaCen", "Apagar", 112, 400, 100, btnApagaCen_Click),
                Botao(ref btnSair2, "btnSair2", "Sair", 516, 415, 80, btnSair2_Click),
            });

            tabSimulador = new TabControl { Name = "tabSimulador", Dock = DockStyle.Fill };
            tabSimulador.TabPages.Add(tbParams);
            tabSimulador.TabPages.Add(tbAdvanced);
            pnSIM = new Panel { Name = "pnSIM", Dock = DockStyle.Fill };
            pnSIM.Controls.Add(tabSimulador);

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(620, 480);
            Controls.Add(pnSIM);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            Name = "SIMULN";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Simulador de linhas de plantio";
            Load += SIMULN_Load;
            ResumeLayout(false);
        }
    }
}
